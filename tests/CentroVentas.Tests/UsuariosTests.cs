/*
 * Tests adding, editing and deactivating users through FunUsuariosAgregar and FrmUsuarioModificar,
 * and checks the stored data through the Usuarios class. Passwords are compared with
 * Seguridad.generarClaveSHA512 of the plain text. ContarPermisos counts a user's permisos rows
 * with a query run through the shared DataBase adapter. Llenar fills the add form with the given
 * RUT and passwords, plus a fixed name and email.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using CentroVentas.Clases;
using CentroVentas.Funciones.Usuarios;
using Xunit;

namespace CentroVentas.Tests
{
    public class UsuariosTests
    {
        static int ContarPermisos(int usuario)
        {
            var ds = new DataSet();
            var db = DataBase.GetInstance();
            db.dadap.SelectCommand = new SqlCommand("SELECT COUNT(*) FROM permisos WHERE usuario = @usuario", db.Conn);
            db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@usuario", SqlDbType.Int)).Value = usuario;
            db.dadap.Fill(ds, "c");
            // COUNT(*) comes back as a one-row, one-column table named c.
            return Convert.ToInt32(ds.Tables["c"].Rows[0][0]);
        }

        static void Llenar(Form frm, string rut, string clave, string clave2)
        {
            Ventanas.Control<TextBox>(frm, "txtRut").Text = rut;
            Ventanas.Control<TextBox>(frm, "txtNombre").Text = "Juan Pérez";
            Ventanas.Control<TextBox>(frm, "txtPassword").Text = clave;
            Ventanas.Control<TextBox>(frm, "txtPassword2").Text = clave2;
            Ventanas.Control<TextBox>(frm, "txtEmail").Text = "juan@correo.cl";
        }

        [Fact]
        public void UsuarioAgregadoTieneClaveCifradaYPermisos()
        {
            var rut = ProveedoresTests.RutNuevo();
            using (var frm = new FunUsuariosAgregar())
            {
                frm.Show();
                Llenar(frm, rut, "clave", "clave");
                Assert.StartsWith("Usuario creado.", Ventanas.Ejecutar(() => Ventanas.Control<Button>(frm, "btnAceptar").PerformClick()).Single());
            }
            var usuario = new Usuarios(rut);
            // The stored password is the SHA-512 form of the typed text, not the text itself.
            Assert.Equal(Seguridad.generarClaveSHA512("clave"), usuario.Password);
            // A user added through this form gets type 2.
            Assert.Equal(2, usuario.TipoUsuario);
            // One permission row is expected per function, as many as GetCantidadFunciones lists.
            Assert.Equal(Permisos.GetCantidadFunciones().Tables["Funciones"].Rows.Count, ContarPermisos(usuario.Id));
        }

        [Fact]
        public void RutInvalidoExistenteOClavesDistintasSonRechazados()
        {
            using (var frm = new FunUsuariosAgregar())
            {
                frm.Show();
                var btnAceptar = Ventanas.Control<Button>(frm, "btnAceptar");
                // 11111111-2 has a wrong check digit, while 11111111-1 is the administrator.
                Llenar(frm, "11111111-2", "a", "a");
                Assert.StartsWith("Rut no válido.", Ventanas.Ejecutar(() => btnAceptar.PerformClick()).Single());
                // Written with dots, the administrator's RUT is still found as existing.
                Llenar(frm, "11.111.111-1", "a", "a");
                Assert.StartsWith("El usuario ya existe.", Ventanas.Ejecutar(() => btnAceptar.PerformClick()).Single());
                var rut = ProveedoresTests.RutNuevo();
                Llenar(frm, rut, "a", "b");
                Assert.StartsWith("Las contraseñas no coinciden.", Ventanas.Ejecutar(() => btnAceptar.PerformClick()).Single());
                // None of the rejected attempts may have created the user.
                Assert.False(Usuarios.ExisteUsuario(rut));
            }
        }

        [Fact]
        public void UsuarioModificadoYDesactivado()
        {
            var rut = ProveedoresTests.RutNuevo();
            // Created with type 1, so the change to 2 below shows up as a difference.
            Usuarios.CrearUsuario(rut, "Ana", "vieja", "ana@correo.cl", 1);
            using (var frm = new FrmUsuarioModificar())
            {
                frm.Show();
                var dgv = Ventanas.Control<DataGridView>(frm, "dgv");
                // The row is selected again before each button, so each action works on Ana's row
                // whatever the previous one did to the grid.
                ProveedoresTests.Seleccionar(dgv, rut);
                Assert.Equal("ana@correo.cl", Ventanas.Control<TextBox>(frm, "txtEmail").Text);
                Ventanas.Control<ComboBox>(frm, "cboTipoUsuario").SelectedValue = 2;
                Ventanas.Ejecutar(() => Ventanas.Control<Button>(frm, "btnTipo").PerformClick());
                ProveedoresTests.Seleccionar(dgv, rut);
                Ventanas.Control<TextBox>(frm, "txtEmail").Text = "ana@tienda.cl";
                Ventanas.Control<TextBox>(frm, "txtPassword").Text = "nueva";
                Ventanas.Control<TextBox>(frm, "txtPassword2").Text = "nueva";
                Ventanas.Ejecutar(() => Ventanas.Control<Button>(frm, "btnEmail").PerformClick());
                ProveedoresTests.Seleccionar(dgv, rut);
                // Only btnPassword's message is checked; the stored type, email and password are
                // then all read back from the database.
                Assert.StartsWith("Contraseña modificada.", Ventanas.Ejecutar(() => Ventanas.Control<Button>(frm, "btnPassword").PerformClick()).Single());
                var usuario = new Usuarios(rut);
                Assert.Equal(2, usuario.TipoUsuario);
                Assert.Equal("ana@tienda.cl", usuario.Email);
                Assert.Equal(Seguridad.generarClaveSHA512("nueva"), usuario.Password);

                // usuario was loaded before deactivating and is expected to report Activo as false
                // afterwards.
                Ventanas.Ejecutar(() => Ventanas.Control<Button>(frm, "btnDesactivar").PerformClick());
                Assert.False(usuario.Activo);
                // While only active users are listed, Ana's row is gone; clearing chkSoloActivos
                // shows it again as INACTIVO.
                Assert.DoesNotContain(dgv.Rows.Cast<DataGridViewRow>(), r => r.Cells["RUT"].Value.ToString() == rut);
                Ventanas.Control<CheckBox>(frm, "chkSoloActivos").Checked = false;
                Assert.Equal("INACTIVO", dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["RUT"].Value.ToString() == rut).Cells["ESTADO"].Value);
            }
        }
    }
}

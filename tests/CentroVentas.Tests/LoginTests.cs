/*
 * Tests FrmLogin by filling its RUT and password boxes and pressing accept through Entrar, which
 * returns the messages shown joined by |. A successful login sets DialogResult to OK and the
 * usuario field to the RUT. A failed one leaves them at None and null.
 */
using System.Linq;
using System.Windows.Forms;
using CentroVentas.Clases;
using CentroVentas.Funciones.Usuarios;
using Xunit;

namespace CentroVentas.Tests
{
    public class LoginTests
    {
        static string Entrar(FrmLogin frm, string rut, string clave)
        {
            Ventanas.Control<TextBox>(frm, "txtRut").Text = rut;
            Ventanas.Control<TextBox>(frm, "txtPassword").Text = clave;
            return string.Join("|", Ventanas.Ejecutar(() => Ventanas.Control<Button>(frm, "btnAceptar").PerformClick()));
        }

        [Fact]
        public void Login_AceptaAlAdministrador()
        {
            using (var frm = new FrmLogin())
            {
                frm.Show();
                // The administrator's RUT is offered for autocompletion.
                Assert.Contains("11111111-1", Ventanas.Control<TextBox>(frm, "txtRut").AutoCompleteCustomSource.Cast<string>());

                Assert.Equal("", Entrar(frm, "11111111-1", "admin"));

                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal("11111111-1", frm.usuario);
            }
        }

        [Fact]
        public void Login_RechazaClaveErroneaUsuarioInexistenteEInactivo()
        {
            var rut = ProveedoresTests.RutNuevo();
            Usuarios.CrearUsuario(rut, "Inés", "clave", "ines@correo.cl", 2);
            Usuarios.DesactivarUsuario(rut);
            using (var frm = new FrmLogin())
            {
                frm.Show();
                Assert.DoesNotContain(rut, Ventanas.Control<TextBox>(frm, "txtRut").AutoCompleteCustomSource.Cast<string>());

                // Admin differs from admin only in case and is still rejected. An unknown RUT gets
                // the same message as a wrong password.
                Assert.Equal("Usuario o contraseña erroneos.\n\nError N° 41", Entrar(frm, "11111111-1", "Admin"));
                Assert.Equal("Usuario o contraseña erroneos.\n\nError N° 41", Entrar(frm, "1-9", "admin"));
                // The deactivated user gives the right password but gets a different refusal, and
                // is not offered for autocompletion.
                Assert.Equal("El usuario no tiene acceso a la aplicación.\n\nError N° 42", Entrar(frm, rut, "clave"));

                Assert.Equal(DialogResult.None, frm.DialogResult);
                Assert.Null(frm.usuario);
            }
        }
    }
}

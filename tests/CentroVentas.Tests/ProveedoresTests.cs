/*
 * Tests supplier management through FrmProveedores and the Proveedores class, aliased
 * ClsProveedores because the window's namespace is also imported. RutNuevo makes random RUTs with
 * a valid check digit, and the other test classes use it too. Seleccionar picks a grid row as a
 * click would. The tests create, filter, modify and reject suppliers; one sets a supplier inactive
 * with direct SQL through the shared DataBase instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using CentroVentas.Clases;
using CentroVentas.Funciones.Proveedores;
using Xunit;
using ClsProveedores = CentroVentas.Clases.Funciones.Proveedores;

namespace CentroVentas.Tests
{
    public class ProveedoresTests
    {
        /// <summary>
        /// A single generator for the class, so calls made close together don't share a seed.
        /// </summary>
        static readonly Random azar = new Random();

        /// <summary>A valid RUT no test has used yet.</summary>
        internal static string RutNuevo()
        {
            // Next's upper bound is exclusive, so the number runs from 10000000 to 99999998 and
            // always has eight digits.
            var numero = azar.Next(10000000, 99999999);
            return numero + "-" + RUT.Digito(numero);
        }

        /// <summary>Selects the grid row whose RUT column holds rut, as a click on it does.</summary>
        internal static void Seleccionar(DataGridView dgv, string rut)
        {
            var fila = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["RUT"].Value.ToString() == rut);
            // Moving CurrentCell selects that row, which is what fills the form's boxes in these
            // tests.
            dgv.CurrentCell = fila.Cells["RUT"];
        }

        [Fact]
        public void ProveedorCreadoApareceEnLaGrillaYSeModifica()
        {
            var rut = RutNuevo();
            using (var frm = new FrmProveedores(1))
            {
                frm.Show();
                // Enters the RUT with a dot before its last five characters, so 12345678-9 becomes
                // 12345.678-9. The last assertion shows that both forms lead to the same supplier.
                Ventanas.Control<TextBox>(frm, "txtRut").Text = rut.Insert(rut.Length - 5, ".");
                Ventanas.Control<TextBox>(frm, "txtNombre").Text = "Distribuidora Sur";
                Ventanas.Control<TextBox>(frm, "txtGiro").Text = "Abarrotes";
                Ventanas.Control<ComboBox>(frm, "cboComuna").SelectedIndex = 1;
                Assert.StartsWith("Proveedor creado.", Ventanas.Ejecutar(() => Ventanas.Control<Button>(frm, "btnCrear").PerformClick()).Single());

                // Filters the grid down to the new supplier before selecting it.
                Ventanas.Control<TextBox>(frm, "txtBuscar").Text = rut;
                var dgv = Ventanas.Control<DataGridView>(frm, "dgv");
                Seleccionar(dgv, rut);
                Assert.Equal("Abarrotes", Ventanas.Control<TextBox>(frm, "txtGiro").Text);
                Ventanas.Control<TextBox>(frm, "txtGiro").Text = "Ferretería";
                Assert.StartsWith("Proveedor modificado.", Ventanas.Ejecutar(() => Ventanas.Control<Button>(frm, "btnModificar").PerformClick()).Single());
            }
            var prov = new ClsProveedores(rut);
            Assert.Equal("Ferretería", prov.Giro);
            Assert.Equal("Distribuidora Sur", prov.Nombre);
            Assert.Equal(prov.Id, new ClsProveedores(rut.Insert(rut.Length - 5, ".")).Id);
        }

        [Fact]
        public void ListaDeSoloActivosDejaFueraAlInactivo()
        {
            var rut = RutNuevo();
            ClsProveedores.CrearProovedor(rut, "Inactivo", "", "", "", "", "", "", 1, "");
            var db = DataBase.GetInstance();
            // Sets estado to 2 directly through the shared adapter and connection; the checks
            // below expect this to make the supplier inactive.
            db.dadap.UpdateCommand = new SqlCommand("UPDATE proveedor SET estado = 2 WHERE rut = @rut", db.Conn);
            db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@rut", SqlDbType.VarChar)).Value = rut;
            db.dadap.UpdateCommand.ExecuteNonQuery();

            // With true as the first argument, the list leaves out this supplier.
            Assert.Empty(ClsProveedores.GetListaProveedores(true, false, rut).Tables["proveedores"].Rows);
            using (var frm = new FrmProveedores(1))
            {
                frm.Show();
                Ventanas.Control<TextBox>(frm, "txtBuscar").Text = rut;
                var dgv = Ventanas.Control<DataGridView>(frm, "dgv");
                Assert.Equal(0, dgv.Rows.Count);
                Ventanas.Control<CheckBox>(frm, "chkInactivos").Checked = true;
                // Checking chkInactivos brings the filtered row back, marked INACTIVO.
                Assert.Equal("INACTIVO", dgv.Rows[0].Cells["Estado"].Value);
            }
        }

        [Fact]
        public void RutInvalidoOExistenteEsRechazado()
        {
            var rut = RutNuevo();
            ClsProveedores.CrearProovedor(rut, "Existente", "", "", "", "", "", "", 1, "");
            using (var frm = new FrmProveedores(1))
            {
                frm.Show();
                var txtRut = Ventanas.Control<TextBox>(frm, "txtRut");
                var btnCrear = Ventanas.Control<Button>(frm, "btnCrear");
                // Replaces only the check digit: a final 0 becomes 1 and anything else becomes 0,
                // so the RUT never matches its check digit. For example, 12345678-9 becomes
                // 12345678-0.
                txtRut.Text = rut.Substring(0, rut.Length - 1) + (rut.EndsWith("0") ? "1" : "0");
                Assert.StartsWith("Rut no válido.", Ventanas.Ejecutar(() => btnCrear.PerformClick()).Single());
                txtRut.Text = rut;
                // The valid but existing RUT is refused, and the supplier is still present
                // afterwards.
                Assert.StartsWith("El proveedor ya existe.", Ventanas.Ejecutar(() => btnCrear.PerformClick()).Single());
            }
            Assert.True(ClsProveedores.ExisteProveedor(rut));
        }
    }
}

/*
 * Drives two WinForms dialogs, FrmProductosCrear and FrmProveedorBuscar, by setting their
 * controls' values and clicking their buttons. Each test then checks both the dialog's result
 * properties and what reached the database. Hallar finds designer controls by name because they
 * are private fields. Pulsar clicks while a timer closes every other open form, so a MessageBox
 * raised by a refused entry does not block the test.
 */
using System.Linq;
using System.Windows.Forms;
using CentroVentas.Forms.Productos;
using CentroVentas.Forms.Proveedor;
using DrasaNo.Data;
using Xunit;

namespace DrasaNo.Tests
{
    /// <summary>
    /// The two WinForms dialogs that the WPF page FrmGenerarCompra opens, driven through their
    /// controls against the stand-in.
    /// </summary>
    public class DialogosTests
    {
        /// <summary>
        /// Searches the whole control tree. Single throws if the name is absent or repeated, so a
        /// renamed control fails the test at once.
        /// </summary>
        static T Hallar<T>(Form form, string nombre) where T : Control
        {
            return (T)form.Controls.Find(nombre, true).Single();
        }

        /// <summary>
        /// Clicks the button; a MessageBox it shows is closed after a second instead of blocking the
        /// run, so a refused or failed action leaves DialogResult at None.
        /// </summary>
        static void Pulsar(Form form, string boton)
        {
            // The Tick handler runs from the message loop a shown MessageBox pumps. Disposing the
            // timer after the click stops it from closing forms in later steps.
            using (var reloj = new Timer { Interval = 1000 })
            {
                // Closes every open form except the dialog under test. ToList copies OpenForms
                // first, because closing forms changes that collection.
                reloj.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(f => f.Close());
                reloj.Start();
                Hallar<Button>(form, boton).PerformClick();
            }
        }

        [Fact]
        public void ProductosCrearCreaProductoYSuLoteYDevuelveLosIds()
        {
            string codigo = Datos.Unico("P");
            using (var frm = new FrmProductosCrear(false))
            {
                // The dialog is shown non-modally so the test keeps control, while the form's
                // handlers still react as values are set.
                frm.Show();
                Hallar<TextBox>(frm, "txtCodigo").Text = codigo;
                Hallar<TextBox>(frm, "txtDescripcion").Text = "Cable USB";
                Hallar<TextBox>(frm, "txtMarca").Text = "M" + codigo;
                Hallar<TextBox>(frm, "txtCosto").Text = "100";
                Hallar<TextBox>(frm, "txtUtilidad").Text = "30";
                Hallar<NumericUpDown>(frm, "nudCantidad").Value = 4;
                // Entering a cost of 100 and a margin of 30 makes the form fill in a sale price of
                // 155.
                Assert.Equal("155", Hallar<TextBox>(frm, "txtPrecioVenta").Text);

                Pulsar(frm, "btnAceptar");

                // The result is OK only when the product and its lot were saved. Id and IdPrecio
                // then hold the new ProductoId and PrecioId.
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                var producto = Class.Funciones.Productos.Producto.getProducto(codigo);
                Assert.Equal(producto.ProductoId, frm.Id);
                var lote = new electrondbEntities().Precio.Single(p => p.PrecioId == frm.IdPrecio);
                Assert.Equal(frm.Id, lote.Producto);
                Assert.Equal(4, lote.Cantidad);
                Assert.Equal(155m, lote.PrecioVenta);
                // Costo and Cantidad stay on the dialog for the caller to read: 100 × 4 = 400.
                Assert.Equal(400, frm.Costo * frm.Cantidad);
            }
        }

        [Fact]
        public void ProductosCrearRechazaCodigoVacioYCodigoRepetido()
        {
            string codigo = Datos.Unico("P");
            // The product is created first, so the code typed in later is already taken.
            Datos.NuevoProducto(codigo, 1, 100);
            using (var frm = new FrmProductosCrear(false))
            {
                frm.Show();
                Hallar<TextBox>(frm, "txtDescripcion").Text = "Cable USB";
                Hallar<TextBox>(frm, "txtMarca").Text = "GENERICA";
                Hallar<TextBox>(frm, "txtCosto").Text = "100";
                Hallar<TextBox>(frm, "txtUtilidad").Text = "30";
                // No code has been entered yet, so the click is refused and DialogResult stays
                // None.
                Pulsar(frm, "btnAceptar");
                Assert.Equal(DialogResult.None, frm.DialogResult);

                Hallar<TextBox>(frm, "txtCodigo").Text = codigo;
                Pulsar(frm, "btnAceptar");
                Assert.Equal(DialogResult.None, frm.DialogResult);
                // The repeated code must not have added a second product.
                Assert.Equal(1, new electrondbEntities().Producto.Count(p => p.CodBarras == codigo));
            }
        }

        [Fact]
        public void ProveedorBuscarEncuentraPorTextoYDevuelveSuId()
        {
            string nombre = Datos.Unico("Proveedor");
            int id = Datos.NuevoProveedor(Datos.RutNuevo(), nombre);
            using (var frm = new FrmProveedorBuscar())
            {
                frm.Show();
                // Typing filters the grid right away. The unique name should leave exactly one
                // row.
                Hallar<TextBox>(frm, "txtBuscar").Text = nombre;
                var dgv = Hallar<DataGridView>(frm, "dgv");
                Assert.Equal(1, dgv.Rows.Count);
                // Selecting the row makes it the one btnAceptar returns.
                dgv.CurrentCell = dgv.Rows[0].Cells[0];

                Pulsar(frm, "btnAceptar");

                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal(id, frm.IdProveedor);
            }
        }
    }
}

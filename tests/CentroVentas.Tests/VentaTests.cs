/*
 * Tests sales through FrmVenta and the Venta class. EnStock makes new products and confirms a
 * purchase of them, so they have stock to sell. Agregar searches for a product by code and adds it
 * with a quantity, returning the messages joined by |. The tests check the saved detail lines with
 * a direct query, that a failing line leaves no sale behind, and how lines are added, changed and
 * removed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using CentroVentas.Clases;
using CentroVentas.Clases.Funciones;
using CentroVentas.Clases.Funciones.Venta;
using CentroVentas.Funciones.Ventas;
using DrasaNo.Class.Core;
using Xunit;

namespace CentroVentas.Tests
{
    public class VentaTests
    {
        /// <summary>New products in stock: a purchase of them, confirmed.</summary>
        static string[] EnStock(params int[] cantidades)
        {
            string[] codigos;
            var compra = ConfirmarOrdenTests.NuevaCompra(out codigos, cantidades);
            // Confirming the purchase is what puts the quantities into stock.
            Assert.True(compra.ConfirmarCompra(compra.Id));
            return codigos;
        }

        static string Agregar(Form frm, string codigo, int cantidad)
        {
            Ventanas.Control<TextBox>(frm, "txtCodigo").Text = codigo;
            Ventanas.Control<NumericUpDown>(frm, "nudCantidad").Value = cantidad;
            return string.Join("|", Ventanas.Ejecutar(() =>
            {
                Ventanas.Control<Button>(frm, "btnBuscar").PerformClick();
                Ventanas.Control<Button>(frm, "btnAgregar").PerformClick();
            }));
        }

        static string Clic(Form frm, string boton)
        {
            return string.Join("|", Ventanas.Ejecutar(() => Ventanas.Control<Button>(frm, boton).PerformClick()));
        }

        [Fact]
        public void Venta_DeDosProductos_GuardaSusLineas()
        {
            var codigos = EnStock(10, 5);
            using (var frm = new FrmVenta(1))
            {
                frm.Show();
                Assert.Equal("", Agregar(frm, codigos[0], 4));
                Assert.Equal("", Agregar(frm, codigos[1], 5));
                // 4 + 5 units at the sale price of 1547 each: 9 × 1547 = 13923.
                Assert.Equal(Currency.formatearMoneda(9 * 1547), Ventanas.Control<TextBox>(frm, "txtTotal").Text);
                Ventanas.Control<ComboBox>(frm, "cmbTipoDocumento").SelectedItem = "FACTURA";

                Assert.Equal("Venta realizada.\n\nMensaje N° 65", Clic(frm, "btnAceptar"));
                // A saved sale empties the grid.
                Assert.Equal(0, Ventanas.Control<DataGridView>(frm, "dgv").Rows.Count);
            }
            // The sale just made is taken as the last one.
            var idVenta = new Venta().IdUltimaVenta();
            var db = DataBase.GetInstance();
            var ds = new DataSet();
            db.dadap.SelectCommand = new SqlCommand("SELECT detalleVenta.idPrecio, detalleVenta.cantidad, venta.tipodoc, venta.usuario FROM venta, detalleVenta WHERE venta.id = detalleVenta.idVenta AND venta.id = @id", db.Conn);
            db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = idVenta;
            db.dadap.Fill(ds, "lineas");
            // Each row is flattened to its values joined by commas, in the column order of the
            // SELECT.
            var lineas = ds.Tables["lineas"].Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)).ToArray();
            // Each line's idPrecio is the lot of the product's last purchase. The expected 2 is
            // the document type stored for FACTURA, and 1 is the user FrmVenta was opened with.
            Assert.Equal(new[]
            {
                new Producto(codigos[0]).IdUltimaCompra + ",4,2,1",
                new Producto(codigos[1]).IdUltimaCompra + ",5,2,1"
            }, lineas);
        }

        [Fact]
        public void Venta_ConLineaQueNoSeGuarda_NoDejaLaVenta()
        {
            var codigos = EnStock(5, 5);
            var primero = new Producto(codigos[0]);
            var segundo = new Producto(codigos[1]);
            var venta = new Venta();
            venta.agregarProducto(primero.Id, 1, primero.PrecioVenta, primero.IdUltimaCompra);
            // A line whose lot is not in precio: its insert fails after the header and first line.
            venta.agregarProducto(segundo.Id, 1, segundo.PrecioVenta, 0);
            // The last sale id before the attempt.
            var ultima = venta.IdUltimaVenta();

            Assert.False(venta.CrearVenta(1));
            // The id is unchanged, so the header written before the failing line was not kept.
            Assert.Equal(ultima, venta.IdUltimaVenta());
        }

        [Fact]
        public void Venta_RechazaCantidadSobreStock_CambiaYQuitaLineas()
        {
            var codigo = EnStock(5)[0];
            using (var frm = new FrmVenta(1))
            {
                frm.Show();
                var dgv = Ventanas.Control<DataGridView>(frm, "dgv");

                // 6 exceeds the stock of 5, and nothing is added.
                Assert.Equal("La cantidad indicada es mayor al stock actual.\n\nError N° 63", Agregar(frm, codigo, 6));
                Assert.Equal(0, dgv.Rows.Count);
                Agregar(frm, codigo, 2);
                Agregar(frm, codigo, 3);
                // Adding the same product again replaces its quantity: 2 then 3 leaves one line of
                // 3, not 5.
                Assert.Equal("3", dgv.Rows.Cast<DataGridViewRow>().Single().Cells["Cantidad"].Value);

                dgv.Rows[0].Selected = true;
                Clic(frm, "btnEliminar");
                Assert.Equal(0, dgv.Rows.Count);
                // With no lines left, accepting is refused.
                Assert.Equal("No existen productos seleccionados.\n\nError N° 64", Clic(frm, "btnAceptar"));
            }
        }

        [Fact]
        public void Venta_CambiaYQuitaSoloLaLineaDelProducto()
        {
            var venta = new Venta();
            venta.agregarProducto(10, 1, 100, 1);
            // Only product 10 is in the sale, so product 1 is not found yet.
            Assert.False(venta.existeProducto(1));
            venta.agregarProducto(1, 2, 100, 2);
            // Changes only the quantity and price of product 1's line.
            venta.modificarProducto(1, 5, 200);
            venta.eliminarProducto(1);
            var linea = venta.GetDetalle.Single();
            // Product 10's line is untouched. 100.0 must be a double to equal PrecioUnidad, which
            // a boxed int 100 would not.
            Assert.Equal(new object[] { 10, 1, 100.0 }, new object[] { linea.IdProd, linea.Cantidad, linea.PrecioUnidad });
        }
    }
}

/*
 * Tests the order confirmation window on purchases created through the program's classes.
 * NuevaCompra builds a fresh supplier, one product per given quantity, and a pending purchase of
 * them; VentaTests also uses it to get stock. Clic presses a button inside Ventanas.Ejecutar and
 * joins the messages with |, so an empty string means no message was shown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CentroVentas.Clases;
using CentroVentas.Clases.Funciones;
using CentroVentas.Funciones.Compras;
using DrasaNo.Class.Core;
using Xunit;

namespace CentroVentas.Tests
{
    public class ConfirmarOrdenTests
    {
        /// <summary>
        /// A pending purchase of one new product per quantity given (cost 1000, sale price 1547),
        /// created through the program's classes; codigos gets the products' barcodes.
        /// </summary>
        internal static Compra NuevaCompra(out string[] codigos, params int[] cantidades)
        {
            var rut = ProveedoresTests.RutNuevo();
            Assert.True(Proveedores.CrearProovedor(rut, "Proveedor " + rut, "Giro", "Vendedor", "322000000", "Calle 1", "", "p@x.cl", 1, ""));
            var productos = new DataSet();
            productos.Tables.Add("Productos").Columns.Add("IdPrecio");
            codigos = new string[cantidades.Length];
            for (var i = 0; i < cantidades.Length; i++)
            {
                // The index is appended to the ticks so products made within the same tick still
                // get distinct codes.
                codigos[i] = "P" + DateTime.Now.Ticks + i;
                productos.Tables["Productos"].Rows.Add(Producto.crearProducto(codigos[i], "Producto " + codigos[i], 0, "GENERICA", "", 1, 1000, 30, 19, 1547, cantidades[i]));
            }
            // The supplier's Id is looked up by RUT, and CrearCompra's return value is used as the
            // new purchase's id.
            return new Compra(Compras.CrearCompra(1, new Proveedores(rut).Id, "", productos));
        }

        static string Clic(Form frm, string boton)
        {
            return string.Join("|", Ventanas.Ejecutar(() => Ventanas.Control<Button>(frm, boton).PerformClick()));
        }

        [Fact]
        public void Orden_SeEncuentraPorCodigoYSeConfirmaUnaSolaVez()
        {
            string[] codigos;
            // Quantities 2 and 3 at cost 1000 make two lines with a total of 5000.
            var orden = NuevaCompra(out codigos, 2, 3).Orden;
            using (var frm = new FrmConfirmarOrdenDeCompra(1))
            {
                frm.Show();
                Ventanas.Control<TextBox>(frm, "txtCodigo").Text = orden;

                Assert.Equal("", Clic(frm, "btnBuscar"));
                Assert.Equal(2, Ventanas.Control<DataGridView>(frm, "dgv").Rows.Count);
                Assert.Equal(Currency.formatearMoneda(5000), Ventanas.Control<TextBox>(frm, "txtTotal").Text);
                // The purchase was made by user 1, whose RUT starts the buyer text.
                Assert.StartsWith("11111111-1 - ", Ventanas.Control<TextBox>(frm, "txtComprador").Text);
                var estado = Ventanas.Control<TextBox>(frm, "txtEstado");
                Assert.Equal("PENDIENTE", estado.Text);
                // Meanwhile another window saves a permission, which closes the shared connection.
                Permisos.SetValorPermiso(1, Permisos.GetIdFuncion("FunComprasCrear"), 1);

                // Confirming must still succeed after the permission save closed the connection.
                Assert.Equal("Orden de compra confirmada.\n\nMensaje N° 55", Clic(frm, "btnConfirmar"));
                Assert.Equal("CONFIRMADA", estado.Text);
                Assert.True(new Compra(orden).Estado);
                // A second confirmation of the same order is refused.
                Assert.Equal("La orden de compra ya está confirmada.\n\nError N° 54", Clic(frm, "btnConfirmar"));
            }
        }

        [Fact]
        public void Orden_SinCodigoValidoNoSeConfirma()
        {
            using (var frm = new FrmConfirmarOrdenDeCompra(1))
            {
                frm.Show();
                Ventanas.Control<TextBox>(frm, "txtCodigo").Text = "NOEXISTE";

                // Both searching for and confirming an order that doesn't exist are refused, each
                // with its own message.
                Assert.Equal("No existe codigo de compra.\n\nError N° 51", Clic(frm, "btnBuscar"));
                Assert.Equal("Seleccione una orden de compra.\n\nError N° 53", Clic(frm, "btnConfirmar"));
            }
        }
    }
}

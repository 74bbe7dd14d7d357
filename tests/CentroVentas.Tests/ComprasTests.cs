using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CentroVentas.Clases.Funciones;
using CentroVentas.Funciones.Compras;
using CentroVentas.Funciones.Productos;
using Xunit;

namespace CentroVentas.Tests
{
    public class ComprasTests
    {
        private static readonly string Log = Path.Combine(Application.StartupPath, "CrystalPrint.log");

        /// <summary>A supplier of its own for each test, created through the program's class.</summary>
        private static string NuevoProveedor(out int id)
        {
            var rut = (DateTime.Now.Ticks % 90000000 + 10000000) + "-K";
            Assert.True(Proveedores.CrearProovedor(rut, "Proveedor " + rut, "Giro", "Vendedor", "322000000", "Calle 1", "", "p@x.cl", 1, ""));
            id = new Proveedores(rut).Id;
            return rut;
        }

        private static string Lineas()
        {
            return File.Exists(Log) ? File.ReadAllText(Log) : "";
        }

        [Fact]
        public void NuevaCompra_DesdeFrmCompras_SeGuardaSeListaYSeImprime()
        {
            int idProveedor;
            var rut = NuevoProveedor(out idProveedor);
            var codigo = "C" + DateTime.Now.Ticks;
            var antes = Lineas();
            var frm = new FrmCompras(1);
            frm.Show();

            var mensajes = Ventanas.Ejecutar(() => Ventanas.Control<Button>(frm, "button1").PerformClick(), f =>
            {
                if (f is FunComprasCrear)
                {
                    Ventanas.Control<TextBox>(f, "txtRut").Text = rut;
                    Ventanas.Control<Button>(f, "button1").PerformClick();
                    Ventanas.Control<Button>(f, "btnCrearProducto").PerformClick();
                    Ventanas.Control<Button>(f, "btnAceptar").PerformClick();
                    if (!f.IsDisposed) f.Close();
                }
                else if (f is FunProductosCrear)
                {
                    Ventanas.Control<TextBox>(f, "txtCodigo").Text = codigo;
                    Ventanas.Control<TextBox>(f, "txtDescripcion").Text = "Harina " + codigo;
                    Ventanas.Control<TextBox>(f, "txtMarca").Text = "GENERICA";
                    Ventanas.Control<TextBox>(f, "txtCosto").Text = "1500";
                    Ventanas.Control<TextBox>(f, "txtUtilidad").Text = "30";
                    Ventanas.Control<NumericUpDown>(f, "nudCantidad").Value = 3;
                    Ventanas.Control<Button>(f, "btnAceptar").PerformClick();
                    if (f.DialogResult != DialogResult.OK) f.Close();
                }
                else if (Ventanas.EsMensaje(f)) f.DialogResult = DialogResult.OK;
                else f.Close();
            });

            Assert.Empty(mensajes);
            var dgv = Ventanas.Control<DataGridView>(frm, "dgv");
            var fila = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["IdProveedor"].Value.ToString() == idProveedor.ToString());
            Assert.Equal("4500", fila.Cells["Total"].Value);
            var id = Convert.ToInt32(fila.Cells["Id"].Value);

            var compra = new Compra(fila.Cells["Orden"].Value.ToString());
            Assert.Equal(id, compra.Id);
            Assert.Equal(4500, compra.Total);
            Assert.Equal(3, compra.CantidadProductos);
            Assert.Equal("Harina " + codigo, compra.DetalleCompras.Tables["Detalle"].Rows.Cast<DataRow>().Single()["Descripcion"]);

            fila.Selected = true;
            Ventanas.Control<Button>(frm, "BtnReporte").PerformClick();
            frm.Close();
            var linea = "RptCompra.rpt idCompra=" + id + " copies=1" + Environment.NewLine;
            Assert.Equal(antes + linea + linea, Lineas());
        }

        [Fact]
        public void ConfirmarCompra_ValidaSusLotesYLaDaPorPagada()
        {
            int idProveedor;
            NuevoProveedor(out idProveedor);
            var idPrecio = Producto.crearProducto("C" + DateTime.Now.Ticks, "Azúcar", 0, "GENERICA", "", 1, 800, 30, 19, 1238, 10);
            var productos = new DataSet();
            productos.Tables.Add("Productos").Columns.Add("IdPrecio");
            productos.Tables["Productos"].Rows.Add(idPrecio);
            var compra = new Compra(0);
            Assert.Empty(Ventanas.Ejecutar(() => compra = new Compra(Compras.CrearCompra(1, idProveedor, "", productos))));
            var producto = new Producto(Producto.GetIdProductoByIdPrecio(idPrecio));
            Assert.False(compra.Estado);
            Assert.Equal(0, producto.Stock);

            Assert.True(compra.ConfirmarCompra(compra.Id));

            Assert.True(compra.Estado);
            Assert.Equal(10, producto.Stock);
        }

        [Fact]
        public void FunComprasCrear_RechazaRutDesconocidoYListaVacia()
        {
            var frm = new FunComprasCrear(1);
            frm.Show();
            Ventanas.Control<TextBox>(frm, "txtRut").Text = "1-9";

            var mensajes = Ventanas.Ejecutar(() =>
            {
                Ventanas.Control<Button>(frm, "button1").PerformClick();
                Ventanas.Control<Button>(frm, "btnAceptar").PerformClick();
            });

            Assert.Equal(new[] { "No existe Proveedor\n\nError N° 31", "No existen productos seleccionados.\n\nError N° 35" }, mensajes);
            Assert.Equal(DialogResult.None, frm.DialogResult);
            frm.Close();
        }

        [Fact]
        public void FunProductosCrear_CalculaPrecioYRechazaCamposVaciosOCodigoExistente()
        {
            var codigo = "C" + DateTime.Now.Ticks;
            Producto.crearProducto(codigo, "Sal", 0, "GENERICA", "", 1, 300, 30, 19, 464, 5);
            var frm = new FunProductosCrear(true);
            frm.Show();
            var precio = Ventanas.Control<TextBox>(frm, "txtPrecioVenta");
            Ventanas.Control<TextBox>(frm, "txtCosto").Text = "1000";
            Ventanas.Control<TextBox>(frm, "txtUtilidad").Text = "30";
            Assert.Equal("1547", precio.Text);
            precio.Text = "1785";
            Assert.Equal("50", Ventanas.Control<TextBox>(frm, "txtUtilidad").Text);
            Ventanas.Control<TextBox>(frm, "txtDescripcion").Text = "Sal";
            Ventanas.Control<TextBox>(frm, "txtMarca").Text = "GENERICA";
            var aceptar = Ventanas.Control<Button>(frm, "btnAceptar");

            var mensajes = Ventanas.Ejecutar(() =>
            {
                aceptar.PerformClick();
                Ventanas.Control<TextBox>(frm, "txtCodigo").Text = codigo;
                aceptar.PerformClick();
            });

            Assert.Equal(new[] { "Debe completar todos los campos obligatorios.\n\nError N° 71", "El código de barras ya existe.\n\nError N° 72" }, mensajes);
            Assert.Equal(DialogResult.None, frm.DialogResult);
            frm.Close();
        }
    }
}

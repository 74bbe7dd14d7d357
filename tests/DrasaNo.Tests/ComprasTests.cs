/*
 * Drives purchase orders through the Compras helpers: it places an order for a fresh supplier and
 * product lot, then reads, lists and confirms it and checks stock before and after. xunit builds a
 * new instance per test, so the constructor logs in the administrator through the process-wide
 * Sesion and creates a new supplier for each test. Comprar reads the next order code before
 * placing the order, so the code it returns is the one the order receives. Tests that switch
 * Sesion.ServidorWeb set it back to false in finally, so later tests use the default connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DrasaNo.Class.Core;
using DrasaNo.Class.Funciones.Compras;
using DrasaNo.Class.Funciones.Usuarios;
using Xunit;
using Producto = DrasaNo.Class.Funciones.Productos.Producto;

namespace DrasaNo.Tests
{
    /// <summary>
    /// FrmGenerarCompra, FrmConfirmarCompra and FrmListarCompras, logged in as the administrator.
    /// </summary>
    public class ComprasTests
    {
        /// <summary>
        /// Id of the supplier created for this test instance. Every order placed here goes to this
        /// supplier.
        /// </summary>
        readonly int proveedor;

        public ComprasTests()
        {
            // Compras records the user held in Sesion, and the tests expect it to be
            // Administrador.
            Sesion.GetInstace.IdUsuario = Usuario.getUsuario("11111111-1").UsuarioId;
            proveedor = Datos.NuevoProveedor(Datos.RutNuevo(), "Proveedor Compras");
        }

        string Comprar(string codigoProducto)
        {
            // The code is read before the order is placed. It only advances once an order is
            // saved, as the failing-order test checks.
            string orden = Compras.GetCodCompra();
            // Creates a product whose first lot holds 4 units at cost 1500, then orders that lot
            // by its PrecioId, which is index 1 of NuevoProducto's result.
            Compras.Comprar(proveedor, "COMENTARIOS", new[] { Datos.NuevoProducto(codigoProducto, 4, 1500)[1] });
            return orden;
        }

        static bool Lista(System.ComponentModel.IBindingList lista, string orden)
        {
            // The rows are anonymous objects, so Orden is read by reflection.
            return lista.Cast<object>().Any(f => (string)Datos.Campo(f, "Orden") == orden);
        }

        [Fact]
        public void CompraSeGeneraSeMuestraYSeConfirma()
        {
            string codigo = Datos.Unico("P"), orden = Comprar(codigo);

            Assert.True(Compras.ExisteCodigo(orden));
            var compra = Compras.GetCompra(orden);
            Assert.Equal("PENDIENTE", compra.Estado1.EstadoDescripcion);
            Assert.Equal("Administrador", compra.Usuario1.NombreUsuario);
            Assert.Equal(proveedor, compra.Proveedor1.ProveedorId);
            Assert.NotNull(compra.FechaPedido);
            Assert.Null(compra.FechaPago);
            Assert.True(Lista(Compras.GetComprasList(), orden));
            var linea = Compras.GetDetalleCompra(orden).Cast<object>().Single();
            Assert.Equal(new object[] { codigo, 4, 1500m }, new[] { "CodBarras", "Cantidad", "Costo" }.Select(c => Datos.Campo(linea, c)));
            // The total is Cantidad × Costo: 4 × 1500 = 6000.
            Assert.Equal(6000, Compras.GetTotalCompra(orden));
            // While the order is PENDIENTE the lot adds nothing to available stock. Confirming it
            // brings the stock to 4.
            Assert.Equal(0, Producto.GetCantidadDisponible(codigo));

            Assert.True(Compras.ConfirmarCompra(orden));
            compra = Compras.GetCompra(orden);
            // State 3 is CONFIRMADA. Confirming also stamps FechaPago and FechaFechaRecivo.
            Assert.Equal(3, compra.Estado);
            Assert.Equal("CONFIRMADA", compra.Estado1.EstadoDescripcion);
            Assert.NotNull(compra.FechaPago);
            Assert.NotNull(compra.FechaFechaRecivo);
            Assert.Equal(4, Producto.GetCantidadDisponible(codigo));
        }

        [Fact]
        public void CodigoVacioODesconocidoNoEsCompra()
        {
            // Blank and unknown codes give false, null and a total of 0, but confirming an unknown
            // code throws.
            Assert.False(Compras.ExisteCodigo(" "));
            Assert.False(Compras.ExisteCodigo("NOEXISTE"));
            Assert.Null(Compras.GetCompra("NOEXISTE"));
            Assert.Equal(0, Compras.GetTotalCompra("NOEXISTE"));
            Assert.ThrowsAny<Exception>(() => Compras.ConfirmarCompra("NOEXISTE"));
        }

        [Fact]
        public void ConfirmarCodigoDesconocidoDiceLaCausaEnAmbosServidores()
        {
            try
            {
                // With either connection, the Exception thrown must name the underlying
                // InvalidOperationException in its message.
                foreach (bool web in new[] { false, true })
                {
                    Sesion.GetInstace.ServidorWeb = web;
                    Assert.Contains("InvalidOperationException", Assert.Throws<Exception>(() => Compras.ConfirmarCompra("NOEXISTE")).Message);
                }
            }
            finally
            {
                Sesion.GetInstace.ServidorWeb = false;
            }
        }

        [Fact]
        public void CompraQueFallaAlGuardarNoDejaNiOrdenNiLineas()
        {
            // Nothing gets saved here, so the next code must stay the same.
            string orden = Compras.GetCodCompra();
            int lote = Datos.NuevoProducto(Datos.Unico("P"), 1, 100)[1];
            // int.MaxValue is a lot id the test expects not to exist, so saving fails after a
            // valid lot. The whole order must then be undone.
            Assert.Throws<Exception>(() => Compras.Comprar(proveedor, "COMENTARIOS", new[] { lote, int.MaxValue }));
            Assert.False(Compras.ExisteCodigo(orden));
            Assert.Equal(orden, Compras.GetCodCompra());
        }

        [Fact]
        public void CarroComprasGuardaCadaProductoConSuPrecioDeVenta()
        {
            // The cart is bound to the supplier. Each product is bought and confirmed first so it
            // has stock to add.
            var carro = new CarroCompras { IdProveedor = proveedor };
            foreach (string codigo in new[] { Datos.Unico("P"), Datos.Unico("P") })
            {
                Compras.ConfirmarCompra(Comprar(codigo));
                Assert.True(carro.Add(Producto.getProducto(codigo).ProductoId, 0, 2));
            }
            // carrito is private, so its lines are read by reflection.
            var lineas = (List<ProductoCarro>)typeof(CarroCompras).GetField("carrito", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(carro);
            Assert.Equal(2, lineas.Count);
            // Each line carries the lot's sale price rather than its cost of 1500. The subtotal is
            // 2 × 2321 = 4642.
            Assert.All(lineas, l => Assert.Equal(new[] { 2321.0, 4642.0 }, new[] { l.Precio, l.Subtotal }));
        }

        [Fact]
        public void ListaDeComprasBuscaPorTextoYMuestraSoloPendientes()
        {
            // One order is left pending and one is confirmed, so the list filters can be told
            // apart.
            string pendiente = Comprar(Datos.Unico("P")), confirmada = Comprar(Datos.Unico("P"));
            Compras.ConfirmarCompra(confirmada);

            // Search matches the order code, the user's name and the state text without regard to
            // case ("confirmada" finds CONFIRMADA). The one-argument and true forms include
            // confirmed orders, while false keeps only pending ones.
            Assert.True(Lista(Compras.GetComprasList(pendiente), pendiente));
            Assert.False(Lista(Compras.GetComprasList(pendiente), confirmada));
            Assert.True(Lista(Compras.GetComprasList("Administrador"), confirmada));
            Assert.True(Lista(Compras.GetComprasList("confirmada"), confirmada));
            Assert.Empty(Compras.GetComprasList("no hay tal compra"));
            Assert.True(Lista(Compras.GetComprasList("Administrador", true), confirmada));
            Assert.True(Lista(Compras.GetComprasList("", false), pendiente));
            Assert.False(Lista(Compras.GetComprasList("", false), confirmada));
        }
    }
}

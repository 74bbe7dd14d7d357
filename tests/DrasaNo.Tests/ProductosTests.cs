/*
 * Checks brand and product creation, and how a product's lots (Precio rows) yield its available
 * stock and its sale price. Lote inserts a lot straight through the entity context, dated some
 * days back, so a test can build a history of lots with chosen quantity, validity and price. The
 * Producto and Precio aliases pick the DrasaNo helper classes, and the entity types of the same
 * names are written out as Data.Producto and Data.Precio.
 */
using System;
using System.Linq;
using DrasaNo.Class.Funciones.Productos;
using DrasaNo.Data;
using Xunit;
using Producto = DrasaNo.Class.Funciones.Productos.Producto;
using Precio = DrasaNo.Class.Funciones.Productos.Precio;

namespace DrasaNo.Tests
{
    /// <summary>
    /// Products as FrmProductosCrear creates them, and stock and price as the Venta page reads them.
    /// </summary>
    public class ProductosTests
    {
        /// <summary>
        /// FrmProductosCrear's FechaCreado is set dias days before now, CActual starts equal to
        /// Cantidad, and valido goes into Valido (1 or 0 here).
        /// </summary>
        static void Lote(int producto, int dias, int cantidad, int valido, decimal precioVenta)
        {
            using (var db = new electrondbEntities())
            {
                db.AddToPrecio(new Data.Precio { Producto = producto, FechaCreado = DateTime.Now.AddDays(-dias), Costo = 100,
                    Cantidad = cantidad, CActual = cantidad, PrecioVenta = precioVenta, Valido = valido });
                db.SaveChanges();
            }
        }

        [Fact]
        public void MarcaYProductoSeCreanYSeBuscan()
        {
            string marca = Datos.Unico("Marca"), codigo = Datos.Unico("P");
            Assert.False(Producto.ExisteMarca(marca));
            Producto.CrearMarca(marca);
            Assert.True(Producto.ExisteMarca(marca));
            // Returns {ProductoId, PrecioId}: the product and its first lot of 4 units at cost
            // 1500 with tax 10.
            var ids = Producto.CreaProducto(codigo, "Cable USB", 1, marca, "", 2, 1500, 30, 10, 2321, 4, new System.Windows.Forms.ImageList(), 1);

            Assert.True(Producto.ExisteProducto(codigo));
            Assert.True(Producto.ExisteProducto(ids[0]));
            Assert.Equal(ids[0], Producto.getProducto(codigo).ProductoId);
            Assert.Equal(marca, Producto.getProducto(ids[0]).Marca1.Nombre);
            int precio = ids[1];
            var lote = new electrondbEntities().Precio.Single(p => p.PrecioId == precio);
            // A lot made together with its product starts with Valido 0 and CActual equal to
            // Cantidad.
            Assert.Equal(new object[] { ids[0], 4, 4, 0, 1500m, 10 }, new object[] { lote.Producto, lote.Cantidad, lote.CActual, lote.Valido, lote.Costo, lote.Impuesto });
            // An empty code is not a product, and getProducto throws on it instead of returning
            // null.
            Assert.False(Producto.ExisteProducto(""));
            Assert.Throws<Exception>(() => Producto.getProducto(""));
        }

        [Fact]
        public void StockSumaLotesValidosYPrecioTomaElMasAntiguoOElMasNuevo()
        {
            string codigo = Datos.Unico("P");
            // The first lot from NuevoProducto (5 units) starts with Valido 0, so it adds nothing
            // to stock.
            int producto = Datos.NuevoProducto(codigo, 5, 100)[0];
            Lote(producto, 3, 0, 1, 300);
            Lote(producto, 2, 4, 1, 100);
            Lote(producto, 1, 6, 1, 200);
            Lote(producto, 0, 9, 0, 400);

            // Only valid lots count: 0 + 4 + 6 = 10. The 5 units of the first lot and the 9 of the
            // newest lot have Valido 0.
            Assert.Equal(10, Producto.GetCantidadDisponible(codigo));
            Assert.Equal(10, Producto.GetCantidadDisponible(producto));
            // PEPS skips the oldest valid lot, which has no stock, and takes the 2-day lot at 100.
            // UEPS takes the newest valid lot, the 1-day one at 200, ignoring the newer lot at 400
            // because it is not valid. Principal gives the same result as PEPS here.
            Assert.Equal(100m, Precio.GetPrecio(producto, MetodoDeValoracionDeInventario.PEPS).PrecioVenta);
            Assert.Equal(200m, Precio.GetPrecio(producto, MetodoDeValoracionDeInventario.UEPS).PrecioVenta);
            Assert.Equal(100m, Precio.GetPrecio(producto, MetodoDeValoracionDeInventario.Principal).PrecioVenta);
        }

        [Fact]
        public void GetPrecioRechazaNingunoProductoInexistenteYProductoSinPrecio()
        {
            int producto;
            using (var db = new electrondbEntities())
            {
                // This product gets no lot at all.
                var nuevo = new Data.Producto { CodBarras = Datos.Unico("P"), Descripcion = "Sin precio", TipoProducto = 1, Marca = 1, Minimo = 1, IdSubcategoria = 1 };
                db.AddToProducto(nuevo);
                db.SaveChanges();
                producto = nuevo.ProductoId;
            }
            // Ninguno is refused as a valuation method. An unknown id and a product without lots
            // each throw their own message.
            Assert.StartsWith("No se puede usar este metodo", Assert.Throws<Exception>(() => Precio.GetPrecio(producto, MetodoDeValoracionDeInventario.Ninguno)).Message);
            Assert.Equal("Producto no existe", Assert.Throws<Exception>(() => Precio.GetPrecio(int.MaxValue, MetodoDeValoracionDeInventario.PEPS)).Message);
            Assert.Equal("No existe precio para el producto", Assert.Throws<Exception>(() => Precio.GetPrecio(producto, MetodoDeValoracionDeInventario.PEPS)).Message);
        }
    }
}

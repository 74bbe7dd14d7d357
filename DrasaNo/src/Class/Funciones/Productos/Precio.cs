/*
 * Reads product prices from the database and computes sale prices and profit percentages. The
 * session decides the database: a named web-server connection string or the default one. GetPrecio
 * checks the valuation method first, then that the product exists, then that ExistePrecio finds
 * rows for it. Only after those checks does it query for a single price row.
 */
using System;
using System.Linq;
using DrasaNo.Class.Funciones.Productos;

namespace DrasaNo.Class.Funciones.Productos
{
    public class Precio
    {
        private int _idPrecio;
        public int IdPrecio
        {
            get { return _idPrecio; }
            set { _idPrecio = value; }
        }

        private int _idProducto;
        public int IdProducto
        {
            get { return _idProducto; }
            set { _idProducto = value; }
        }
        public static global::DrasaNo.Data.Precio GetPrecio(int idProducto, MetodoDeValoracionDeInventario MetodoDeValoracionDeInventario)
        {
            try
            {
                // Ninguno is rejected before any database access, so callers must pick a concrete
                // valuation method.
                if (MetodoDeValoracionDeInventario == MetodoDeValoracionDeInventario.Ninguno)
                    throw new Exception("No se puede usar este metodo si no se especifica que precio se accedera");
                if (Producto.ExisteProducto(idProducto))
                {
                    Core.Sesion sesion = Core.Sesion.GetInstace;
                    Data.electrondbEntities db;
                    if (sesion.ServidorWeb)
                        db = new Data.electrondbEntities("name=electrondbServidorWeb");
                    else
                        db = new Data.electrondbEntities();
                    if (ExistePrecio(idProducto))
                    {
                        if (MetodoDeValoracionDeInventario == MetodoDeValoracionDeInventario.PEPS)
                        {
                            // PEPS takes the row with the earliest FechaCreado among the product's
                            // rows where Valido is 1 and CActual is nonzero. The result is null
                            // when no row meets these filters, even though ExistePrecio passed.
                            return db.Precio.Where(pre => pre.Producto == idProducto).Where(pre => pre.Valido == 1).Where(pre => pre.CActual != 0).OrderBy(pre => pre.FechaCreado).FirstOrDefault();
                        }
                        else if (MetodoDeValoracionDeInventario == MetodoDeValoracionDeInventario.UEPS)
                        {
                            return db.Precio.Where(pre => pre.Producto == idProducto).Where(pre => pre.Valido == 1).Where(pre => pre.CActual != 0).OrderByDescending(pre => pre.FechaCreado).FirstOrDefault();
                        }
                        // Any method other than PEPS or UEPS returns an unsaved, empty Data.Precio
                        // rather than null.
                        return new Data.Precio();
                    }
                    else
                    {
                        throw new Exception("No existe precio para el producto");
                    }
                }
                else
                {
                    throw new Exception("Producto no existe");
                }
            }
            catch (Exception ex)
            {

                // Every failure, including the checks above, reaches the caller as a plain
                // Exception that keeps only the message.
                throw new Exception(ex.Message);
            }
        }

        public static bool ExistePrecio(int idProducto)
        {
            Core.Sesion sesion = Core.Sesion.GetInstace;
            Data.electrondbEntities db;
            if (sesion.ServidorWeb)
                db = new Data.electrondbEntities("name=electrondbServidorWeb");
            else
                db = new Data.electrondbEntities();
            // Counts every price row for the product, ignoring Valido and CActual.
            var q = db.Precio.Where(pro => pro.Producto == idProducto).Select(pro => pro.PrecioId).Count();
            db.Dispose();
            if (q != 0)
                return true;
            else
                return false;
        }

        public static double getPrecioVenta(double costo, double utilidad, double iva)
        {
            // Adds utilidad percent, then iva percent, and rounds to a whole number with halves
            // going away from zero. For example, costo 100, utilidad 20 and iva 19 give 100 × 1.2
            // × 1.19 = 142.8, which rounds to 143.
            return Convert.ToDouble(Decimal.Round(Convert.ToDecimal((costo * ((utilidad / 100) + 1)) * ((iva / 100) + 1)), 0, MidpointRounding.AwayFromZero));
        }
        public static double getUtilidad(double costo, double precioSugerido)
        {
            // Treats precioSugerido as including a fixed 19% tax. For example, costo 100 and
            // precioSugerido 143: the tax is 143 − 143/1.19 ≈ 22.83. The profit is 143 − 122.83 =
            // 20.17, which is 20.17% of the cost and rounds to 20.
            return Math.Round(((precioSugerido - (costo + (precioSugerido - (precioSugerido / 1.19)))) / costo) * 100, 0, MidpointRounding.ToEven);
        }
    }
}

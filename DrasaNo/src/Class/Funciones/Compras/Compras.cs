/*
 * Records and queries purchase orders through Entity Framework object contexts. Each database call
 * reads the Sesion singleton and picks its context from that: the electrondbServidorWeb connection
 * string when ServidorWeb is true, otherwise the context's default connection. Comprar saves a
 * pending order, with its code from GetCodCompra and one detail row per price id, inside a
 * transaction. ConfirmarCompra later moves that order to state 3 and marks its price records
 * valid. The lookup methods find orders by their Orden code and return bindable lists, a single
 * record or a computed total.
 */
using System;
using System.Linq;
using DrasaNo.Data;
using System.ComponentModel;
using System.Runtime.InteropServices;
using DrasaNo.Class.Core;

namespace DrasaNo.Class.Funciones.Compras
{
    /// <summary>
    /// Gives the class a fixed GUID when it is exposed to COM, instead of one generated from its
    /// name.
    /// </summary>
    [Guid("E0D76AE2-5F2E-42EE-AE47-FE72C1FF7591")]
    public class Compras
    {
        /// <summary>
        /// The code comes back as a string, and ExisteCodigo, GetCompra, GetDetalleCompra,
        /// GetTotalCompra and ConfirmarCompra all find orders by matching this string against
        /// Orden.
        /// </summary>
        public static string GetCodCompra()
        {
            Sesion s = Sesion.GetInstace;
            electrondbEntities db;
            if (s.ServidorWeb == true)
            {
                db = new electrondbEntities("name=electrondbServidorWeb");
            }
            else
            {
                db = new electrondbEntities();
            }
            // The next number is the highest CompraId so far (0 with no purchases). Every code
            // already given is below its own order's id, so a deleted order can't make it repeat.
            var data = from o in db.Compra
                       select (int?)o.CompraId;
            // Pads to eight digits, so with 41 as the highest id the code is "00000041". Numbers
            // past eight digits come out longer.
            return (data.Max() ?? 0).ToString().PadLeft(8, '0');
        }
        /// <summary>
        /// Creates one pending order (Estado 2) for the given supplier and the session user, adds
        /// one DetalleCompra per entry of precios, and returns the new CompraId. An empty array
        /// still saves the order with no details, and a repeated price id gives repeated detail
        /// rows. Any failure rolls the transaction back, so nothing is saved.
        /// </summary>
        public static int Comprar(int proveedor, string comentarios, int[] precios)
        {
            Sesion s = Sesion.GetInstace;
            if (s.ServidorWeb == true)
            {
                using (var db = new electrondbEntities("name=electrondbServidorWeb"))
                {
                    // Opening the connection by hand keeps it open for the whole method, so the
                    // SaveChanges call below runs inside the transaction begun on the next line.
                    db.Connection.Open();
                    using (var trns = db.Connection.BeginTransaction())
                    {

                        try
                        {

                            // GetCodCompra creates its own context, so the highest id it takes is
                            // read outside this transaction.
                            var Orden = new Compra()
                            {
                                Orden = GetCodCompra(),
                                Usuario = s.IdUsuario,
                                Proveedor = proveedor,
                                FechaPedido = DateTime.Now,
                                Comentarios = comentarios,
                                TipoPago = 1,
                                Estado = 2,
                                Documento = string.Empty
                            };
                            // AddToCompra and AddToDetalleCompra only queue the new objects in the
                            // context; nothing reaches the database until SaveChanges.
                            db.AddToCompra(Orden);
                            foreach (var item in precios)
                            {
                                var DetalleCompra = new DetalleCompra()
                                {
                                    Compra = Orden.CompraId,
                                    Precio = item
                                };
                                db.AddToDetalleCompra(DetalleCompra);
                            }
                            // Every queued row is written in this one call inside the transaction,
                            // so the order and its details are saved together or not at all.
                            db.SaveChanges();
                            trns.Commit();
                            // SaveChanges fills the store-generated CompraId into Orden, so the id
                            // is read only after the save.
                            return Orden.CompraId;
                        }
                        catch (Exception x)
                        {
                            trns.Rollback();
                            // Only the inner exception's text (or its own, when it has none) is
                            // passed on. The original exception type is lost.
                            throw new Exception((x.InnerException ?? x).ToString());
                        }
                    }
                }
            }
            else
            {
                electrondbEntities db;
                db = new electrondbEntities();
                // The try/finally disposes the context on every path, giving it the same lifetime
                // as the using block in the web branch.
                try
                {
                    db.Connection.Open();
                    using (var trns = db.Connection.BeginTransaction())
                    {
                        try
                        {

                            // Same steps as the web branch. Only the connection string and the way
                            // the context is disposed differ.
                            var Orden = new Compra()
                            {
                                Orden = GetCodCompra(),
                                Usuario = s.IdUsuario,
                                Proveedor = proveedor,
                                FechaPedido = DateTime.Now,
                                Comentarios = comentarios,
                                TipoPago = 1,
                                Estado = 2,
                                Documento = string.Empty
                            };
                            db.AddToCompra(Orden);
                            foreach (var item in precios)
                            {
                                var DetalleCompra = new DetalleCompra()
                                {
                                    Compra = Orden.CompraId,
                                    Precio = item
                                };
                                db.AddToDetalleCompra(DetalleCompra);
                            }
                            db.SaveChanges();
                            trns.Commit();
                            return Orden.CompraId;
                        }
                        catch (Exception x)
                        {
                            trns.Rollback();
                            throw new Exception((x.InnerException ?? x).ToString());
                        }
                    }
                }
                finally { db.Dispose(); }
            }
        }

        #region Busquedas
        /// <summary>
        /// Lists every order with its id, code, user name and state description. Usuario1 and
        /// Estado1 follow the order's links to the user and state rows, so those joins are part of
        /// the query.
        /// </summary>
        public static System.ComponentModel.IBindingList GetComprasList()
        {
            Sesion s = Sesion.GetInstace;
            electrondbEntities db;
            if (s.ServidorWeb == true)
            {
                db = new electrondbEntities("name=electrondbServidorWeb");
            }
            else
            {
                db = new electrondbEntities();
            }
            var data = from o in db.Compra
                       select new
                       {
                           o.CompraId,
                           o.Orden,
                           o.Usuario1.NombreUsuario,
                           o.Estado1.EstadoDescripcion
                       };
            // IListSource.GetList runs the query and hands back a list that a grid can bind to
            // directly.
            System.ComponentModel.IBindingList v = (data as System.ComponentModel.IListSource).GetList() as System.ComponentModel.IBindingList;
            return v;
        }

        /// <summary>
        /// Same list as GetComprasList(), restricted to orders whose Orden, user name or state
        /// description contains the search text.
        /// </summary>
        public static System.ComponentModel.IBindingList GetComprasList(string buscar)
        {
            return GetComprasList(buscar, true);
        }

        /// <summary>
        /// Same list as GetComprasList(string); with todas false only pending orders (Estado 2)
        /// stay.
        /// </summary>
        public static System.ComponentModel.IBindingList GetComprasList(string buscar, bool todas)
        {
            Sesion s = Sesion.GetInstace;
            electrondbEntities db;
            if (s.ServidorWeb == true)
            {
                db = new electrondbEntities("name=electrondbServidorWeb");
            }
            else
            {
                db = new electrondbEntities();
            }
            // Both where clauses become part of the SQL. When todas is true the first clause is
            // always met. An empty buscar in effect lets the text filter pass, so ("", false)
            // lists the pending orders.
            var data = from o in db.Compra
                       where todas || o.Estado == 2
                       where o.Orden.Contains(buscar) || o.Usuario1.NombreUsuario.Contains(buscar) || o.Estado1.EstadoDescripcion.Contains(buscar)
                       select new
                       {
                           o.CompraId,
                           o.Orden,
                           o.Usuario1.NombreUsuario,
                           o.Estado1.EstadoDescripcion
                       };
            return (data as System.ComponentModel.IListSource).GetList() as System.ComponentModel.IBindingList;
        }
        #endregion
        /// <summary>
        /// Reports whether any order already uses this code. A null, empty or whitespace-only code
        /// returns false without touching the database.
        /// </summary>
        public static bool ExisteCodigo(string codigo)
        {

            if (string.IsNullOrWhiteSpace(codigo) == false)
            {
                Sesion s = Sesion.GetInstace;
                electrondbEntities db;
                if (s.ServidorWeb == true)
                {
                    db = new electrondbEntities("name=electrondbServidorWeb");
                }
                else
                {
                    db = new electrondbEntities();
                }
                var v = from cat in db.Compra
                        where cat.Orden == codigo
                        select cat.CompraId;
                // The rows are counted, so a code shared by several orders still gives true.
                int x = v.Count();
                if (x != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the whole Compra row whose Orden equals the given code.
        /// </summary>
        public static Compra GetCompra(string orden)
        {
            try
            {
                Sesion s = Sesion.GetInstace;
                electrondbEntities db;
                if (s.ServidorWeb == true)
                {
                    db = new electrondbEntities("name=electrondbServidorWeb");
                }
                else
                {
                    db = new electrondbEntities();
                }
                // Returns null when no order has this code. More than one match throws, and the
                // catch below rethrows only the message, which drops the original exception type
                // and stack.
                var v = db.Compra.Where(com => com.Orden == orden).SingleOrDefault();
                return v;

            }
            catch (Exception s)
            {
                throw new Exception(s.Message);
            }
        }

        /// <summary>
        /// Returns one row per detail line of the order. Each row holds the product's barcode and
        /// description, reached through the line's price record, plus that record's quantity and
        /// cost.
        /// </summary>
        public static System.ComponentModel.IBindingList GetDetalleCompra(string orden)
        {
            try
            {
                Sesion s = Sesion.GetInstace;
                electrondbEntities db;
                if (s.ServidorWeb == true)
                {
                    db = new electrondbEntities("name=electrondbServidorWeb");
                }
                else
                {
                    db = new electrondbEntities();
                }
                var v = from d in db.DetalleCompra
                        where d.Compra1.Orden == orden
                        select new
                        {
                            d.Precio1.Producto1.CodBarras,
                            d.Precio1.Producto1.Descripcion,
                            d.Precio1.Cantidad,
                            d.Precio1.Costo
                        };
                System.ComponentModel.IBindingList Detalle = (v as System.ComponentModel.IListSource).GetList() as System.ComponentModel.IBindingList;
                return Detalle;
            }
            catch (Exception s)
            {
                throw new Exception(s.Message);
            }
        }
        /// <summary>
        /// Adds up Costo times Cantidad over the price records of the order's detail lines. For
        /// example, lines at cost 10.5 with quantity 2 and at cost 3 with quantity 4 give 21 + 12 =
        /// 33. An unknown code or an order with no lines gives 0.
        /// </summary>
        public static double GetTotalCompra(string orden)
        {
            try
            {
                Sesion s = Sesion.GetInstace;
                electrondbEntities db;
                if (s.ServidorWeb == true)
                {
                    db = new electrondbEntities("name=electrondbServidorWeb");
                }
                else
                {
                    db = new electrondbEntities();
                }
                var v = from d in db.DetalleCompra
                        where d.Compra1.Orden == orden
                        select d.Precio1;
                // The price records are loaded first and multiplied in memory. A price id that
                // appears on two detail lines is listed twice and so is counted twice.
                var p = v.ToList();
                double Total = 0;
                foreach (var item in p)
                {
                    Total += Convert.ToDouble(item.Costo) * item.Cantidad;

                }
                return Total;
            }
            catch (Exception s)
            {
                throw new Exception(s.Message);
            }
        }

        /// <summary>
        /// Moves an order to state 3, stamps its payment and receipt dates, and sets Valido to 1 on
        /// every price record its detail lines point to. All of these changes are committed in one
        /// transaction.
        /// </summary>
        public static bool ConfirmarCompra(string orden)
        {
            try
            {
                Sesion s = Sesion.GetInstace;
                if (s.ServidorWeb == true)
                {
                    using (var db = new electrondbEntities("name=electrondbServidorWeb"))
                    {

                        db.Connection.Open();
                        using (var trns = db.Connection.BeginTransaction())
                        {
                            try
                            {

                                // First throws when no order has this code. The catch rolls back
                                // and rethrows, so an unknown code surfaces as an exception and
                                // not as false.
                                var v = db.Compra.Where(i => i.Orden == orden).First();
                                v.Estado = 3;
                                v.FechaPago = DateTime.Now;
                                // Each DateTime.Now call reads the clock separately, so the two
                                // dates can differ by a few ticks.
                                v.FechaFechaRecivo = DateTime.Now;
                                var w = from pr in db.DetalleCompra
                                        where pr.Compra1.Orden == orden
                                        select pr.Precio1;
                                var p = w.ToList();
                                foreach (var item in p)
                                {
                                    // Price records are changed through their tracked entities,
                                    // and SaveChanges writes all of them along with the order
                                    // update.
                                    item.Valido = 1;
                                }
                                db.SaveChanges();
                                trns.Commit();
                                // Success always returns true. Every failure leaves the method as
                                // an exception.
                                return true;
                            }
                            catch (Exception ex)
                            {
                                trns.Rollback();
                                // Only the inner exception's text (or its own, when it has none) is
                                // passed on, and the outer catch then keeps just its message.
                                throw new Exception((ex.InnerException ?? ex).ToString());
                            }
                        }

                    }
                }
                else
                {
                    using (var db = new electrondbEntities())
                    {
                        db.Connection.Open();
                        using (var trns = db.Connection.BeginTransaction())
                        {
                            try
                            {

                                var v = db.Compra.Where(i => i.Orden == orden).First();
                                v.Estado = 3;
                                v.FechaPago = DateTime.Now;
                                v.FechaFechaRecivo = DateTime.Now;
                                var w = from pr in db.DetalleCompra
                                        where pr.Compra1.Orden == orden
                                        select pr.Precio1;
                                var p = w.ToList();
                                foreach ( var item in p )
	                            {
		                             item.Valido = 1;
	                            }
                                db.SaveChanges();
                                trns.Commit();
                                return true;
                            }
                            catch (Exception ex)
                            {
                                trns.Rollback();
                                throw new Exception((ex.InnerException ?? ex).ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception s)
            {
                // This catch also receives the exception rethrown by the inner catch and keeps
                // only its message, which is the inner text built there.
                throw new Exception(s.Message);
            }
        }

    }

}

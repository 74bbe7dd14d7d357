/*
 * Looks up, lists, creates and activates or deactivates supplier records through the
 * electrondbEntities data context. Every method first reads Sesion.GetInstace and opens the
 * context named electrondbServidorWeb when ServidorWeb is set, or the default context otherwise,
 * so the session flag decides which database all reads and writes use. Tax IDs are stored and
 * compared without dots, and the state column holds 1 for active and 0 for inactive, which the
 * list filters and CambiarEstado both rely on. Writes run inside an explicit transaction that is
 * rolled back on failure and rethrown as a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.Script.Serialization;
using DrasaNo.Data;
using DrasaNo.Class.Core;

using DrasaNo.Class.Funciones.Utiles;
namespace DrasaNo.Class.Funciones.Proveedores
{
    /// <summary>
    /// Holds only static helpers and no state of its own; the only shared state is the Sesion
    /// singleton that picks the database.
    /// </summary>
    public class Proveedor
    {
        #region Funciones

        /// <summary>
        /// Returns true when at least one supplier has the given tax ID once its dots are removed,
        /// so "12.345.678-9" and "12345678-9" count as the same supplier.
        /// </summary>
        public static bool ExisteProveedor(string rut)
        {
            // Null, empty or whitespace-only input returns false without opening a context.
            if (string.IsNullOrWhiteSpace(rut))
            {
                return false;
            }
            else
            {
                // Dots are stripped because CrearProveedor stores the tax ID without them, so a
                // dotted value would never match. Only dots are removed; a hyphen or spaces stay
                // as given.
                rut = rut.Replace(".", "");
                Sesion ses = Sesion.GetInstace;

                electrondbEntities Dat;

                // The ServidorWeb flag selects the configured connection; every method repeats
                // this check so that lookups and inserts in one session reach the same database.
                if (ses.ServidorWeb)
                {
                    Dat = new electrondbEntities("name=electrondbServidorWeb");
                }
                else
                {
                    Dat = new electrondbEntities();
                }
                // Counts matching ids rather than loading rows. If several rows share the tax ID
                // the count is above 1 and the result is still true.
                int Pro = (from pro in Dat.Proveedor
                           where pro.Rut == rut
                           select pro.ProveedorId).Count();
                if (Pro != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }

        /// <summary>
        /// Fetches a supplier by tax ID, or null if none matches. As in ExisteProveedor, dots are
        /// removed first. A blank value throws instead of returning null.
        /// </summary>
        public static DrasaNo.Data.Proveedor getProveedor(string rut)
        {
            if (string.IsNullOrWhiteSpace(rut))
            {
                throw new Exception("Proveedor erroneo");
            }
            rut = rut.Replace(".", "");
            Sesion ses = Sesion.GetInstace;
            electrondbEntities Dat;

            if (ses.ServidorWeb)
            {
                Dat = new electrondbEntities("name=electrondbServidorWeb");
            }
            else
            {
                Dat = new electrondbEntities();
            }
            // When several rows share the tax ID, FirstOrDefault returns just one of them; no
            // ordering is applied, so which one is not fixed.
            DrasaNo.Data.Proveedor Pro = (from p in Dat.Proveedor
                                           where p.Rut == rut
                                           select p).FirstOrDefault();
            return Pro;
        }

        /// <summary>
        /// Fetches a supplier by its ProveedorId key, or null when no row has that id. Unlike the
        /// tax ID overload it has no input check and throws nothing for an unknown id.
        /// </summary>
        public static DrasaNo.Data.Proveedor getProveedor(int Id)
        {
            Sesion ses = Sesion.GetInstace;

            electrondbEntities Dat;

            if (ses.ServidorWeb)
            {
                Dat = new electrondbEntities("name=electrondbServidorWeb");
            }
            else
            {
                Dat = new electrondbEntities();
            }
            var Pro = (from p in Dat.Proveedor
                       where p.ProveedorId == Id
                       select p).FirstOrDefault();
            return Pro;
        }

        /// <summary>
        /// Builds a bindable list of suppliers for display, showing the comuna name and state
        /// description instead of their ids. When Inactivos is true every supplier is returned;
        /// when false only those with state 1, the value CambiarEstado writes for Estado.Activo.
        /// </summary>
        public static IBindingList getProveedoresList(bool Inactivos)
        {
            Sesion ses = Sesion.GetInstace;
            electrondbEntities Dat;

            if (ses.ServidorWeb)
            {
                Dat = new electrondbEntities("name=electrondbServidorWeb");
            }
            else
            {
                Dat = new electrondbEntities();
            }

            IBindingList Lista;

            if (Inactivos)
            {
                // NombreComuna and EstadoDescripcion are read through the Comuna1 and Estado1
                // navigation properties, so the query joins those tables in the database instead
                // of loading related entities one by one. Casting the query to IListSource and
                // calling GetList runs it and yields an IBindingList that a grid can bind to
                // directly.
                Lista = ((from p in Dat.Proveedor
                         select new
                         {
                             ProveedorId = p.ProveedorId,
                             Rut = p.Rut,
                             Nombre = p.Nombre,
                             Giro = p.Giro,
                             Vendedor = p.Vendedor,
                             Telefono = p.Telefono,
                             Direccion1 = p.Direccion1,
                             Direccion2 = p.Direccion2,
                             NombreComuna = p.Comuna1.NombreComuna,
                             Email = p.Email,
                             Web = p.Web,
                             Catalogo = p.Catalogo,
                             Creado = p.Creado,
                             Estado = p.Estado1.EstadoDescripcion
                         }) as IListSource).GetList() as IBindingList;
            }
            else
            {
                // Same projection as the branch above, restricted to rows with Estado == 1.
                Lista = ((from p in Dat.Proveedor
                         where p.Estado == 1
                         select new
                         {
                             ProveedorId = p.ProveedorId,
                             Rut = p.Rut,
                             Nombre = p.Nombre,
                             Giro = p.Giro,
                             Vendedor = p.Vendedor,
                             Telefono = p.Telefono,
                             Direccion1 = p.Direccion1,
                             Direccion2 = p.Direccion2,
                             NombreComuna = p.Comuna1.NombreComuna,
                             Email = p.Email,
                             Web = p.Web,
                             Catalogo = p.Catalogo,
                             Creado = p.Creado,
                             Estado = p.Estado1.EstadoDescripcion
                         }) as IListSource).GetList() as IBindingList;

            }
            return Lista;
        }

        /// <summary>
        /// Works like the overload above but also keeps only suppliers whose tax ID, name, Giro or
        /// Vendedor contains the search text. For example, buscar "Sur" keeps a supplier named
        /// "Electro Sur" and one whose Vendedor contains "Sur". Contains is translated to SQL, so
        /// case sensitivity follows the database collation.
        /// </summary>
        public static IBindingList getProveedoresList(string buscar, bool Inactivos)
        {
            Sesion ses = Sesion.GetInstace;
            electrondbEntities Dat;

            if (ses.ServidorWeb)
            {
                Dat = new electrondbEntities("name=electrondbServidorWeb");
            }
            else
            {
                Dat = new electrondbEntities();
            }

            IBindingList Lista;

            if (Inactivos)
            {
                // The search text is not stripped of dots, so a dotted fragment such as "12.345"
                // does not match the dotless tax ID that CrearProveedor stores.
                Lista = ((from p in Dat.Proveedor
                         where p.Rut.Contains(buscar) || p.Nombre.Contains(buscar) || p.Giro.Contains(buscar) || p.Vendedor.Contains(buscar)
                         select new
                         {
                             ProveedorId = p.ProveedorId,
                             Rut = p.Rut,
                             Nombre = p.Nombre,
                             Giro = p.Giro,
                             Vendedor = p.Vendedor,
                             Telefono = p.Telefono,
                             Direccion1 = p.Direccion1,
                             Direccion2 = p.Direccion2,
                             NombreComuna = p.Comuna1.NombreComuna,
                             Email = p.Email,
                             Web = p.Web,
                             Catalogo = p.Catalogo,
                             Creado = p.Creado,
                             Estado = p.Estado1.EstadoDescripcion
                         }) as IListSource).GetList() as IBindingList;
            }
            else
            {
                // The two where clauses combine with AND: a row must be active and also match the
                // search text in at least one of the four columns.
                Lista = ((from p in Dat.Proveedor
                         where p.Estado == 1
                         where p.Rut.Contains(buscar) || p.Nombre.Contains(buscar) || p.Giro.Contains(buscar) || p.Vendedor.Contains(buscar)
                         select new
                         {
                             ProveedorId = p.ProveedorId,
                             Rut = p.Rut,
                             Nombre = p.Nombre,
                             Giro = p.Giro,
                             Vendedor = p.Vendedor,
                             Telefono = p.Telefono,
                             Direccion1 = p.Direccion1,
                             Direccion2 = p.Direccion2,
                             NombreComuna = p.Comuna1.NombreComuna,
                             Email = p.Email,
                             Web = p.Web,
                             Catalogo = p.Catalogo,
                             Creado = p.Creado,
                             Estado = p.Estado1.EstadoDescripcion
                         }) as IListSource).GetList() as IBindingList;

            }
            return Lista;
        }

        /// <summary>
        /// Inserts a new supplier with state 1 (active), the current local time as Creado and the
        /// tax ID without dots. No duplicate check is made here; ExisteProveedor looks up the same
        /// dotless form. comuna is stored as the raw id that the list methods resolve to
        /// NombreComuna through Comuna1.
        /// </summary>
        public static void CrearProveedor(string rut, string nombre, string giro, string vendedor, string telefono, string dir1
            , string dir2, int comuna, string email, string web, string catalogo, string comentarios)
        {

            Sesion ses = Sesion.GetInstace;
            if (ses.ServidorWeb)
            {
                using (var DB = new electrondbEntities("name=electrondbServidorWeb"))
                {
                    // The connection is opened explicitly so that the transaction begun on it
                    // covers SaveChanges; the context then uses the already open connection
                    // instead of opening its own.
                    DB.Connection.Open();
                    using (var Tran = DB.Connection.BeginTransaction())
                    {
                        try
                        {
                            DateTime now = DateTime.Now;

                            // Because the entity is built inside try, a null rut, whose Replace
                            // call throws, also ends in the rollback path.
                            DrasaNo.Data.Proveedor Prov = new Data.Proveedor
                            {
                                Rut = rut.Replace(".", ""),
                                Nombre = nombre,
                                Giro = giro,
                                Vendedor = vendedor,
                                Telefono = telefono,
                                Direccion1 = dir1,
                                Direccion2 = dir2,
                                Comuna = comuna,
                                Email = email,
                                Web = web,
                                Catalogo = catalogo,
                                Creado = now,
                                Comentarios = comentarios,
                                Estado = 1
                            };
                            // AddToProveedor only queues the entity in the context; nothing
                            // reaches the database until SaveChanges.
                            DB.AddToProveedor(Prov);

                            // SaveChanges sends the insert inside the open transaction; it becomes
                            // permanent only when Commit runs on the next line.
                            DB.SaveChanges();
                            Tran.Commit();
                        }
                        catch (Exception ex)
                        {
                            // On any failure the insert is rolled back and no supplier is created.
                            // The new exception carries only the inner exception's text, or the
                            // exception's own when it has none.
                            Tran.Rollback();
                            throw new Exception((ex.InnerException ?? ex).ToString());
                        }
                    }
                }
            }
            else
            {
                // Same insert as the ServidorWeb branch, against the default connection; a field
                // added or changed in one branch must be mirrored in the other.
                using (var DB = new electrondbEntities())
                {
                    DB.Connection.Open();
                    using (var Tran = DB.Connection.BeginTransaction())
                    {
                        try
                        {
                            DateTime now = DateTime.Now;

                            DrasaNo.Data.Proveedor Prov = new Data.Proveedor
                            {
                                Rut = rut.Replace(".", ""),
                                Nombre = nombre,
                                Giro = giro,
                                Vendedor = vendedor,
                                Telefono = telefono,
                                Direccion1 = dir1,
                                Direccion2 = dir2,
                                Comuna = comuna,
                                Email = email,
                                Web = web,
                                Catalogo = catalogo,
                                Creado = now,
                                Comentarios = comentarios,
                                Estado = 1
                            };
                            DB.AddToProveedor(Prov);

                            DB.SaveChanges();
                            Tran.Commit();
                        }
                        catch (Exception ex)
                        {
                            Tran.Rollback();
                            // As in the other branch, the original exception type is lost, so
                            // callers can only catch Exception and read its message text.
                            throw new Exception((ex.InnerException ?? ex).ToString());
                        }
                    }
                }
            }

        }


        /// <summary>
        /// Sets a supplier's state to 1 for Estado.Activo or 0 for Estado.Inactivo and saves it in
        /// a transaction. It returns true after a commit, and any failure throws, so false is never
        /// returned. Any other Estado value changes nothing but is still saved and returns true.
        /// </summary>
        public static bool CambiarEstado(int ProveedorId, DrasaNo.Class.Funciones.Utiles.Estado estado)
        {
            Sesion ses = Sesion.GetInstace;
            if (ses.ServidorWeb)
            {
                using (var DB = new electrondbEntities("name=electrondbServidorWeb"))
                {
                    DB.Connection.Open();
                    using (var Tran = DB.Connection.BeginTransaction())
                    {
                        try
                        {
                            // First throws when no supplier has the id, and the catch below turns
                            // that into a rolled-back transaction and a rethrown Exception, so an
                            // unknown id never yields a result.
                            DrasaNo.Data.Proveedor Prov = (from p in DB.Proveedor
                                                            where p.ProveedorId == ProveedorId
                                                            select p).First();

                            // The two checks are separate ifs, but the enum values differ, so at
                            // most one of them applies.
                            if (estado == DrasaNo.Class.Funciones.Utiles.Estado.Activo)
                            {
                                Prov.Estado = 1;
                            }
                            if (estado == DrasaNo.Class.Funciones.Utiles.Estado.Inactivo)
                            {
                                Prov.Estado = 0;
                            }

                            DB.SaveChanges();
                            Tran.Commit();
                        }
                        catch (Exception ex)
                        {
                            // The transaction is rolled back before rethrowing, so a failed save
                            // leaves the supplier's state unchanged. The new exception carries
                            // only the inner exception's text, or its own when it has none.
                            Tran.Rollback();
                            throw new Exception((ex.InnerException ?? ex).ToString());
                        }
                    }
                }
            }
            else
            {
                // Default-connection copy of the branch above; both branches must change together.
                using (var DB = new electrondbEntities())
                {
                    DB.Connection.Open();
                    using (var Tran = DB.Connection.BeginTransaction())
                    {
                        try
                        {
                            DrasaNo.Data.Proveedor Prov = (from p in DB.Proveedor
                                                            where p.ProveedorId == ProveedorId
                                                            select p).First();

                            if (estado == DrasaNo.Class.Funciones.Utiles.Estado.Activo)
                            {
                                Prov.Estado = 1;
                            }
                            if (estado == DrasaNo.Class.Funciones.Utiles.Estado.Inactivo)
                            {
                                Prov.Estado = 0;
                            }

                            DB.SaveChanges();
                            Tran.Commit();
                        }
                        catch (Exception ex)
                        {
                            Tran.Rollback();
                            throw new Exception((ex.InnerException ?? ex).ToString());
                        }
                    }
                }
            }
            // Reached only after a commit in either branch.
            return true;

        }

        /// <summary>
        /// Reads a grid row turned into a JSON object, such as {"Id":"5","Nombre":"Norte"}, and
        /// returns its values in the order they appear, so element 0 is the row's id.
        /// </summary>
        public static List<string> LeerProveedorJson(string json)
        {
            // Malformed text, or JSON that is not an object, makes the deserializer throw, and
            // nothing here catches it.
            Dictionary<string, object> fila = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);
            // Convert.ToString turns a JSON null into an empty string and formats numbers with the
            // current culture, so 1.5 may come back as "1,5". A nested object or array yields its
            // type name rather than its content.
            return fila.Values.Select(valor => Convert.ToString(valor)).ToList();
        }
        #endregion
    }
}

/*
 * Reads and creates product categories and subcategories through the electrondbEntities data
 * context. Every method first reads the Sesion object returned by Sesion.GetInstace. When
 * ServidorWeb is set it builds the context on the named connection "electrondbServidorWeb",
 * otherwise on the context's default connection. The readers return materialized lists, a first id
 * or existence flags. The two Crear methods insert one row inside an explicit transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaNo.Data;
using DrasaNo.Class.Core;
using System.Data.Common;

namespace DrasaNo.Class.Funciones.Productos
{
    public class Categoria
    {
        /// <summary>
        /// Returns all categories ordered by IdCategoria. ToList runs the query inside the try, so
        /// a database error surfaces here as a plain Exception that carries only the original
        /// message, not its type.
        /// </summary>
        public static List<CategoriaProducto> GetCategorias()
        {
            try
            {
                Sesion _Sesion = Sesion.GetInstace;
                electrondbEntities context;
                // The context is created on every call, so a change to ServidorWeb takes effect on
                // the next call.
                if (_Sesion.ServidorWeb)
                {
                    context = new electrondbEntities("name=electrondbServidorWeb");
                }
                else
                {
                    context = new electrondbEntities();
                }
                List<CategoriaProducto> cats =
                    (from cat in context.CategoriaProducto
                     orderby cat.IdCategoria
                     select cat)
                     .ToList();
                return cats;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }
        /// <summary>
        /// Returns every subcategory of every category, ordered by IdSubcategoria; errors are
        /// rethrown the same way as in GetCategorias.
        /// </summary>
        public static List<SubcategoriaProducto> GetSubCategorias()
        {
            try
            {
                Sesion _Sesion = Sesion.GetInstace;
                electrondbEntities context;
                if (_Sesion.ServidorWeb)
                {
                    context = new electrondbEntities("name=electrondbServidorWeb");
                }
                else
                {
                    context = new electrondbEntities();
                }
                List<SubcategoriaProducto> cats =
                    (from cat in context.SubcategoriaProducto
                     orderby cat.IdSubcategoria
                     select cat)
                     .ToList();
                return cats;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }
        /// <summary>
        /// Returns the lowest IdCategoria. First throws on an empty table, and that, like a
        /// connection error, is caught and turned into 0, so 0 stands for both no categories and
        /// failure.
        /// </summary>
        public static int GetFirstItemCategoria()
        {
            try
            {
                Sesion _Sesion = Sesion.GetInstace;
                electrondbEntities context;
                if (_Sesion.ServidorWeb)
                {
                    context = new electrondbEntities("name=electrondbServidorWeb");
                }
                else
                {
                    context = new electrondbEntities();
                }
                var cats =
                    (from cat in context.CategoriaProducto
                     orderby cat.IdCategoria
                     select cat.IdCategoria)
                     .First();
                return cats;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Overload limited to one category's subcategories; unlike the parameterless version it
        /// applies no ordering, so rows come back in whatever order the database returns them.
        /// </summary>
        public static List<SubcategoriaProducto> GetSubCategorias(int Categoria)
        {
            try
            {
                Sesion _Sesion = Sesion.GetInstace;
                electrondbEntities context;
                if (_Sesion.ServidorWeb)
                {
                    context = new electrondbEntities("name=electrondbServidorWeb");
                }
                else
                {
                    context = new electrondbEntities();
                }
                List<SubcategoriaProducto> cats =
                    (from cat in context.SubcategoriaProducto
                     where cat.IdCategoria == Categoria
                     select cat)
                     .ToList();
                return cats;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }
        /// <summary>
        /// Returns false without touching the database when nombre is null, empty or whitespace.
        /// Otherwise it counts categories whose NombreCategoria equals nombre as passed, with no
        /// trimming, and reports whether that count is nonzero.
        /// </summary>
        public static bool ExisteCategoria(string nombre)
        {
            bool rptaCategoria = false;
            int rptaCategoriaCount = 0;
            if (!string.IsNullOrWhiteSpace(nombre))
            {
                Sesion _Sesion = Sesion.GetInstace;
                electrondbEntities context;
                if (_Sesion.ServidorWeb)
                {
                    context = new electrondbEntities("name=electrondbServidorWeb");
                }
                else
                {
                    context = new electrondbEntities();
                }
                // Count is translated into one database query, so no category rows are loaded.
                rptaCategoriaCount = (from cat in context.CategoriaProducto
                                 where cat.NombreCategoria == nombre
                                 select cat.IdCategoria).Count();
                if (rptaCategoriaCount != 0)
                {
                    rptaCategoria = true;
                }
                else
                {
                    rptaCategoria = false;
                }
            }
            return rptaCategoria;
        }
        /// <summary>
        /// Same as ExisteCategoria but scoped to one category: a subcategory with the same name
        /// under another IdCategoria does not count.
        /// </summary>
        public static bool ExisteSubCategoria(string nombre, int categoria)
        {
            bool rptaCategoria = false;
            int rptaCategoriaCount = 0;
            if (!string.IsNullOrWhiteSpace(nombre))
            {
                Sesion _Sesion = Sesion.GetInstace;
                electrondbEntities context;
                if (_Sesion.ServidorWeb)
                {
                    context = new electrondbEntities("name=electrondbServidorWeb");
                }
                else
                {
                    context = new electrondbEntities();
                }
                rptaCategoriaCount = (from cat in context.SubcategoriaProducto
                                 where cat.NombreSubcategoria == nombre && cat.IdCategoria == categoria
                                 select cat.IdCategoria).Count();
                if (rptaCategoriaCount != 0)
                {
                    rptaCategoria = true;
                }
                else
                {
                    rptaCategoria = false;
                }
            }
            return rptaCategoria;
        }
        /// <summary>
        /// Inserts one category with the given name. Uniqueness is not checked here;
        /// ExisteCategoria provides that test. The two branches differ only in the connection the
        /// context uses.
        /// </summary>
        public static void CrearCategoria(string nombre)
        {
            Sesion _Sesion = Sesion.GetInstace;
            if (_Sesion.ServidorWeb)
            {
                using (electrondbEntities _Context = new electrondbEntities("name=electrondbServidorWeb"))
                {

                    // Opening the connection explicitly keeps it open both for the transaction
                    // begun on it and for SaveChanges, which then runs inside that transaction
                    // before Commit.
                    _Context.Connection.Open();
                    using (DbTransaction transaction = _Context.Connection.BeginTransaction())
                    {
                        try
                        {
                            CategoriaProducto oCategoria = new CategoriaProducto { NombreCategoria = nombre };
                            _Context.AddToCategoriaProducto(oCategoria);
                            _Context.SaveChanges();
                            transaction.Commit();
                        }
                        catch (Exception err)
                        {
                            // Nothing is committed on failure. The rethrown exception carries the
                            // inner exception's text, since SaveChanges wraps the database error,
                            // or the error's own text when it has no inner exception.
                            transaction.Rollback();
                            throw new Exception((err.InnerException ?? err).ToString());
                        }
                    }
                }
            }
            else
            {
                // Default-connection branch, with the same steps and error handling as the branch
                // above.
                using (electrondbEntities _Context = new electrondbEntities())
                {

                    _Context.Connection.Open();
                    using (DbTransaction transaction = _Context.Connection.BeginTransaction())
                    {
                        try
                        {
                            CategoriaProducto oCategoria = new CategoriaProducto { NombreCategoria = nombre };
                            _Context.AddToCategoriaProducto(oCategoria);
                            _Context.SaveChanges();
                            transaction.Commit();
                        }
                        catch (Exception err)
                        {
                            transaction.Rollback();
                            throw new Exception((err.InnerException ?? err).ToString());
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Inserts one subcategory under the given category id. The name is not checked for
        /// duplicates here, and whether an unknown categoria is rejected depends on the database.
        /// </summary>
        public static void CrearSubCategoria(string nombre, int categoria)
        {
            Sesion _Sesion = Sesion.GetInstace;
            if (_Sesion.ServidorWeb)
            {
                using (electrondbEntities _Context = new electrondbEntities("name=electrondbServidorWeb"))
                {

                    _Context.Connection.Open();
                    using (DbTransaction transaction = _Context.Connection.BeginTransaction())
                    {
                        try
                        {
                            SubcategoriaProducto oCategoria = new SubcategoriaProducto { NombreSubcategoria = nombre,IdCategoria=categoria };
                            _Context.AddToSubcategoriaProducto(oCategoria);
                            _Context.SaveChanges();
                            transaction.Commit();
                        }
                        catch (Exception err)
                        {
                            transaction.Rollback();
                            throw new Exception((err.InnerException ?? err).ToString());
                        }
                    }
                }
            }
            else
            {
                using (electrondbEntities _Context = new electrondbEntities())
                {

                    _Context.Connection.Open();
                    using (DbTransaction transaction = _Context.Connection.BeginTransaction())
                    {
                        try
                        {
                            SubcategoriaProducto oCategoria = new SubcategoriaProducto { NombreSubcategoria = nombre, IdCategoria = categoria };
                            _Context.AddToSubcategoriaProducto(oCategoria);
                            _Context.SaveChanges();
                            transaction.Commit();
                        }
                        catch (Exception err)
                        {
                            transaction.Rollback();
                            throw new Exception((err.InnerException ?? err).ToString());
                        }
                    }
                }
            }
        }
    }
}

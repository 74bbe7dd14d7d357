/*
 * Looks up place names in the electrondb Entity Framework context: translating a code to a name
 * across region, province and commune levels, listing names level by level, and finding a
 * commune's id from its name. Every method builds a new context, using the named web-server
 * connection when the shared Sesion singleton has ServidorWeb set, and the default one otherwise.
 * Lists are filtered by the parent level's name, so names from GetRegiones feed GetProvincias,
 * whose names feed GetComunas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaNo.Data;
using DrasaNo.Class.Core;

namespace DrasaNo.Class.Funciones.Ubicacion{
    public class Ubicacion
    {

        /// <summary>
        /// Read once per object, but Sesion is a singleton, so a ServidorWeb change made later
        /// still reaches every method here.
        /// </summary>
        Sesion sesion = Sesion.GetInstace;
        /// <summary>
        /// Replaced by each query method, so it only holds the context of the latest call.
        /// </summary>
        electrondbEntities context;

        /// <summary>
        /// Input codigo is read as a number, so "7" and "07" both match id 7; text that is not a
        /// number throws FormatException.
        /// </summary>
        public String GetUbicacion(string codigo, TipoUbicacion TipoCodigo, TipoUbicacion TipoNombre)
        {
            
            
            // Null, empty or blank codes throw before any context is created.
            if (!string.IsNullOrWhiteSpace(codigo))
            {
                if (sesion.ServidorWeb)
                {
                    context = new electrondbEntities("name=electrondbServidorWeb");
                }
                else
                {
                    context = new electrondbEntities();
                }
                // LINQ to Entities cannot translate ToString on the id, so the code is compared
                // as a number.
                int id = Convert.ToInt32(codigo);
                // TipoCodigo picks the table the code indexes, and TipoNombre picks whose name to
                // return by walking up the foreign keys; for example, a Comuna code with
                // TipoNombre Region goes Comuna to Provincia1 to Region1.
                if (TipoCodigo == TipoUbicacion.Region)
                {
                    // TipoNombre is ignored for a Region code, so the region's own name is
                    // returned whatever level was asked for.
                    var Ubi = (from ubi in context.Region where ubi.RegionId == id select ubi.Nombre);
                    // An unknown code gives null.
                    return Ubi.FirstOrDefault();
                }
                else if (TipoCodigo == TipoUbicacion.Provincia)
                {
                    // A Provincia code asked for a Comuna name matches neither branch and falls
                    // through to the final return.
                    if (TipoNombre == TipoUbicacion.Provincia)
                    {
                        var ubi = (from ubicacion in context.Provincia where ubicacion.ProvinciaId == id select ubicacion.Nombre);
                        return ubi.FirstOrDefault();
                    }
                    else if (TipoNombre == TipoUbicacion.Region)
                    {
                        var ubi = (from ubicacion in context.Provincia where ubicacion.ProvinciaId == id select ubicacion.Region1.Nombre);
                        return ubi.FirstOrDefault();
                    }
                }
                else if (TipoCodigo == TipoUbicacion.Comuna)
                {
                    if (TipoNombre == TipoUbicacion.Comuna)
                    {
                        var ubi = (from ubicacion in context.Comuna where ubicacion.ComunaId == id select ubicacion.NombreComuna);
                        return ubi.FirstOrDefault();
                    }
                    else if (TipoNombre == TipoUbicacion.Provincia)
                    {
                        var ubi = (from ubicacion in context.Comuna where ubicacion.ComunaId == id select ubicacion.Provincia1.Nombre);
                        return ubi.FirstOrDefault();
                    }
                    else if (TipoNombre == TipoUbicacion.Region)
                    {
                        var ubi = (from ubicacion in context.Comuna where ubicacion.ComunaId == id select ubicacion.Provincia1.Region1.Nombre);
                        return ubi.FirstOrDefault();
                    }
                }
                else
                {
                    // Reached only by an integer cast to TipoUbicacion outside its three named
                    // values.
                    throw new Exception("Formato mal expresado");
                }
                
            }
            else
            {
                throw new Exception("Ingrese un codigo");
            }

            // Reached when TipoNombre is a lower level than TipoCodigo, such as a Provincia code
            // asked for a Comuna name; the error text is returned as if it were a name, not
            // thrown.
            return "Formato mal expresado";
        }

        public List<string> GetRegiones()
        {
           
            try
            {
                if (sesion.ServidorWeb)
                {
                    context = new electrondbEntities("name=electrondbServidorWeb");
                }
                else
                {
                    context = new electrondbEntities();
                }
                
                List<string> result = new List<string>();
                // Ordered by RegionId rather than alphabetically, so the list follows the table's
                // numbering.
                result = context.Region.OrderBy(r => r.RegionId).Select(r => r.Nombre).ToList();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            
        }

        public List<string> GetProvincias(string region)
        {
            List<string> result;
            
            if (sesion.ServidorWeb)
            {
                context = new electrondbEntities("name=electrondbServidorWeb");
            }
            else
            {
                context = new electrondbEntities();
            }
            result = new List<string>();
            // Matches on the parent region's name, not its id; a name with no match gives an empty
            // list, not null.
            result = context.Provincia.Where(r => r.Region1.Nombre == region).OrderBy(r => r.ProvinciaId).Select(r => r.Nombre).ToList();

            return result;
        }

        public List<string> GetComunas(String Provincia)
        {
            List<string> result;
            if (sesion.ServidorWeb)
            {
                context = new electrondbEntities("name=electrondbServidorWeb");
            }
            else
            {
                context = new electrondbEntities();
            }
            result = new List<string>();
            // Same pattern one level down: communes whose province name equals Provincia, in
            // ComunaId order.
            result = context.Comuna.Where(r => r.Provincia1.Nombre == Provincia).OrderBy(r => r.ComunaId).Select(r => r.NombreComuna).ToList();

            return result;
        }


        /// <summary>
        /// Static, so it runs without a Ubicacion instance and fetches the Sesion singleton and a
        /// context of its own.
        /// </summary>
        public static Int32 getComunaId(String comuna) {
            

                DrasaNo.Class.Core.Sesion sesion = DrasaNo.Class.Core.Sesion.GetInstace;
                DrasaNo.Data.electrondbEntities context;

                if (sesion.ServidorWeb)
                {
                    context = new electrondbEntities("name=electrondbServidorWeb");
                }
                else
                {
                    context = new electrondbEntities();
                }

                // SingleOrDefault gives 0 when no commune has that name and throws
                // InvalidOperationException when two or more share it.
                var result = context.Comuna.Where(c => c.NombreComuna == comuna).Select(c => c.ComunaId).SingleOrDefault();
               
                return result;
     

          
        }


    }
}

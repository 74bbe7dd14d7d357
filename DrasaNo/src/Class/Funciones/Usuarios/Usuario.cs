/*
 * Holds a user's data in private fields exposed through properties, and offers static lookups of
 * user rows by rut or by id. Each lookup picks its database context from the session singleton's
 * ServidorWeb flag: the "electrondbServidorWeb" connection when set, the default one otherwise. A
 * new context is created on every call.
 */
using System;
using System.Linq;
using DrasaNo.Data;
using DrasaNo.Class.Core;
using System.Data.Objects;

namespace DrasaNo.Class.Funciones.Usuarios
{
   public class Usuario
    {
       #region Atributos
       private int _id;
       /// <summary>
       /// Starts as an empty string, so Rut returns "" rather than null on a new instance.
       /// </summary>
       private string _rut = "";
       private string _nombreReal;
       private string _email;
       private bool _activo;
       #endregion

       #region Propiedades
       public int Id
       {
           get { return _id; }
       }

       public string Rut
       {
           get { return _rut; }
       }
       public string NombreReal
       {
           get { return _nombreReal; }
           set
           { _nombreReal = value; }
       }
       public string Password
       {
           set
           {}
       }
       public string Email
       {
           get { return _email; }
           set { _email = value; }
       }
       public bool Activo
       {
           get { return _activo; }
           set { _activo = value; }
       }
       #endregion


       public static bool ExisteUsuario(string rut)
       {
           // A null, empty or whitespace rut returns false without querying the database.
           if (!string.IsNullOrWhiteSpace(rut))
           {
               // Dots are removed before comparing, so "12.345.678-5" is looked up as
               // "12345678-5".
               rut = rut.Replace(".", "");
               int countUsu = Sesion.GetInstace.ServidorWeb ?
                              new electrondbEntities("name=electrondbServidorWeb").Usuario.Where(usu => usu.Rut == rut).Select(usu => usu.UsuarioId).Count()
                              : new electrondbEntities().Usuario.Where(usu => usu.Rut == rut).Select(usu => usu.UsuarioId).Count(); ;
               // Any nonzero count, including duplicate rows, yields true.
               if (countUsu != 0)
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

       public static Data.Usuario getUsuario(string rut)
       {
           // Blank input throws here instead of returning false, and the rut is compared exactly
           // as passed, with no dots removed.
           if (string.IsNullOrWhiteSpace(rut))
               throw new Exception("Usuario erroneo.");

           electrondbEntities entity = Sesion.GetInstace.ServidorWeb ?
                                       new electrondbEntities("name=electrondbServidorWeb")
                                       : new electrondbEntities();
           // Null when no row matches; with several matches, the first one the query returns.
           Data.Usuario usuario = entity.Usuario.Where(u=> u.Rut == rut).FirstOrDefault();
           
           return usuario;
       }

       public static Data.Usuario getUsuario(int idUsuario)
       {
           electrondbEntities entity = Sesion.GetInstace.ServidorWeb ?
                                       new electrondbEntities("name=electrondbServidorWeb")
                                       : new electrondbEntities();
           // Null when no row has this id.
           Data.Usuario usuario = entity.Usuario.Where(u => u.UsuarioId == idUsuario).FirstOrDefault();
           return usuario;
       }
    }
}

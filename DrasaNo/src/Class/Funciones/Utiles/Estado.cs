/*
 * A two-state status flag for records: Activo or Inactivo.
 */
namespace DrasaNo.Class.Funciones.Utiles
{
    public enum Estado { Activo, Inactivo } // 0 ->  Activo / 1 ->  Inactivo
}

/*
 * The three place levels that Ubicacion lookups choose between.
 */
namespace DrasaNo.Class.Funciones.Ubicacion
{
   public enum TipoUbicacion
    { Region , Provincia, Comuna }
}

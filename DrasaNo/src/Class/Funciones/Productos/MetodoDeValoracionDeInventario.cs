/* En un sistema de inventario peribicos, el costo de un articulo en particular vendido se calcula utilizando el supuesto de flujo de costos periodico.
Los métodos de valoración de inventario se aplican solo a aquellas existencias que se consideran intercambiables. 
Si un inventario contiene artículos que son diferentes y se segregan para propósitos particulares,
 el método apropiado es la identificación específica. La intención es obtener el mejor rendimiento de los activos invertidos en el inventario.*/
 

namespace DrasaNo.Class.Funciones.Productos
{
   /// <summary>
   /// Inventory costing methods; enum order fixes the integer values from 0 to 4;
   /// Principal is the program's main method and takes PEPS's value.
   /// </summary>
   public enum MetodoDeValoracionDeInventario 
    { 
       /*IdentificacionEspecifica: En la identificacón especifica, las unidades vendidas se identifican con unidades compradas particulares
       . Para algunos productos de alto valor unitario la identificacion específica puede ser posible*/
        IdentificacionEspecifica,


        /// <summary>
        /// First in, first out: the oldest purchased units are costed first.
        /// </summary>
        PEPS,


       /// <summary>
       /// Last in, first out: the most recently purchased units are costed first.
       /// </summary>
       UEPS,

       

      /* El método del promedio del costo del inventario está diseñado para determinar un costo unitario promedio. 
       * El inventario final y los artículos vendido se determinan con base en este precio medio. 
      El inventario podria ser valorado a su precio de promedio pesado. 
      Con el paso del tiempo los precios de venta promedio se ven afectado por los aumentos o descuentos de precios y por compras de inventario a diferentes precios, 
      el precio de venta promedio se determinara usando este metodo promediando el costo del inventario durante el periodo. 
      Primero se calcula el precio de inventario promedio por unidad, que es el precio de inventario total dividido por la cantidad total de inventario dentro del periodo, 
      luego y liego se aplica a inventario promedio al costo de la venta tambien el valor promedio del inventario final. */
      CostoPromedio,

       /// <summary>
       /// No method given: Precio.GetPrecio refuses it.
       /// </summary>
       Ninguno,

       /// <summary>
       /// The program's main method, PEPS.
       /// </summary>
       Principal = PEPS

    }
}

/*
 * Carries one sale line as plain data: IdProd, Cantidad, PrecioUnidad and IdPrecio. Each is a
 * private field behind a get/set property that stores any value without checks, including zero or
 * negative numbers.
 */
namespace CentroVentas.Clases.Funciones.Venta
{
    class DetalleVenta
    {
        // atributos
        private int _idProd;
        private int _cantidad;
        private double _precioUnidad;
        private int _idPrecio;

        // propiedades
        public int IdProd
        {
            get { return _idProd; }
            set { _idProd = value; }
        }
        public int Cantidad
        {
            get { return _cantidad; }
            set { _cantidad = value; }
        }
        public double PrecioUnidad
        {
            get { return _precioUnidad; }
            set { _precioUnidad = value; }
        }
        public int IdPrecio
        {
            get { return _idPrecio; }
            set { _idPrecio = value; }
        }
    }
}

/*
 * Represents one cart line: product id, barcode, description, unit price and quantity, with a line
 * total computed on every read.
 */
using System;

namespace DrasaNo.Class.Funciones.Venta
{
    public class DetalleCarrito
    {
        private Int32 _idProducto;
        private String _CodBarras;
        private Double _precio;
        private Int32 _cantidad;
        private String _Descripcion;

        

        public String CodBarras {
            get { return _CodBarras; }
            set { _CodBarras = value; }
        }

        public String Descripcion {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }



        /// <summary>
        /// Not stored; it is recomputed from quantity times unit price each time, so 3 units at
        /// 1990.5 give 5971.5. The int quantity is widened to double before multiplying.
        /// </summary>
        public Double SubTotal
        {
            get {
                return _cantidad * _precio;
            }
            
        }
        
        public Int32 IdProd {
            get { return _idProducto; }
            set { _idProducto = value; }
        }

        public Double Precio {
            get { return _precio; }
            set { _precio = value; }
        }

        public Int32 Cantidad
        {
            get { return _cantidad; }
            set { _cantidad = value; }
        }
    }
}

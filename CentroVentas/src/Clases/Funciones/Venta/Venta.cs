/*
 * Keeps a sale's header values and a list of DetalleVenta lines in memory, then writes them to the
 * database in a single step. agregarProducto, modificarProducto, eliminarProducto and
 * existeProducto edit or search that list by product id, and GetDetalle returns the same list
 * object. CrearVenta inserts the venta header and then one detalleVenta row per line, using the
 * shared connection and adapter from DataBase.GetInstance(). UltimaVenta supplies the document
 * number during that insert, and IdUltimaVenta reads the highest id separately. Only lines in the
 * list when CrearVenta runs are written, so the list must be complete before that call.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace CentroVentas.Clases.Funciones.Venta
{
    /// <summary>
    /// A sale kept in memory with its line items. CrearVenta writes none of the dispatch or total
    /// fields; they exist only in this object.
    /// </summary>
    class Venta
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so the methods here and callers of
        /// GetDetalle all share this one list.
        /// </summary>
        List<DetalleVenta> detalle;
        private int _vendedor;
        private DateTime _dateFechaHoraInicio;
        private DateTime _fechaHoraFin;
        private string _tipoDocumento;
        private string _cliente;

        private bool _despacho;
        private string _ciudad;
        private string _direccion1Despacho;
        private string _direccion2Despacho;
        private DateTime _fechaHoraDespacho;
        private string _comentarioDespacho;
        private string _rutReceptor;
        private string _nombreReceptor;
        private long _valorDespacho;

        private long _subTotal;
        private long _iva;
        private double _descuento;
        private double _total;

        public Venta()
        {
            detalle = new List<DetalleVenta>();
        }

        public int Vendedor
        {
            get { return _vendedor; }
            set { _vendedor = value; }
        }

        public DateTime FechaHoraInicio
        {
            get { return _dateFechaHoraInicio; }
            set { _dateFechaHoraInicio = value; }
        }

        public DateTime FechaHoraFin
        {
            get { return _fechaHoraFin; }
            set { _fechaHoraFin = value; }
        }

        public string TipoDocumento
        {
            get { return _tipoDocumento; }
            set { _tipoDocumento = value; }
        }

        public string Cliente
        {
            get { return _cliente; }
            set { _cliente = value; }
        }

        public bool Despacho
        {
            get { return _despacho; }
            set { _despacho = value; }
        }

        public string Ciudad
        {
            get { return _ciudad; }
            set { _ciudad = value; }
        }

        public string Direccion1Despacho
        {
            get { return _direccion1Despacho; }
            set { _direccion1Despacho = value; }
        }

        public string Direccion2Despacho
        {
            get { return _direccion2Despacho; }
            set { _direccion2Despacho = value; }
        }

        public DateTime FechaHoraDespacho
        {
            get { return _fechaHoraDespacho; }
            set { _fechaHoraDespacho = value; }
        }

        public string ComentarioDespacho
        {
            get { return _comentarioDespacho; }
            set { _comentarioDespacho = value; }
        }

        public string RutReceptor
        {
            get { return _rutReceptor; }
            set { _rutReceptor = value; }
        }

        public string NombreReceptor
        {
            get { return _nombreReceptor; }
            set { _nombreReceptor = value; }
        }

        public long ValorDespacho
        {
            get { return _valorDespacho; }
            set { _valorDespacho = value; }
        }

        public long SubTotal
        {
            get { return _subTotal; }
            set { _subTotal = value; }
        }

        public long Iva
        {
            get { return _iva; }
            set { _iva = value; }
        }

        public double Descuento
        {
            get { return _descuento; }
            set { _descuento = value; }
        }

        public double Total
        {
            get { return _total; }
            set { _total = value; }
        }

        /// <summary>
        /// No duplicate check is made, so adding the same product twice gives two lines; callers
        /// can use existeProducto first to avoid this.
        /// </summary>
        public void agregarProducto(int idProducto,int cantidad,double precioUnidad,int idPrecio)
        {
            DetalleVenta detalles = new DetalleVenta();
            detalles.IdProd = idProducto;
            detalles.Cantidad = cantidad;
            detalles.PrecioUnidad = precioUnidad;
            detalles.IdPrecio = idPrecio;
            detalle.Add(detalles);
        }

        /// <summary>
        /// Iterating over a copy lets items be removed from the list during the loop.
        /// </summary>
        public void eliminarProducto(int idProducto)
        {
            foreach (var item in new List<DetalleVenta>(detalle))
            {
                // Every line with this id is removed, not only the first one; an id with no line
                // does nothing.
                if (item.IdProd == idProducto)
                {
                    detalle.Remove(item);
                }
            }
        }

        public bool existeProducto(int idProducto)
        {
            // Stops at the first match; an empty list returns false.
            foreach (var item in detalle)
            {
                if (item.IdProd == idProducto)
                {
                    return true;
                }
            }
            return false;
        }

        public void modificarProducto(int idProducto,int cantidad,double precioUnidad)
        {
            // Every matching line is updated and IdPrecio stays as it was; if no line matches,
            // nothing changes and no error is raised.
            foreach (var item in detalle)
            {
                if (item.IdProd == idProducto)
                {
                    item.Cantidad = cantidad;
                    item.PrecioUnidad = precioUnidad;
                }
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made through it alter what CrearVenta
        /// writes.
        /// </summary>
        public List<DetalleVenta> GetDetalle
        {
            get { return detalle; }
        }

        /// <summary>
        /// Inserts the sale header, then one detailVenta row per line, in one transaction. Any
        /// error rolls it back and returns false.
        /// </summary>
        public bool CrearVenta(int IdUsuario)
        {
            // Declared outside the try so the catch can reach it; it stays null until
            // BeginTransaction succeeds.
            SqlTransaction transaccion = null;
            try
            {
                DataBase bd = DataBase.GetInstance();

                // VALUES is positional, so the parameters and the literal 1 must follow the venta
                // table's column order; SELECT scope_identity() makes ExecuteScalar return the new
                // row's id.
                bd.dadap.InsertCommand = new SqlCommand("INSERT INTO venta VALUES(@fechaventa,@tipodoc,@docu,@usu,1,@fechaPago,@tipopago,@comentario); SELECT scope_identity()",bd.Conn);
                // The sale date and the payment date are both the current time at this call;
                // FechaHoraInicio and FechaHoraFin are not read.
                bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@fechaventa",SqlDbType.DateTime2)).Value=DateTime.Now;
                // The match is exact and case-sensitive; every other value, null included, is
                // stored as type 2.
                if(TipoDocumento=="BOLETA")
                    bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@tipodoc", SqlDbType.Int)).Value = 1;
                else
                    bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@tipodoc", SqlDbType.Int)).Value = 2;
                // The document number is the row count before this insert, padded to 8 digits. For
                // example, 42 existing sales give "00000042". A failed count gives "ERROR".
                bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@docu", SqlDbType.VarChar)).Value = UltimaVenta();
                // The user comes from the IdUsuario argument; the Vendedor property is not
                // written.
                bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@usu", SqlDbType.Int)).Value = IdUsuario;
                bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@fechaPago", SqlDbType.DateTime2)).Value = DateTime.Now;
                // Payment type and comment are fixed values here, whatever the object holds.
                bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@tipopago", SqlDbType.Int)).Value = 1;
                bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@comentario", SqlDbType.VarChar)).Value = "";
                // UltimaVenta has already run its count before this point, so the count is outside
                // the transaction. BeginTransaction needs an open connection; if it throws, the
                // catch returns false with nothing to roll back.
                transaccion = bd.Conn.BeginTransaction();
                // A command on a connection with a pending transaction must be enlisted in it, or
                // executing it throws.
                bd.dadap.InsertCommand.Transaction = transaccion;
                // This local hides the public IdVenta field, which stays unchanged. If the new
                // header gets id 57, every detail row below is stored with idVenta 57.
                int IdVenta = Convert.ToInt32(bd.dadap.InsertCommand.ExecuteScalar());
                // With an empty list, the header alone is committed.
                foreach(DetalleVenta item in detalle)
                {
                    // Only the price id and the quantity are stored. The unit price kept on the
                    // line is not written, and the discount is always 0.
                    bd.dadap.InsertCommand = new SqlCommand("INSERT INTO detalleVenta VALUES(@idPrecio,@idVenta,@Cantidad,@Descuento)",bd.Conn,transaccion);
                    bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@idPrecio", SqlDbType.Int)).Value = item.IdPrecio;
                    bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@idVenta", SqlDbType.Int)).Value = IdVenta;
                    bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@Cantidad", SqlDbType.Int)).Value = item.Cantidad;
                    bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@Descuento", SqlDbType.Int)).Value = 0;
                    // If any line insert fails, control jumps to the catch, which undoes the
                    // header and the lines already inserted.
                    bd.dadap.InsertCommand.ExecuteNonQuery();
                }
                transaccion.Commit();
                return true;
            }
            catch (Exception)
            {
                // Rollback runs only if the transaction was started; failures before that point
                // have executed no insert.
                if (transaccion != null)
                    transaccion.Rollback();
                return false;
            }
        }

        /// <summary>
        /// Fill opens and closes the connection itself when it is closed, so no conectar call is
        /// needed here.
        /// </summary>
        private string UltimaVenta()
        {
            try
            {
                DataSet ds = new DataSet();
                DataBase bd = DataBase.GetInstance();
                bd.dadap.SelectCommand = new SqlCommand("SELECT COUNT(id) FROM VENTA", bd.Conn);
                bd.dadap.Fill(ds, "COUNT");
                // Reads the single count value. PadLeft never shortens text, so a count with nine
                // or more digits is returned whole.
                return ds.Tables[0].Rows[0].ItemArray[0].ToString().PadLeft(8,'0');
            }
            catch (Exception)
            {
                return "ERROR";
            }
        }

        /// <summary>
        /// Returns the largest venta id, or 0 when the table is empty or the query fails.
        /// </summary>
        public int IdUltimaVenta()
        {
            try
            {
                DataSet ds = new DataSet();
                DataBase bd = DataBase.GetInstance();
                // All ids are fetched, but only the first row of the descending order, the largest
                // id, is read.
                bd.dadap.SelectCommand = new SqlCommand("SELECT id FROM venta ORDER BY id DESC",bd.Conn);
                bd.dadap.Fill(ds, "id");
                return Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[0].ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Public field that no method here sets; CrearVenta keeps the inserted id in a local of
        /// the same name.
        /// </summary>
        public int IdVenta;
    }
}

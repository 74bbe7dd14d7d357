/*
 * Represents one row of the compra table, identified by its id and read through the shared
 * DataBase instance, with every property running its own parameterized query each time it is read.
 * Nothing is cached; every read builds a fresh command on the shared adapter and fills a new
 * DataSet. The constructor taking an order string resolves the id first, and all later reads
 * depend on that id. Setting Estado to true runs ConfirmarCompra, which marks the purchase's
 * prices valid and stamps the purchase as paid. Failures surface as plain Exception objects
 * carrying only a message.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace CentroVentas.Clases.Funciones
{
    class Compra : Compras
    {
        int _id;
        string _orden;
        bool _estado;
        /// <summary>
        /// Shared adapter and connection used by all instance members; each read replaces the
        /// adapter's SelectCommand before filling, so a command set by an earlier call is not kept.
        /// </summary>
        DataBase db = DataBase.GetInstance();

        /// <summary>
        /// Constructor de la clase compra.
        /// </summary>
        /// <param name="id">id de la compra.</param>
        public Compra(int id)
        {
            // The id is taken as given with no database check, so a missing id only shows up as an
            // exception on the first property read.
            _id = id;
        }
        /// <summary>
        /// Constructor de la clase compra.
        /// </summary>
        /// <param name="orden">orden de compra.</param>
        public Compra(string orden)
        {
            try
            {
                DataBase db = DataBase.GetInstance();
                DataSet ds = new DataSet();

                // The order text goes in as a parameter; a matching row yields its id, and no
                // match leaves the table empty.
                db.dadap.SelectCommand = new SqlCommand("SELECT compra.id FROM compra WHERE orden = @orden", db.Conn);
                db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@orden", System.Data.SqlDbType.VarChar)).Value = orden;
                db.dadap.Fill(ds, "idcompra");

                // Rows[0] throws when no purchase has this order, and the catch turns that or any
                // connection failure into the same "No existe codigo de compra." message.
                this._id = Convert.ToInt32(ds.Tables["idcompra"].Rows[0].ItemArray[0]);
            }
            catch (Exception e)
            {
                throw new Exception("No existe codigo de compra.");
            }
        }

        /// <summary>
        /// Devuelve el id de la compra, recibido por el constructor.
        /// </summary>
        public int Id
        {
            get { return this._id; }
        }

        /// <summary>
        /// Id del usuario que reliazo la compra.
        /// </summary>
        public int IdUsuario
        {
            get
            {
                try
                {
                    DataSet ds = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT compra.usuario FROM compra WHERE compra.id = @id", db.Conn);
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = Id;
                    db.dadap.Fill(ds, "IdUsuario");

                    // Rows[0] throws when the id has no row; the catch keeps only the message
                    // text.
                    return Convert.ToInt32(ds.Tables["IdUsuario"].Rows[0].ItemArray[0].ToString());
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Nombre del usuario que realizo la compra.
        /// </summary>
        public string NombreComprador
        {
            get
            {
                try
                {
                    DataSet ds = new DataSet();
                    // Builds one display string from the joined usuario row, for example rut "A"
                    // and nombreReal "B" give "A - B". If either column is NULL, SQL Server's
                    // default concatenation yields NULL, which reaches the caller as an empty
                    // string.
                    db.dadap.SelectCommand = new SqlCommand("SELECT rut + ' - ' + nombreReal FROM usuario,compra WHERE usuario.id = compra.usuario AND compra.id = @id", db.Conn);
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = Id;
                    db.dadap.Fill(ds, "Usuario");

                    return ds.Tables["Usuario"].Rows[0].ItemArray[0].ToString();
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Orden de compra.
        /// </summary>
        public string Orden
        {
            get
            {
                try
                {
                    DataSet ds = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT compra.orden FROM compra WHERE compra.id = @id", db.Conn);
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = Id;
                    db.dadap.Fill(ds, "Orden");

                    return ds.Tables["Orden"].Rows[0].ItemArray[0].ToString();
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Proveeedor de la compra realizada.
        /// </summary>
        public Proveedores Proveedor
        {
            get
            {
                try
                {
                    DataSet ds = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT compra.proveedor FROM compra WHERE compra.id = @id", db.Conn);
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = Id;
                    db.dadap.Fill(ds, "proveedor");

                    // A new Proveedores is built from the stored provider id on every read, so two
                    // reads give two separate objects.
                    return new Proveedores(Convert.ToInt32(ds.Tables["proveedor"].Rows[0].ItemArray[0].ToString()));
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Comentarios sobre la compra realizada.
        /// </summary>
        public string Comentarios
        {
            get
            {
                try
                {
                    DataSet ds = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT compra.comentarios FROM compra WHERE compra.id = @id", db.Conn);
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = Id;
                    db.dadap.Fill(ds, "comentarios");

                    // A NULL comentarios column becomes an empty string, because DBNull's ToString
                    // returns "".
                    return ds.Tables["comentarios"].Rows[0].ItemArray[0].ToString();
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
            set
            {
                try
                {
                    // The update runs through ExecuteNonQuery, which needs the connection opened
                    // here, unlike Fill, which opens a closed connection itself.
                    db.conectar();
                    // UpdateCommand is only a holder here; the command is executed directly, not
                    // through the adapter's Update.
                    db.dadap.UpdateCommand = new SqlCommand("UPDATE compra SET comentarios = @value WHERE id = @id", db.Conn);
                    db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = Id;
                    db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@value", System.Data.SqlDbType.VarChar)).Value = value;
                    db.dadap.UpdateCommand.ExecuteNonQuery();
                    db.desconectar();
                    this._orden = value;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Fecha pedido de la compra realizada.
        /// </summary>
        public DateTime FechaPedido
        {
            get
            {
                try
                {
                    DataSet ds = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT compra.fechapedido FROM compra WHERE compra.id = @id", db.Conn);
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = Id;
                    db.dadap.Fill(ds, "fechapedido");

                    // The value is turned into text and parsed back using the current culture, so
                    // both steps must run under the same culture settings.
                    return Convert.ToDateTime(ds.Tables["fechapedido"].Rows[0].ItemArray[0].ToString());
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Estado de la compra actual.
        /// </summary>
        public bool Estado
        {
            get
            {
                try
                {
                    DataSet ds = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT compra.estado FROM compra WHERE compra.id = @id", db.Conn);
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = Id;
                    db.dadap.Fill(ds, "estado");

                    // estado is read as a number: 1 gives true and any other number gives false,
                    // while NULL becomes "" and makes Convert throw.
                    if (Convert.ToInt32(ds.Tables["estado"].Rows[0].ItemArray[0].ToString()) == 1)
                    { return true; }
                    return false;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
            set
            {
                try
                {
                    // Only true runs the confirmation. ConfirmarCompra reports failure by
                    // returning false rather than throwing, so a false result is thrown here.
                    if (value && !ConfirmarCompra(Id))
                        throw new Exception("No se pudo confirmar la compra.");
                    // The getter always queries the database, so this field does not change what
                    // Estado returns; setting false touches no table.
                    this._estado = value;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Costo total de la compra.
        /// </summary>
        public Double Total
        {
            get
            {
                try
                {
                    DataSet ds = new DataSet();
                    // Adds costo × cantidad over the purchase's detail rows, for example 100×2
                    // plus 50×3 gives 350.
                    db.dadap.SelectCommand = new SqlCommand("SELECT SUM(precio.costo * precio.cantidad) FROM precio,detallecompra WHERE detallecompra.idprecio = precio.id AND detallecompra.idcompra = @id", db.Conn);
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = Id;
                    db.dadap.Fill(ds, "total");

                    return Convert.ToDouble(ds.Tables[0].Rows[0].ItemArray[0].ToString());
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Cantidad total de productos comprados.
        /// </summary>
        public int CantidadProductos
        {
            get
            {
                try
                {
                    DataSet ds = new DataSet();
                    // Sums quantities over the same join as Total; the rows 100×2 and 50×3 give 5,
                    // and with no rows the NULL result throws on conversion.
                    db.dadap.SelectCommand = new SqlCommand("SELECT SUM(precio.cantidad) FROM precio,detallecompra WHERE detallecompra.idprecio = precio.id AND detallecompra.idcompra = @id", db.Conn);
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = Id;
                    db.dadap.Fill(ds, "Cantidad");

                    return Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[0].ToString());
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Detalle de los productos comprados.
        /// </summary>
        public DataSet DetalleCompras
        {
            get
            {
                try
                {
                    DataSet detalle = new DataSet();
                    //Datos del Producto.
                    db.dadap.SelectCommand = new SqlCommand("SELECT producto.descripcion AS 'Descripcion', precio.costo AS 'Costo',precio.cantidad AS 'Cantidad' FROM precio,producto,detallecompra,compra WHERE precio.producto = producto.id AND producto.id = precio.producto AND precio.id = detallecompra.idprecio AND detallecompra.idcompra = compra.id AND compra.id = @id", db.Conn);
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = Id;
                    db.dadap.Fill(detalle, "Detalle");

                    return detalle;
                }
                catch (Exception ex)
                {
                    // Any failure is replaced by this fixed message, and the underlying reason is
                    // dropped.
                    throw new Exception("No se pudo cargar los datos");
                }
            }
        }

        /// <summary>
        /// Obtener que la compra actual.
        /// </summary>
        /// <returns>Dataset con contenido de la compra</returns>
        public DataSet getCompra()
        {
            try
            {
                // Both result tables, "Compra" for the header and "Detalle" for the lines, are
                // filled into this one DataSet.
                DataSet compra = new DataSet();
                // Orden runs its own query on the shared adapter, so it is read once before the
                // commands are built.
                string orden = Orden;
                //Datos de compra
                db.dadap.SelectCommand = new SqlCommand("SELECT compra.orden AS 'Orden',proveedor.rut AS 'RutProveedor',proveedor.nombre AS 'NomProveedor',proveedor.direccion1 AS 'DirProveedor', compra.comentarios AS 'Comentarios',compra.fechapedido AS 'FechaCompra' FROM compra,proveedor WHERE compra.orden = @orden AND compra.proveedor = proveedor.id", db.Conn);
                // Unlike the other members, this filters by order text, not by id, so the result
                // depends on the order resolved a line earlier.
                db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@orden", System.Data.SqlDbType.VarChar)).Value = orden;
                // The join needs a matching proveedor row; without one, the Compra table comes
                // back empty and no error is raised.
                db.dadap.Fill(compra, "Compra");
                //Datos del Producto.
                db.dadap.SelectCommand = new SqlCommand("SELECT producto.descripcion AS 'Descripcion', precio.costo AS 'Costo',precio.cantidad AS 'Cantidad' FROM precio,producto,detallecompra,compra WHERE precio.producto = producto.id AND producto.id = precio.producto AND precio.id = detallecompra.idprecio AND detallecompra.idcompra = compra.id AND compra.orden = @orden", db.Conn);
                db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@orden", System.Data.SqlDbType.VarChar)).Value = orden;
                // Filling again into the same DataSet under another name adds a second table
                // without touching the first.
                db.dadap.Fill(compra, "Detalle");

                return compra;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Confirmar la compra realizada.
        /// </summary>
        /// <param name="_idC">id de la compra.</param>
        /// <returns>true si la transaccion se realizo, en caso contrario false</returns>
        public bool ConfirmarCompra(int _idC)
        {
            try
            {
                // ExecuteNonQuery needs an open connection, and another window may have closed
                // the shared one since this purchase was read.
                db.conectar();
                //Paso 1 - Validar los precios de los productos comprados.
                db.dadap.UpdateCommand = new SqlCommand("UPDATE precio SET valido = 1 FROM precio,detallecompra WHERE precio.id = detallecompra.idprecio AND detallecompra.idcompra = @idC", db.Conn);
                // Every price row linked to this purchase through detallecompra gets valido = 1,
                // whatever its earlier value.
                db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@idC", SqlDbType.Int)).Value = _idC;
                db.dadap.UpdateCommand.ExecuteNonQuery();
                //Paso 2 - Cambiar estado de la compra
                db.dadap.UpdateCommand = new SqlCommand("UPDATE compra SET estado = 1,fechaPago = @fecha WHERE id = @idC", db.Conn);
                db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@idC", SqlDbType.Int)).Value = _idC;
                // The time is the local machine clock when the statement is built.
                db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@fecha", SqlDbType.DateTime2)).Value = DateTime.Now;
                // The two updates run as separate statements. If this one fails, the prices
                // already marked valid stay that way, and the method returns false.
                db.dadap.UpdateCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a failure to connect, becomes false. The Estado setter
                // turns that result back into an exception.
                return false;
            }
        }

        /// <summary>
        /// Verificar si existe una orden de compra.
        /// </summary>
        /// <param name="orden">Orden de compra.</param>
        /// <returns>true en caso de existir, en caso contrario false</returns>
        public static bool ExisteCompra(string orden)
        {
            try
            {
                // The method is static, so it fetches the shared instance itself rather than using
                // the instance field.
                DataBase instance = DataBase.GetInstance();
                DataSet ds = new DataSet();

                instance.dadap.SelectCommand = new SqlCommand("SELECT COUNT (id) FROM compra WHERE orden = @orden", instance.Conn);
                instance.dadap.SelectCommand.Parameters.Add(new SqlParameter("@orden", System.Data.SqlDbType.VarChar)).Value = orden;
                instance.dadap.Fill(ds, "existe");

                // Only a count of exactly one returns true. A count of zero returns false, and so
                // does a count of two or more.
                if (Convert.ToInt32(ds.Tables["existe"].Rows[0].ItemArray[0].ToString()) == 1)
                { return true; }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}

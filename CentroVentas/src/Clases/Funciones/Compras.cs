/*
 * Reads and writes purchase records through the shared DataBase instance. getCompras loads every
 * row of the compra table and builds a display table named Compras, looking up each row's user and
 * supplier names and the purchase's total and comments through Usuarios, Proveedores and Compra
 * objects. CrearCompra inserts a purchase header with a generated eight-digit order number, then
 * one detail row per product, all inside one transaction. It returns the new id, or 0 on failure.
 * Every method reuses the one adapter on the shared instance and replaces its command, so each
 * query must run before the next one is set.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using CentroVentas.Clases.Utiles;

namespace CentroVentas.Clases.Funciones
{
    class Compras
    {
        #region Metodos estaticos
        /// <summary>
        /// Returns a DataSet holding both the raw listadoCompras table and the assembled Compras
        /// table. Each purchase costs three more object lookups: user, supplier and purchase. Any
        /// failure is rethrown as a new Exception carrying only the message.
        /// </summary>
        public static DataSet getCompras()
        {
            try
            {
                DataBase db = DataBase.GetInstance();
                DataSet ds = new DataSet();
                // The Compras table must exist before the loop below adds rows to it.
                CrearTabla(ds);
                db.dadap.SelectCommand = new SqlCommand("SELECT * FROM compra", db.Conn);
                db.dadap.Fill(ds, "listadoCompras");
                foreach (DataRow dr in ds.Tables["listadoCompras"].Rows)
                {
                    DataRow drNuevaFila = ds.Tables["Compras"].NewRow();
                    drNuevaFila["Id"] = dr["id"];
                    drNuevaFila["Orden"] = dr["orden"];
                    drNuevaFila["IdUsuario"] = dr["usuario"];
                    Usuarios user = new Usuarios(Convert.ToInt32(dr["usuario"]));
                    drNuevaFila["NomUsuario"] = user.Nombre;
                    drNuevaFila["IdProveedor"] = dr["proveedor"];
                    // The supplier id is read back from the new row, which already holds the value
                    // of dr["proveedor"].
                    Proveedores prov = new Proveedores(Convert.ToInt32(drNuevaFila["IdProveedor"]));
                    drNuevaFila["NomProveedor"] = prov.Nombre;
                    drNuevaFila["FechaPedido"] = dr["fechapedido"];
                    Compra compra = new Compra(Convert.ToInt32(dr["id"]));
                    drNuevaFila["Total"] = compra.Total.ToString();
                    drNuevaFila["Comentarios"] = compra.Comentarios;
                    ds.Tables["Compras"].Rows.Add(drNuevaFila);
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Columns.Add with only a name creates string columns, so every value put into Compras is
        /// stored as text, which is why Total is converted with ToString.
        /// </summary>
        private static void CrearTabla(DataSet ds)
        {
            ds.Tables.Add("Compras");
            ds.Tables["Compras"].Columns.Add("Id");
            ds.Tables["Compras"].Columns.Add("Orden");
            ds.Tables["Compras"].Columns.Add("IdUsuario");
            ds.Tables["Compras"].Columns.Add("NomUsuario");
            ds.Tables["Compras"].Columns.Add("IdProveedor");
            ds.Tables["Compras"].Columns.Add("NomProveedor");
            ds.Tables["Compras"].Columns.Add("FechaPedido");
            ds.Tables["Compras"].Columns.Add("Total");
            ds.Tables["Compras"].Columns.Add("Comentarios");
        }
        /// <summary>
        /// Returns the new purchase id, or 0 when any step fails. The error is shown through
        /// Utilidades.mensaje instead of being thrown. The productos DataSet supplies one detail
        /// row for each row of its Productos table.
        /// </summary>
        public static int CrearCompra(Int32 usuario,Int32 proveedor,String comentarios, DataSet productos)
       {
               // Declared outside the try so the catch can roll back a transaction that was
               // already started.
               SqlTransaction transaccion = null;
               try
                {
                    int id = 0;
                    DataBase db = DataBase.GetInstance();
                    // The values are positional, so they must match the column order of compra.
                    // The literal 1 and the two DEFAULTs fill its last three columns.
                    db.dadap.InsertCommand = new SqlCommand(@"INSERT INTO compra VALUES(@orden,@usuario,@proveedor,@fecha,@comentarios,1,DEFAULT,DEFAULT); SELECT scope_identity();", db.Conn);
                    // The order number is one more than the highest stored. For example, after
                    // "00000041" it becomes "00000042".
                    db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@orden", SqlDbType.VarChar)).Value = getNumeroOrden();
                    db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@usuario", SqlDbType.Int)).Value = usuario;
                    db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@proveedor", SqlDbType.Int)).Value = proveedor;
                    db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@fecha", SqlDbType.DateTime)).Value = DateTime.Now.ToString();
                    db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@comentarios", SqlDbType.VarChar)).Value = comentarios;
                    // The header and its lines go in one transaction, so a failure in any line
                    // leaves none of them in place.
                    transaccion = db.Conn.BeginTransaction();
                    db.dadap.InsertCommand.Transaction = transaccion;
                    // The new id is the identity this insert created (scope_identity), not
                    // another user's purchase inserted at the same time.
                    id = Convert.ToInt32(db.dadap.InsertCommand.ExecuteScalar());
                    // The detail rows need the header id, so they are inserted only after the
                    // header.
                    foreach (DataRow dr in productos.Tables["Productos"].Rows)
                    {
                        //Agregar producto
                        db.dadap.InsertCommand = new SqlCommand(@"INSERT INTO detallecompra VALUES(@idcompra,@idprecio);", db.Conn, transaccion);
                        db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@idcompra", SqlDbType.Int)).Value = id;
                        // The table must be named Productos and have an IdPrecio column, or
                        // this throws and the whole call returns 0.
                        db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@idprecio", SqlDbType.Int)).Value = dr["IdPrecio"];
                        db.dadap.InsertCommand.ExecuteNonQuery();
                    }
                    // The commit happens only after every detail row has been inserted.
                    transaccion.Commit();
                    return id;
                }
                catch (Exception ex)
                {
                    // The transaction is null when the failure came before BeginTransaction, for
                    // example while reading the order number. At that point nothing has been
                    // written yet.
                    if (transaccion != null)
                        transaccion.Rollback();
                    Utilidades.mensaje(TipoMensaje.ERROR, ex.Message, 11);
                    return 0;
                }
       }
       
        #endregion

        #region Metodos privados
        /// <summary>
        /// Casting orden to int makes MAX compare numbers, not text. For example, "00000100" ranks
        /// above "00000099". PadLeft then restores the eight-digit form.
        /// </summary>
        private static String getNumeroOrden()
        {
            try
            {
                DataBase db = DataBase.GetInstance();
                DataSet ds = new DataSet();
                db.dadap.SelectCommand = new SqlCommand("SELECT MAX(CAST(orden AS int)) + 1 FROM compra", db.Conn);
                db.dadap.Fill(ds, "CANTIDAD");
                // On an empty table MAX returns NULL, which gives "00000000". Numbers longer than
                // 8 digits are not cut, because PadLeft only pads.
                return ds.Tables["CANTIDAD"].Rows[0].ItemArray[0].ToString().PadLeft(8, '0');
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Returns the highest id in compra. On an empty table the NULL result makes
        /// Convert.ToInt32 throw, and throw; passes that exception up with its original stack
        /// trace.
        /// </summary>
        private static int getUltimoRegCompra()
        {
            try
            {
                DataBase db = DataBase.GetInstance();
                DataSet ds = new DataSet();
                db.dadap.SelectCommand = new SqlCommand("SELECT MAX(id) FROM compra", db.Conn);
                db.dadap.Fill(ds, "ur");
                return Convert.ToInt32(ds.Tables["ur"].Rows[0].ItemArray[0]);
            }
            catch(Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns the supplier id for an order number. If no row matches, Rows[0] throws, and the
        /// exception is rethrown with only its message. If several rows match, the first one
        /// returned is used.
        /// </summary>
        public static int getIdProveedorByOrdenCompra(String orden)
        {
            try
            {
                DataBase db = DataBase.GetInstance();
                DataSet ds = new DataSet();
                db.dadap.SelectCommand = new SqlCommand("SELECT compra.proveedor FROM compra WHERE compra.orden = @orden", db.Conn);
                db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@orden", SqlDbType.VarChar)).Value = orden;
                db.dadap.Fill(ds, "Id");
                return Convert.ToInt32(ds.Tables["Id"].Rows[0].ItemArray[0].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion
    }
}

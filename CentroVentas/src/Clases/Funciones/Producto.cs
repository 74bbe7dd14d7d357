/*
 * Reads and edits rows of the producto table, together with its related precio (price batch) and
 * marca (brand) rows. A Producto keeps only a row id, and apart from Id its properties run a query
 * or an UPDATE on every access instead of caching values. Static helpers do several jobs: they
 * compute sale prices and margins, create a product with its brand and first price batch, build a
 * search listing from the instance properties, and load brand names for autocomplete. All members
 * share the adapter from DataBase.GetInstance(). Each one assigns a fresh Select, Update or Insert
 * command to that adapter before running it, so a command set by one call is replaced by the next.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using DrasaNo.Class.Core;

namespace CentroVentas.Clases.Funciones {
    class Producto {
        /// <summary>
        /// Primary key of the producto row this object stands for. It stays 0 when the
        /// parameterless constructor is used, and the property queries then run with id 0.
        /// </summary>
        private int _id;

        /// <summary>
        /// Shared database object. Its adapter, dadap, is reused by every query in this class.
        /// </summary>
        private DataBase db = DataBase.GetInstance();

        /// <summary>
        /// Leaves _id at 0. Only the static helpers are meant to be used through such an instance
        /// without further setup.
        /// </summary>
        public Producto() {
        }

        /// <summary>
        /// Accepts the id only when existeProducto finds exactly one row with it. Any failure
        /// surfaces as a plain Exception carrying only the inner message, such as "No existe
        /// producto" or "Producto no existe".
        /// </summary>
        public Producto(int Id) {
            try {
                if (existeProducto(Id)) {
                    _id = Id;
                } else {
                    throw new Exception("No existe producto");
                }
            } catch (Exception e) {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Resolves a barcode to its id. Unlike the int constructor, it does not call
        /// existeProducto.
        /// </summary>
        public Producto(string codigoBarras) {
            try {
                if (String.IsNullOrEmpty(codigoBarras)) {
                    throw new Exception("Codigo de barras no valido");
                }
                // A null or empty barcode, a barcode with no row (Rows[0] fails) or a database
                // error all end up as the single message "Producto no valido".
                _id = getIdByBarCode(codigoBarras);
            } catch (Exception) {
                throw new Exception("Producto no valido");
            }
        }

        public int Id {
            get { return _id; }
        }

        /// <summary>
        /// Fill creates the "CodigoBarras" table in a new DataSet, and the getter returns the first
        /// column of its first row. A missing product gives no rows, so Rows[0] throws and is
        /// reported as "Producto no valido".
        /// </summary>
        public string CodigoBarras {
            get {
                try {
                    DataSet codigo = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT codigobarras FROM producto WHERE id = @id", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.Fill(codigo, "CodigoBarras");
                    return codigo.Tables["CodigoBarras"].Rows[0].ItemArray[0].ToString();
                } catch (Exception) {
                    throw new Exception("Producto no valido");
                }
            }
            // Refuses a barcode that the string overload of existeProducto already finds. An empty
            // or null value makes existeProducto throw "Producto no existe", and that message is
            // passed on unchanged.
            set {
                try {
                    if (!existeProducto(value)) {
                        // ExecuteNonQuery runs straight on db.Conn and, as with any SqlCommand,
                        // needs that connection to be open already. Fill, by contrast, opens a
                        // closed connection for itself.
                        db.dadap.UpdateCommand = new SqlCommand("UPDATE producto SET codigobarras = @codigo WHERE id = @id", db.Conn);
                        //Parámetros de la sentencia SQL:
                        db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                        db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@codigo", SqlDbType.VarChar)).Value = value;
                        db.dadap.UpdateCommand.ExecuteNonQuery();
                    } else {
                        throw new Exception("Ya existe el código de barras en nuestra BD.");
                    }
                } catch (Exception e) {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// Same pattern as CodigoBarras: a new DataSet, one named table, and the first cell of the
        /// first row, with any error reported as "Producto no valido".
        /// </summary>
        public string Descripcion {
            get {
                try {
                    DataSet descripcion = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT descripcion FROM producto WHERE id = @id", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.Fill(descripcion, "descripcion");
                    return descripcion.Tables["descripcion"].Rows[0].ItemArray[0].ToString();
                } catch (Exception) {
                    throw new Exception("Producto no valido");
                }
            }
            set {
                try {
                    // Writes the description with no uniqueness or emptiness check. An id with no
                    // row simply updates nothing.
                    db.dadap.UpdateCommand = new SqlCommand("UPDATE producto SET descripcion = @descripcion WHERE id = @id", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@descripcion", SqlDbType.VarChar)).Value = value;
                    db.dadap.UpdateCommand.ExecuteNonQuery();
                } catch (Exception e) {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// Joins producto.marca to marca.id to return the brand's text rather than its id. A
        /// product whose marca matches no brand row yields no rows and ends as "Producto no
        /// valido".
        /// </summary>
        public string NombreMarca {
            get {
                try {
                    DataSet marca = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT marca.descripcion FROM marca,producto WHERE producto.marca = marca.id AND producto.id = @id", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.Fill(marca, "marca");
                    return marca.Tables["marca"].Rows[0].ItemArray[0].ToString();
                } catch (Exception) {
                    throw new Exception("Producto no valido");
                }
            }
        }

        /// <summary>
        /// Brand id stored on the product. GetMarcaById turns it back into text.
        /// </summary>
        public int Marca {
            get {
                try {
                    DataSet marca = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT marca FROM producto WHERE id = @id", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.Fill(marca, "marca");
                    // Goes through ToString, so a NULL column becomes "" and Convert.ToInt32
                    // throws FormatException, which is reported as "Producto no valido".
                    return Convert.ToInt32(marca.Tables["marca"].Rows[0].ItemArray[0].ToString());
                } catch (Exception) {
                    throw new Exception("Producto no valido");
                }
            }
            set {
                try {
                    db.dadap.UpdateCommand = new SqlCommand("UPDATE producto SET marca = @marca WHERE id = @id", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@marca", SqlDbType.VarChar)).Value = value;
                    db.dadap.UpdateCommand.ExecuteNonQuery();
                } catch (Exception e) {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// Free-text comments for the product. The getter returns "" for a NULL column, because
        /// DBNull.ToString() gives an empty string.
        /// </summary>
        public string Comentarios {
            get {
                try {
                    DataSet comentario = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT comentarios FROM producto WHERE id = @id", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.Fill(comentario, "comentarios");
                    return comentario.Tables["comentarios"].Rows[0].ItemArray[0].ToString();
                } catch (Exception) {
                    throw new Exception("Producto no valido");
                }
            }
            set {
                try
                {
                    db.dadap.UpdateCommand = new SqlCommand("UPDATE producto SET comentarios = @comentarios WHERE id = @id", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@comentarios", SqlDbType.VarChar)).Value = value;
                    db.dadap.UpdateCommand.ExecuteNonQuery();
                }catch(Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// Product type, stored as an int column. The setter accepts only 0 or 1.
        /// </summary>
        public int TipoProducto {
            get {
                try {
                    DataSet tipoprod = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT tipoprod FROM producto WHERE id = @id", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.Fill(tipoprod, "tipoprod");
                    return Convert.ToInt32(tipoprod.Tables["tipoprod"].Rows[0].ItemArray[0].ToString());
                } catch (Exception) {
                    throw new Exception("Producto no valido");
                }
            }
            set  {
                // Any other value throws "Valor no valido" before the database is touched.
                if (value == 0 || value == 1) {
                    try {
                        db.dadap.UpdateCommand = new SqlCommand("UPDATE producto SET tipoprod = @tipoprod WHERE id = @id", db.Conn);
                        //Parámetros de la sentencia SQL:
                        db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                        db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@tipoprod", SqlDbType.Int)).Value = value;
                        db.dadap.UpdateCommand.ExecuteNonQuery();
                    } catch (Exception e) {
                        throw new Exception(e.Message);
                    }
                } else {
                    throw new Exception("Valor no valido");
                }
            }
        }

        /// <summary>
        /// Stored minimum quantity for the product. The getter reads it into a table named
        /// "tipoprod" inside its own DataSet, which does not clash with other members because each
        /// call creates a new DataSet.
        /// </summary>
        public int minimo {
            get {
                try {
                    DataSet minimo = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT minimo FROM producto WHERE id = @id", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.Fill(minimo, "tipoprod");
                    return Convert.ToInt32(minimo.Tables["tipoprod"].Rows[0].ItemArray[0].ToString());
                } catch (Exception) {
                    throw new Exception("Producto no valido");
                }
            }
            set {
                if (value != 0 || value != 1) {
                    try {
                        db.dadap.UpdateCommand = new SqlCommand("UPDATE producto SET minimo = @minimo WHERE id = @id", db.Conn);
                        //Parámetros de la sentencia SQL:
                        db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                        db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@minimo", SqlDbType.Int)).Value = value;
                        db.dadap.UpdateCommand.ExecuteNonQuery();
                    } catch (Exception e) {
                        throw new Exception(e.Message);
                    }
                } else {
                    throw new Exception("Valor no valido");
                }
            }
        }

        /// <summary>
        /// Creation timestamp of the product row, written by crearProducto with DateTime.Now.
        /// </summary>
        public DateTime fechaCreado {
            get {
                try {
                    DataSet fecha = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT fechaCreado FROM producto WHERE id = @id", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.Fill(fecha, "tipoprod");
                    // The value is turned into a string and parsed back, and both steps use the
                    // current culture. For a DateTime column this round trip returns the same date
                    // and time.
                    return Convert.ToDateTime(fecha.Tables["tipoprod"].Rows[0].ItemArray[0].ToString());
                } catch (Exception) {
                    throw new Exception("Producto no valido");
                }
            }
            set  {
                try {
                    db.dadap.UpdateCommand = new SqlCommand("UPDATE producto SET fechaCreado = @fechaCreado WHERE id = @id", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    // DateTime2 keeps the full precision of a .NET DateTime when the value is
                    // written.
                    db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@fechaCreado", SqlDbType.DateTime2)).Value = value;
                    db.dadap.UpdateCommand.ExecuteNonQuery();
                } catch (Exception e) {
                    throw new Exception(e.Message);
                }
            }

        }

        /// <summary>
        /// Cost of the oldest price batch that still has units left (cactual != 0), found by
        /// sorting on fechaCreado ascending and taking the first row. With no such batch, Rows[0]
        /// throws and only its message is passed on.
        /// </summary>
        public double costoProductoSiguiente {
            get {
                try {
                    DataSet precio = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT precio.costo FROM precio,producto WHERE producto.id = @id AND producto.id = precio.producto AND precio.cactual != 0 ORDER BY precio.fechaCreado ASC", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.Fill(precio, "precio");
                    return Convert.ToDouble(precio.Tables["precio"].Rows[0].ItemArray[0].ToString());
                } catch (Exception e) {
                    throw new Exception(e.Message);
                }
            }
        }
        
        /// <summary>
        /// Id of the newest valid price batch (valido = 1), or, when there is none, the newest
        /// batch with valido = 0.
        /// </summary>
        public int IdUltimaCompra {
            get {
                try {
                    DataSet precio = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT precio.id AS 'Id' FROM precio WHERE precio.producto = @id AND precio.valido = 1 ORDER BY precio.fechaCreado DESC", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.Fill(precio, "Id");

                    // One or more valid rows means the first row is the most recent valid batch,
                    // because the query orders by fechaCreado DESC.
                    if (precio.Tables["Id"].Rows.Count >= 1) {

                        return Convert.ToInt32(precio.Tables["Id"].Rows[0].ItemArray[0]);

                    }

                    // Fallback query used only when no valid batch exists. If this also returns
                    // nothing, Rows[0] throws and the message is passed on.
                    db.dadap.SelectCommand = new SqlCommand("SELECT precio.id AS 'Id' FROM precio WHERE precio.producto = @id AND precio.valido = 0 ORDER BY precio.fechaCreado DESC", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    // The fallback is filled into a separate table named "Idp" so that it is read
                    // on its own and not mixed into the "Id" table.
                    db.dadap.Fill(precio, "Idp");
                    return Convert.ToInt32(precio.Tables["Idp"].Rows[0].ItemArray[0]);
                } catch (Exception e) {
                    throw new Exception(e.Message);
                }
            }
        }
        
        /// <summary>
        /// Profit amount of the newest valid batch, or the raw cost of the newest batch with valido
        /// = 0 when no valid batch exists.
        /// </summary>
        public double PrecioUltimaCompra {
            get {
                try {
                    DataSet precio = new DataSet();
                    // Dividing by 100.0 keeps an integer utilidad from being cut to 0 by integer
                    // division. For example, costo 1000 and utilidad 30 give 1000 * 0.30 = 300.
                    db.dadap.SelectCommand = new SqlCommand("SELECT (precio.costo * (precio.utilidad / 100.0)) AS 'Precio' FROM precio WHERE precio.producto = @id AND precio.valido = 1 ORDER BY precio.fechaCreado DESC", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.Fill(precio, "precio");

                    if (precio.Tables["precio"].Rows.Count >= 1)
                    {
                        return Convert.ToDouble(precio.Tables["precio"].Rows[0].ItemArray[0]);
                    }

                    // The fallback returns costo as it stands, with no utilidad applied.
                    db.dadap.SelectCommand = new SqlCommand("SELECT precio.costo AS 'Precio' FROM precio WHERE precio.producto = @id AND precio.valido = 0 ORDER BY precio.fechaCreado DESC", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.Fill(precio, "preciou");
                    return Convert.ToDouble(precio.Tables["preciou"].Rows[0].ItemArray[0]);
                } catch (Exception e) {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// Units on hand, as the sum of cactual over the product's valid price batches.
        /// </summary>
        public int Stock {
            get {
                try {
                    DataSet precio = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT SUM(precio.cactual) AS 'Precio' FROM precio WHERE precio.producto = @id AND precio.valido = 1", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.Fill(precio, "Stock");
                    // With no valid batches, SUM yields NULL, and Convert.ToInt32(DBNull) throws
                    // InvalidCastException. The catch then turns this, like any other error, into
                    // 0.
                    return Convert.ToInt32(precio.Tables["Stock"].Rows[0].ItemArray[0]);
                } catch (Exception) {
                    return 0;
                }
            }
        }

        /// <summary>
        /// True only when exactly one product has this barcode. A count of 0, or of 2 or more,
        /// returns false.
        /// </summary>
        public bool existeProducto(string codigo) {
            try {
                // A null or empty code, or any database error, surfaces as "Producto no existe"
                // rather than false.
                if (String.IsNullOrEmpty(codigo)) {
                    throw new Exception("Codigo de barras no existe");
                }
                DataSet existe = new DataSet();
                db.dadap.SelectCommand = new SqlCommand("SELECT COUNT(id) FROM producto WHERE codigobarras = @codbarras", db.Conn);
                //Parámetros de la sentencia SQL:
                db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@codbarras", SqlDbType.VarChar)).Value = codigo;
                db.dadap.Fill(existe, "Existe");
                if (Convert.ToInt32(existe.Tables["Existe"].Rows[0].ItemArray[0]) == 1) {
                    return true;
                } else {
                    return false;
                }
            } catch (Exception) {
                throw new Exception("Producto no existe");
            }
        }

        /// <summary>
        /// True only when exactly one row has this id. Errors surface as "Producto no existe".
        /// </summary>
        public bool existeProducto(int Id) {
            try {
                DataSet existe = new DataSet();
                db.dadap.SelectCommand = new SqlCommand("SELECT COUNT(id) FROM producto WHERE id = @id", db.Conn);
                //Parámetros de la sentencia SQL:
                db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = Id;
                db.dadap.Fill(existe, "Existe");
                if (Convert.ToInt32(existe.Tables["Existe"].Rows[0].ItemArray[0]) == 1) {
                    return true;
                } else {
                    return false;
                }
            } catch (Exception) {
                throw new Exception("Producto no existe");
            }
        }

        /// <summary>
        /// Returns the id from the first row with this barcode. No match makes Rows[0] throw, and
        /// only the message is passed on.
        /// </summary>
        private int getIdByBarCode(string codigo) {
            try {
                DataSet codigoSeleccionado = new DataSet();
                db.dadap.SelectCommand = new SqlCommand("SELECT id FROM producto WHERE codigobarras = @codigo", db.Conn);
                //Parámetros de la sentencia SQL:
                db.dadap.SelectCommand.Parameters.Add(new SqlParameter("codigo", SqlDbType.VarChar)).Value = codigo;
                db.dadap.Fill(codigoSeleccionado, "CodigoBarras");
                return Convert.ToInt32(codigoSeleccionado.Tables["CodigoBarras"].Rows[0].ItemArray[0].ToString());
            } catch (Exception e) {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Sale price: the cost is raised by utilidad percent, then by iva percent, and the result
        /// is rounded to a whole number.
        /// </summary>
        public static double getPrecioVenta(double costo, double utilidad, double iva) {
            // Example: costo 1000, utilidad 30 and iva 19 give 1000 * 1.30 = 1300, then 1300 *
            // 1.19 = 1547.
            double precio = costo * ((utilidad / 100) + 1);

            precio = precio * ((iva / 100) + 1);
            //redondeado hacia adelante precio de venta
            precio = Convert.ToDouble(Decimal.Round(Convert.ToDecimal(precio), 0, MidpointRounding.AwayFromZero));

            return precio;
        }

        /// <summary>
        /// Margin percentage for a suggested price that already includes a fixed 19% tax. The tax
        /// rate is built in here, while getPrecioVenta takes it as a parameter.
        /// </summary>
        public static double getUtilidad(double costo, double precioSugerido) {
            double Utilidad;
            // Tax part of a price that includes 19%. For example, 1190 - 1190 / 1.19 = 1190 - 1000
            // = 190.
            double iva = precioSugerido - (precioSugerido / 1.19);

            // Example: precioSugerido 1190 and costo 800 give 1190 - (800 + 190) = 200 of profit.
            Utilidad = precioSugerido - (costo + iva);

            // The profit is expressed as a percentage of cost: 200 / 800 * 100 = 25. Halves round
            // to even, so 12.5 becomes 12. A costo of 0 gives a non-finite double (infinity or
            // NaN) rather than an exception.
            Utilidad = Math.Round((Utilidad / costo) * 100, 0, MidpointRounding.ToEven);

            return Utilidad;

        }

        /// <summary>
        /// Creates a product and its first price batch, then returns the id of the price row. The
        /// brand is looked up by its text and inserted first if it is new, so the product always
        /// stores a brand id.
        /// </summary>
        public static int crearProducto(string codbarras, string descripcion, int tipoprod, string marca, string comentarios, int minimo, double costo, int utilidad, int impuesto, double precioventa, int cantidad) {
            int idMarcaUltimoProdCreado = 0;
            try {

                // Both branches end by reading the id from the marca table, so a newly added brand
                // is found by the same lookup as an existing one.
                if (ExisteMarca(marca)) {
                    idMarcaUltimoProdCreado = GetIdMarca(marca);
                } else {
                    AgregarMarca(marca);
                    idMarcaUltimoProdCreado = GetIdMarca(marca);
                }

                // The same timestamp is written as the product's fechacreado and as the price
                // batch's fecha.
                var fecha = DateTime.Now;
                DataBase db = DataBase.GetInstance();

                db.conectar();
                // The VALUES list is positional, so its order must match the column order of the
                // producto table.
                db.dadap.InsertCommand = new SqlCommand("INSERT INTO producto VALUES(@codigo,@descripcion,@tipoprod,@fechacreado,@marca,@comentarios,@minimo)", db.Conn);
                //Añadiendo los parámetros a la sentencia insert
                db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@codigo", SqlDbType.VarChar)).Value = codbarras;
                db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@descripcion", SqlDbType.VarChar)).Value = descripcion;
                db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@tipoprod", SqlDbType.Int)).Value = tipoprod;
                db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@fechacreado", SqlDbType.DateTime2)).Value = fecha;
                db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@marca", SqlDbType.VarChar)).Value = idMarcaUltimoProdCreado;
                db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@comentarios", SqlDbType.VarChar)).Value = comentarios;
                db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@minimo", SqlDbType.Int)).Value = minimo;
                //execute the query
                db.dadap.InsertCommand.ExecuteNonQuery();

                db.desconectar();

                db.conectar();
                // Second insert, for the price batch. It has the same positional rule, and its
                // final column is written as the literal 0.
                db.dadap.InsertCommand = new SqlCommand("INSERT INTO precio VALUES(@producto,@fecha,@costo,@utilidad,@impuesto,@precio,@cantidad,@stock,0)", db.Conn);
                //Añadiendo los parámetros a la sentencia insert
                db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@producto", SqlDbType.Int)).Value = getUltimoProductoRegistrado();
                db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@fecha", SqlDbType.DateTime2)).Value = fecha;
                db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@costo", SqlDbType.Money)).Value = costo;
                db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@utilidad", SqlDbType.Int)).Value = utilidad;
                db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@impuesto", SqlDbType.Int)).Value = impuesto;
                db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@precio", SqlDbType.Money)).Value = precioventa;
                db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@cantidad", SqlDbType.Int)).Value = cantidad;
                // A new batch starts with its stock equal to the quantity bought.
                db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@stock", SqlDbType.Int)).Value = cantidad;

                //execute the query
                db.dadap.InsertCommand.ExecuteNonQuery();

                db.desconectar();

                // Highest id in precio, read after the batch insert, which is returned to the
                // caller as the new batch's id.
                return getUltimoPrecioRegistrado();

            } catch (Exception e) {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Id of the first brand whose description matches exactly. An unknown brand makes Rows[0]
        /// throw.
        /// </summary>
        private static int GetIdMarca(string marca) {
            try {
                DataSet marcas = new DataSet();
                DataBase db = DataBase.GetInstance();
                db.dadap.SelectCommand = new SqlCommand("SELECT id FROM marca WHERE descripcion = @marca", db.Conn);
                //Parámetros de la sentencia SQL:
                db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@marca", SqlDbType.VarChar)).Value = marca;
                db.dadap.Fill(marcas, "marca");
                return Convert.ToInt32(marcas.Tables["marca"].Rows[0].ItemArray[0]);
            } catch (Exception) {

                // A bare throw keeps the original exception and its stack trace, unlike the
                // methods that wrap only the message.
                throw;
            }
        }

        /// <summary>
        /// Returns the largest id in precio by sorting descending and taking the first row. An
        /// empty table throws.
        /// </summary>
        private static int getUltimoPrecioRegistrado() {
            try {
                DataBase db = DataBase.GetInstance();
                DataSet UR = new DataSet();
                db.dadap.SelectCommand = new SqlCommand("SELECT precio.id FROM precio ORDER BY id DESC", db.Conn);
                db.dadap.Fill(UR, "UR");
                // Tables[0] is the only table in this new DataSet, which is the "UR" table just
                // filled.
                return Convert.ToInt32(UR.Tables[0].Rows[0].ItemArray[0].ToString());
            } catch (Exception e) {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Returns the largest id in producto in the same way as getUltimoPrecioRegistrado.
        /// </summary>
        private static int getUltimoProductoRegistrado() {
            try {
                DataBase db = DataBase.GetInstance();
                DataSet UR = new DataSet();
                db.dadap.SelectCommand = new SqlCommand("SELECT producto.id FROM producto ORDER BY id DESC", db.Conn);
                db.dadap.Fill(UR, "UR");
                return Convert.ToInt32(UR.Tables[0].Rows[0].ItemArray[0].ToString());
            } catch (Exception e) {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Search listing for product pickers. The returned DataSet holds both the raw match table
        /// "PROD" and the built "Productos" table, with one row per matching product.
        /// </summary>
        public static DataSet getListadoProducto(string valor) {
            try {
                DataBase db = DataBase.GetInstance();
                DataSet ds = new DataSet();

                CrearTablaSelProducto(ds);

                db.dadap.SelectCommand = new SqlCommand("SELECT producto.id AS 'IdProducto', producto.codigobarras AS 'Codigo',"
                    + " producto.descripcion AS 'Descripcion'"
                   + " FROM producto WHERE (producto.descripcion LIKE @valor or producto.codigobarras LIKE @valor or producto.marca LIKE @valor)", db.Conn);
                // The term is wrapped in % for a substring match. An empty valor becomes "%%",
                // which matches any non-null value in the three columns.
                db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@valor", SqlDbType.VarChar)).Value = "%" + valor + "%";
                db.dadap.Fill(ds, "PROD");


                // The loop reads rows that are already loaded, so the property calls inside it can
                // replace the shared SelectCommand without disturbing the iteration.
                foreach (DataRow item in ds.Tables["PROD"].Rows) {
                    DataRow fila = ds.Tables["Productos"].NewRow();
                    // Each match builds a Producto, which re-checks that the id exists, and then
                    // runs further queries for IdUltimaCompra, PrecioVenta and Stock. A product
                    // with no price batch at all makes IdUltimaCompra throw, which ends the whole
                    // listing.
                    var producto = new Producto(Convert.ToInt32(item["IdProducto"]));

                    fila["IdPrecio"] = producto.IdUltimaCompra;
                    fila["IdProducto"] = item["IdProducto"];
                    fila["Codigo"] = item["Codigo"];
                    fila["Descripcion"] = item["Descripcion"];
                    // The price is stored as formatted text from Currency.formatearMoneda and not
                    // as a number.
                    fila["Precio"] = Currency.formatearMoneda(producto.PrecioVenta);
                    fila["Cantidad"] = producto.Stock;


                    // add row to table
                    ds.Tables["Productos"].Rows.Add(fila);
                }

                return ds;
            } catch (Exception e) {
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// Columns added by name only get the string type, so every value put into "Productos" is
        /// held as text.
        /// </summary>
        private static void CrearTablaSelProducto(DataSet ds) {
            ds.Tables.Add("Productos");
            ds.Tables["Productos"].Columns.Add("IdPrecio");
            ds.Tables["Productos"].Columns.Add("IdProducto");
            ds.Tables["Productos"].Columns.Add("Codigo");
            ds.Tables["Productos"].Columns.Add("Descripcion");
            ds.Tables["Productos"].Columns.Add("Precio");
            ds.Tables["Productos"].Columns.Add("Cantidad");
        }

        /// <summary>
        /// Sale price stored on the newest valid batch. When no valid batch exists, the cost of the
        /// newest batch with valido = 0 is returned instead.
        /// </summary>
        public double PrecioVenta {
            get {
                try {
                    DataSet precio = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand("SELECT precioventa AS 'Precio' FROM precio WHERE precio.producto = @id AND precio.valido = 1 ORDER BY precio.fechaCreado DESC", db.Conn);

                    //Parámetros de la sentencia SQL:
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.Fill(precio, "precio");

                    if (precio.Tables["precio"].Rows.Count >= 1)
                    {
                        return Convert.ToDouble(precio.Tables["precio"].Rows[0].ItemArray[0]);
                    }

                    // Same fallback as in PrecioUltimaCompra: it returns the raw costo, and throws
                    // if the product has no batches at all.
                    db.dadap.SelectCommand = new SqlCommand("SELECT precio.costo AS 'Precio' FROM precio WHERE precio.producto = @id AND precio.valido = 0 ORDER BY precio.fechaCreado DESC", db.Conn);
                    //Parámetros de la sentencia SQL:
                    db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    db.dadap.Fill(precio, "preciou");
                    return Convert.ToDouble(precio.Tables["preciou"].Rows[0].ItemArray[0]);
                } catch (Exception e) {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// Loads every brand description into the given TextBox's autocomplete list, replacing
        /// whatever custom source it had.
        /// </summary>
        public static void GetMarcasTextBox(System.Windows.Forms.TextBox textBox) {
            try {
                DataBase db = DataBase.GetInstance();
                DataSet marcasSet = new DataSet();

                string selectSql = "SELECT marca.descripcion FROM marca";
                db.dadap.SelectCommand = new SqlCommand(selectSql, db.Conn);

                db.dadap.Fill(marcasSet, "marcas");

                //Configurando autocompleado del texbox de la marca
                textBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
                // Append mode completes the typed text inline with the first matching brand.
                textBox.AutoCompleteMode = AutoCompleteMode.Append;

                AutoCompleteStringCollection brandSource = new AutoCompleteStringCollection();

                foreach (DataRow marca in marcasSet.Tables["marcas"].Rows) {
                    brandSource.Add((string)marca[0]);
                }
                // The collection is assigned after it is filled, so the TextBox gets the complete
                // list in a single step.
                textBox.AutoCompleteCustomSource = brandSource;
            } catch (Exception) {

                throw;
            }
        }

        /// <summary>
        /// Any count other than 0 returns true, unlike existeProducto, which requires exactly one.
        /// </summary>
        public static bool ExisteMarca(string marca) {
            try {
                DataSet marcaset = new DataSet();
                DataBase db = DataBase.GetInstance();
                db.dadap.SelectCommand = new SqlCommand("SELECT COUNT(id) AS 'CANTIDAD' FROM marca WHERE descripcion = @marca", db.Conn);
                //Parámetros de la sentencia SQL:
                db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@marca", SqlDbType.VarChar)).Value = marca;
                db.dadap.Fill(marcaset, "ExMarca");
                int existe = Convert.ToInt32(marcaset.Tables["ExMarca"].Rows[0].ItemArray[0]);
                if (existe == 0) {
                    return false;
                } else {
                    return true;
                }
            } catch (Exception) {

                throw;
            }
        }

        /// <summary>
        /// Inserts a brand row with only its description. It does not check for duplicates, so
        /// callers such as crearProducto ask ExisteMarca first.
        /// </summary>
        public static void AgregarMarca(string marca) {
            try {

                DataBase db = DataBase.GetInstance();
                db.dadap.InsertCommand = new SqlCommand("INSERT INTO marca VALUES(@marca)", db.Conn);
                db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@marca", SqlDbType.VarChar)).Value = marca;
                db.dadap.InsertCommand.ExecuteNonQuery();

            } catch (Exception) {

                throw;
            }
        }

        /// <summary>
        /// Maps a price batch id to its product id.
        /// </summary>
        public static int GetIdProductoByIdPrecio(int idPrecio) {
            try {
                DataSet idprecioset = new DataSet();
                DataBase db = DataBase.GetInstance();
                db.dadap.SelectCommand = new SqlCommand("SELECT producto FROM precio WHERE id = @idPrecio ", db.Conn);
                //Parámetros de la sentencia SQL:
                db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@idPrecio", SqlDbType.Int)).Value = idPrecio;
                db.dadap.Fill(idprecioset, "IDProducto");
                return Convert.ToInt32(idprecioset.Tables["IDProducto"].Rows[0].ItemArray[0]);
            } catch (Exception) {
                // Any failure, including an unknown idPrecio, returns 0, so callers must treat 0
                // as "not found".
                return 0;
            }
        }

        /// <summary>
        /// Brand text for an id, used to turn the Marca property back into a name. An unknown id
        /// throws through the bare rethrow.
        /// </summary>
        internal static string GetMarcaById(int idMarca) {
            try {
                DataSet marcaset = new DataSet();
                DataBase db = DataBase.GetInstance();
                db.dadap.SelectCommand = new SqlCommand("SELECT marca.descripcion FROM marca WHERE marca.id = @idmarca", db.Conn);
                //Parámetros de la sentencia SQL:
                db.dadap.SelectCommand.Parameters.Add(new SqlParameter("@idmarca", SqlDbType.Int)).Value = idMarca;
                db.dadap.Fill(marcaset, "marca");
                return marcaset.Tables["marca"].Rows[0].ItemArray[0].ToString();
            } catch (Exception) {
                throw;
            }
        }
    }
}

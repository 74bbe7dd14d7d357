/*
 * Reads and writes supplier rows in the proveedor table, one column per property, keyed by the id
 * an instance holds. An instance gets that id directly, or through the tax-ID constructor, which
 * calls Existe and then GetIdProveedor; both strip dots before comparing. Apart from Id, each
 * getter runs its own SELECT into a fresh DataSet and returns the first cell as text. Each setter
 * opens the connection, runs an UPDATE, closes it and keeps the value in a private field. Static
 * members check whether a tax ID exists, list suppliers and communes, compute the next id and
 * insert a new row.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using CentroVentas.Clases.Utiles;

namespace CentroVentas.Clases.Funciones
{
    /// <summary>
    /// Only the supplier id is kept as the key. Property values are not loaded up front, so every
    /// read costs one query and sees the row as it is at that moment.
    /// </summary>
    class Proveedores 
    {
         private int _id;
         private string _nombre;
         private string _email;
         private string _giro;
         private string _contacto;
         private string _telefono;
         private string _dir1;
         private string _dir2;
         /// <summary>
         /// Per-instance database object used by the property getters, the setters and
         /// GetIdProveedor. Ciudad, ProximoId and CrearProovedor use DataBase.GetInstance()
         /// instead, and the other static lookups and Existe each create their own DataBase.
         /// </summary>
         DataBase bd = new DataBase();

        #region Contructores Propiedades Constructores
        /// <summary>
        /// Leaves the id at 0, so the data getters only find a row if one has id 0.
        /// </summary>
        public Proveedores()
        {
        }

        /// <summary>
        /// The id is not checked here. An id with no row surfaces later, when the first data getter
        /// reads Rows[0] of an empty table and throws.
        /// </summary>
        public Proveedores(int id)
        {
            _id = id;
        }

        public Proveedores(string rut)
        {
            try
            {
                // Existe returns true only when exactly one row carries this tax ID. A duplicated
                // tax ID, or a query error that Existe reports and turns into false, therefore
                // also ends here as "Proveedor no existe".
                if (!Existe(rut))
                {
                    throw new Exception("Proveedor no existe");
                }
                else
                {
                    _id = GetIdProveedor(rut);
                }
            }
            catch (Exception ex)
            {
                // Rethrown as a plain Exception carrying only the message, so callers see neither
                // the original exception type nor its stack trace.
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Obtiene el ID del proveedor que se cargo
        /// </summary>
        public int Id
        {
            get 
            {    return _id; }
        }
        /// <summary>
        /// Obtiene o Modifica el Nombre del Proveedor.
        /// </summary>
        public string Nombre
        {
            get
            {
                try
                {
                    DataSet dts = new DataSet();
                    bd.dadap.SelectCommand = new SqlCommand("SELECT proveedor.nombre FROM proveedor WHERE proveedor.id = @id", bd.Conn);
                    bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;

                    bd.dadap.Fill(dts, "Nombre");
                    // Rows[0] throws when the id matches no row. A NULL column comes back as an
                    // empty string, because DBNull.ToString() returns "".
                    return dts.Tables["Nombre"].Rows[0].ItemArray[0].ToString();
                }
                catch (Exception)
                {
                    // throw; keeps the original exception and its stack, unlike the setters, which
                    // wrap the message in a new Exception.
                    throw;
                }
            }
            set
            {
                try
                {
                    // ExecuteNonQuery needs an open connection, so conectar is called before the
                    // command runs. The field is assigned only after the update has executed
                    // without throwing.
                    bd.conectar();
                    bd.dadap.UpdateCommand = new SqlCommand("UPDATE proveedor SET nombre = @value WHERE id = @id", bd.Conn);
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@value", SqlDbType.VarChar)).Value = value;
                    // The number of affected rows is not checked. An id with no row therefore
                    // completes without error and still stores the value in the field.
                    bd.dadap.UpdateCommand.ExecuteNonQuery();
                    bd.desconectar();
                    _nombre = value;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
             }
        }

        /// <summary>
        /// Same read and write pattern as Nombre, on the giro column.
        /// </summary>
        public string Giro
        {
            get
            {
                try
                {
                    DataSet dts = new DataSet();
                    bd.dadap.SelectCommand = new SqlCommand("SELECT proveedor.giro FROM proveedor WHERE proveedor.id = @id", bd.Conn);
                    bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;

                    bd.dadap.Fill(dts, "Giro");
                    return dts.Tables["Giro"].Rows[0].ItemArray[0].ToString();
                }
                catch (Exception)
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    bd.conectar();
                    bd.dadap.UpdateCommand = new SqlCommand("UPDATE proveedor SET giro = @value WHERE id = @id", bd.Conn);
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@value", SqlDbType.VarChar)).Value = value;
                    bd.dadap.UpdateCommand.ExecuteNonQuery();
                    bd.desconectar();
                    _giro = value;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }

            }
        }

        /// <summary>
        /// Read-only. The getter joins proveedor.comuna to comuna.id and returns that commune's
        /// name, going through the shared DataBase.GetInstance() object rather than bd. A supplier
        /// whose comuna matches no commune row yields no result row, and the getter throws.
        /// </summary>
        public string Ciudad
        {
            get
            {
                try
                {
                    DataSet dts = new DataSet();
                    DataBase dt = DataBase.GetInstance();
                    dt.dadap.SelectCommand = new SqlCommand("SELECT comuna.nombre FROM comuna,proveedor WHERE comuna.id = proveedor.comuna AND proveedor.id = @id", dt.Conn);
                    dt.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;

                    dt.dadap.Fill(dts, "comuna");
                    return dts.Tables["comuna"].Rows[0].ItemArray[0].ToString();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Read-only, and any failure is rethrown as a new Exception with only the message. The
        /// value is returned as stored, so it keeps whatever formatting it had when inserted.
        /// </summary>
        public string Rut
        {
            get
            {
                try
                {
                    DataSet dts = new DataSet();
                    bd.dadap.SelectCommand = new SqlCommand("SELECT proveedor.rut FROM proveedor WHERE proveedor.id = @id", bd.Conn);
                    bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;

                    bd.dadap.Fill(dts, "Rut");
                    return dts.Tables["Rut"].Rows[0].ItemArray[0].ToString();
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// Backed by the vendedor column. GetListaProveedores shows the same column as Contacto,
        /// and CrearProovedor fills it from its vendedor argument.
        /// </summary>
        public string Contacto
        {
            get
            {
                try
                {
                    DataSet dts = new DataSet();
                    bd.dadap.SelectCommand = new SqlCommand("SELECT proveedor.vendedor FROM proveedor WHERE proveedor.id = @id", bd.Conn);
                    bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;

                    bd.dadap.Fill(dts, "Vendedor");
                    return dts.Tables["Vendedor"].Rows[0].ItemArray[0].ToString();
                }
                catch (Exception)
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    bd.conectar();
                    bd.dadap.UpdateCommand = new SqlCommand("UPDATE proveedor SET vendedor = @value WHERE id = @id", bd.Conn);
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@value", SqlDbType.VarChar)).Value = value;
                    bd.dadap.UpdateCommand.ExecuteNonQuery();
                    bd.desconectar();
                    _contacto = value;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same pattern as Nombre, on the telefono column.
        /// </summary>
        public string Telefono
        {
            get
            {
                try
                {
                    DataSet dts = new DataSet();
                    bd.dadap.SelectCommand = new SqlCommand("SELECT proveedor.telefono FROM proveedor WHERE proveedor.id = @id", bd.Conn);
                    bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.VarChar)).Value = _id;

                    bd.dadap.Fill(dts, "Telefono");
                    return dts.Tables["Telefono"].Rows[0].ItemArray[0].ToString();
                }
                catch (Exception)
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    bd.conectar();
                    bd.dadap.UpdateCommand = new SqlCommand("UPDATE proveedor SET telefono = @value WHERE id = @id", bd.Conn);
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id",SqlDbType.Int)).Value = _id;
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@value", SqlDbType.VarChar)).Value = value;
                    bd.dadap.UpdateCommand.ExecuteNonQuery();
                    bd.desconectar();
                    _telefono = value;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        public string Direccion1
        {
            get
            {
                try
                {
                    DataSet dts = new DataSet();
                    bd.dadap.SelectCommand = new SqlCommand("SELECT proveedor.direccion1 FROM proveedor WHERE proveedor.id = @id", bd.Conn);
                    bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;

                    bd.dadap.Fill(dts, "Direccion1");
                    return dts.Tables["Direccion1"].Rows[0].ItemArray[0].ToString();
                }
                catch (Exception)
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    bd.conectar();
                    bd.dadap.UpdateCommand = new SqlCommand("UPDATE proveedor SET direccion1 = @value WHERE id = @id", bd.Conn);
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@value", SqlDbType.VarChar)).Value = value;
                    bd.dadap.UpdateCommand.ExecuteNonQuery();
                    bd.desconectar();
                    _dir1 = value;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        public string Direccion2
        {
            get
            {
                try
                {
                    DataSet dts = new DataSet();
                    bd.dadap.SelectCommand = new SqlCommand("SELECT proveedor.direccion2 FROM proveedor WHERE proveedor.id = @id", bd.Conn);
                    bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;

                    bd.dadap.Fill(dts, "Direccion2");
                    return dts.Tables["Direccion2"].Rows[0].ItemArray[0].ToString();
                }
                catch (Exception)
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    bd.conectar();
                    bd.dadap.UpdateCommand = new SqlCommand("UPDATE proveedor SET direccion2 = @value WHERE id = @id", bd.Conn);
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@value", SqlDbType.VarChar)).Value = value;
                    bd.dadap.UpdateCommand.ExecuteNonQuery();
                    bd.desconectar();
                    _dir2 = value;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same pattern as Nombre, on the email column.
        /// </summary>
        public string Email
        {
            get
            {
                try
                {
                    DataSet dts = new DataSet();
                    bd.dadap.SelectCommand = new SqlCommand("SELECT proveedor.email FROM proveedor WHERE proveedor.id = @id", bd.Conn);
                    bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;

                    bd.dadap.Fill(dts, "email");
                    return dts.Tables["email"].Rows[0].ItemArray[0].ToString();
                }
                catch (Exception)
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    bd.conectar();
                    bd.dadap.UpdateCommand = new SqlCommand("UPDATE proveedor SET email = @value WHERE id = @id", bd.Conn);
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@value", SqlDbType.VarChar)).Value = value;
                    bd.dadap.UpdateCommand.ExecuteNonQuery();
                    bd.desconectar();
                    _email = value;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns 0 when no row matches or on any error. Dots are stripped from the tax ID, as in
        /// Existe.
        /// </summary>
        private int GetIdProveedor(string rut)
        {
            try
            {
                DataSet dts = new DataSet();
                bd.dadap.SelectCommand = new SqlCommand("SELECT proveedor.id FROM proveedor WHERE proveedor.rut = @rut", bd.Conn);
                // The tax ID is sent with its dots removed; for example, "1.234-5" is sent as
                // "1234-5".
                bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@rut", SqlDbType.Char)).Value = rut.Replace(".", "");

                bd.dadap.Fill(dts, "proveedor");
                // If several rows share the tax ID, the first returned row's id is used. With no
                // match, Rows[0] throws, and the catch below turns that into 0.
                return Convert.ToInt32(dts.Tables["proveedor"].Rows[0].ItemArray[0].ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        } 

       /// <summary>
       /// Instance method that uses neither the instance's id nor bd. It queries through its own
       /// DataBase and matches the same dot-stripped tax ID as GetIdProveedor.
       /// </summary>
       public bool Existe(String RUT)
        {
            try
            {
                DataBase dt = new DataBase();
                DataSet dts = new DataSet();

                dt.dadap.SelectCommand = new SqlCommand("SELECT COUNT(id) FROM proveedor WHERE rut = @rut", dt.Conn);
                dt.dadap.SelectCommand.Parameters.Add(new SqlParameter("@rut", SqlDbType.VarChar)).Value = RUT.Replace(".", "");
                dt.dadap.Fill(dts, "ExisteRut");

                // Only a count of exactly one counts as existing: a count of 0, or of 2 and more,
                // both return false.
                if (Convert.ToInt32(dts.Tables["ExisteRut"].Rows[0].ItemArray[0]) == 1)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                // Errors, including a null RUT failing at Replace, are shown to the user and
                // reported as false. Callers therefore cannot tell an error from a missing
                // supplier.
                Utilidades.mensaje(TipoMensaje.ERROR, "No se pudo obtener el dato.", 6);
                return false;
            }            
        }

        /// <summary>
        /// Predicts the next id as the largest existing id plus one; for example, a MAX(id) of 41
        /// gives 42.
        /// </summary>
        public static int ProximoId()
        {
            try
            {
                DataSet dts = new DataSet();
                
                DataBase dt = DataBase.GetInstance();
                dt.dadap.SelectCommand = new SqlCommand("SELECT MAX(id) AS 'Max' FROM PROVEEDOR", dt.Conn);
                dt.dadap.Fill(dts, "Max");

                // On an empty table MAX returns NULL, which ToString turns into "".
                // Convert.ToInt32("") then throws FormatException, which is rethrown below as a
                // plain Exception.
                return Convert.ToInt32(dts.Tables["Max"].Rows[0].ItemArray[0].ToString()) + 1;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// Builds one query for the supplier list. The column aliases become the DataTable's column
        /// names, and the rows land in the table named "proveedores".
        /// </summary>
        public static DataSet GetListaProveedores(Boolean VerSoloActivos, Boolean verEstado,string busqueda)
        {
            DataBase dt = new DataBase();
            DataSet dts = new DataSet();
            string consulta = "SELECT proveedor.id AS 'ID', proveedor.rut AS 'RUT',proveedor.nombre AS 'Nombre',proveedor.vendedor AS 'Contacto',proveedor.telefono AS 'Teléfono',proveedor.email AS 'Email'";

            // The Estado column is added only when asked for, but the join with estado is in the
            // query either way.
            if (verEstado)
                consulta += ",estado.descripcion AS 'Estado'";

            // The implicit join keeps only suppliers whose estado matches a row in estado. The
            // search term goes in as a parameter and SQL adds the % wildcards around it, so it
            // matches anywhere inside rut, nombre or vendedor.
            consulta += " FROM PROVEEDOR,estado WHERE estado.id = PROVEEDOR.estado AND (proveedor.rut LIKE '%' + @busqueda + '%' OR proveedor.nombre LIKE '%' + @busqueda + '%' OR proveedor.vendedor LIKE '%' + @busqueda + '%')";

            // When VerSoloActivos is true, only rows with estado = 1 are kept. When it is false,
            // no estado filter is added.
            if (VerSoloActivos)
                consulta += " AND proveedor.estado = 1";

            dt.dadap.SelectCommand = new SqlCommand(consulta, dt.Conn);
            // A null search becomes an empty string, giving LIKE '%%'. That matches any non-null
            // value, so every supplier with a non-null rut, nombre or vendedor is listed.
            dt.dadap.SelectCommand.Parameters.Add(new SqlParameter("@busqueda", SqlDbType.VarChar)).Value = busqueda ?? "";
            // Unlike most lookups here, this method has no try/catch, so database errors reach the
            // caller.
            dt.dadap.Fill(dts, "proveedores");
         
            return dts;
        }

        /// <summary>
        /// Returns the "comunas" table (id, nombre) for the commune picker.
        /// </summary>
        public static DataSet GetComunas()
        {
            DataBase dt = new DataBase();
            DataSet dts = new DataSet();
            // Rows are sorted by commune name. There is no error handling, so failures propagate
            // to the caller.
            dt.dadap.SelectCommand = new SqlCommand("SELECT comuna.id, comuna.nombre FROM comuna ORDER BY comuna.nombre", dt.Conn);
            dt.dadap.Fill(dts, "comunas");
            return dts;
        }

        /// <summary>
        /// Static counterpart of Existe for callers without an instance. It applies the same dot
        /// stripping and the same exactly-one rule, and shows the same message and returns false on
        /// error.
        /// </summary>
        public static Boolean ExisteProveedor(String RUT)
        {
            try
            {
                DataBase dt = new DataBase();
                DataSet dts = new DataSet();

                dt.dadap.SelectCommand = new SqlCommand("SELECT COUNT(id) FROM proveedor WHERE rut = @rut", dt.Conn);
                dt.dadap.SelectCommand.Parameters.Add(new SqlParameter("@rut", SqlDbType.VarChar)).Value = RUT.Replace(".", "");
                dt.dadap.Fill(dts, "ExisteRut");

                if (Convert.ToInt32(dts.Tables["ExisteRut"].Rows[0].ItemArray[0]) == 1)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "No se pudo obtener el dato.", 6);
                return false;
            }
        }
        /// <summary>
        /// Returns true once the insert has run. It returns false after showing a message when the
        /// connection cannot be opened or any step throws, and it never rethrows.
        /// </summary>
        public static bool CrearProovedor(String rut, String nombre, String giro, String vendedor, String telefono,
                                        String direccion1, String direccion2, String email, int ciudad, String nota)
        {
         
            try
            {
                DataBase dt = DataBase.GetInstance();
                // The insert is attempted only when conectar reports success; otherwise the else
                // branch reports the failed connection.
                if (dt.conectar())
                {
                    // VALUES lists no column names, so the twelve values must follow the proveedor
                    // table's column order exactly, with the last column taking its default. No id
                    // value is supplied.
                    dt.dadap.InsertCommand = new SqlCommand("INSERT INTO proveedor VALUES(@rut,@nombre,@giro,@contacto,@telefono,@dir1,@dir2,@email,@ciudad,@feccreado,@nota,DEFAULT)", dt.Conn);
                    // The tax ID is stored exactly as given, while Existe, ExisteProveedor and
                    // GetIdProveedor strip dots from the value they search for. A tax ID stored
                    // with dots therefore does not match those lookups.
                    dt.dadap.InsertCommand.Parameters.Add(new SqlParameter("@rut", SqlDbType.VarChar)).Value = rut;
                    dt.dadap.InsertCommand.Parameters.Add(new SqlParameter("@nombre", SqlDbType.VarChar)).Value = nombre;
                    dt.dadap.InsertCommand.Parameters.Add(new SqlParameter("@giro", SqlDbType.VarChar)).Value = giro;
                    dt.dadap.InsertCommand.Parameters.Add(new SqlParameter("@contacto", SqlDbType.VarChar)).Value = vendedor;
                    dt.dadap.InsertCommand.Parameters.Add(new SqlParameter("@telefono", SqlDbType.VarChar)).Value = telefono;
                    dt.dadap.InsertCommand.Parameters.Add(new SqlParameter("@dir1", SqlDbType.VarChar)).Value = direccion1;
                    dt.dadap.InsertCommand.Parameters.Add(new SqlParameter("@dir2", SqlDbType.VarChar)).Value = direccion2;
                    dt.dadap.InsertCommand.Parameters.Add(new SqlParameter("@email", SqlDbType.VarChar)).Value = email;
                    dt.dadap.InsertCommand.Parameters.Add(new SqlParameter("@ciudad", SqlDbType.Int)).Value = ciudad;
                    // The creation date is sent as text in the current culture's DateTime format,
                    // and the server does the conversion.
                    dt.dadap.InsertCommand.Parameters.Add(new SqlParameter("@feccreado", SqlDbType.VarChar)).Value = DateTime.Now.ToString();
                    dt.dadap.InsertCommand.Parameters.Add(new SqlParameter("@nota", SqlDbType.VarChar)).Value = nota;
                    dt.dadap.InsertCommand.ExecuteNonQuery();
                    dt.desconectar();
                    return true;
                }
                else
                {
                    Clases.Utiles.Utilidades.mensaje(TipoMensaje.ERROR, "No se pudo establecer una conexión a la base de datos.", 11);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Clases.Utiles.Utilidades.mensaje(TipoMensaje.ERROR, ex.Message, 9);
                return false;
            }
        }
    }
}

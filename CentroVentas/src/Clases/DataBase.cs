using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using CentroVentas.Properties;
using System.IO;

namespace CentroVentas.Clases
{
    /// <summary>
    /// Clase que representa la conexión con la base de datos (DataSet). 
    /// </summary>
    /// <remarks>
    /// <para>Clase Singleton.</para>
    /// </remarks>
    class DataBase
    {
        #region Variables
        /// <summary>
        /// Instancia de la clase
        /// </summary>
        private static DataBase db;
        /// <summary>
        /// Administrador de los Datos
        /// </summary>
        public SqlDataAdapter dadap;
        /// <summary>
        /// Conector con el DBMS
        /// </summary>
        public SqlConnection Conn;
        #endregion

        #region Constructores
        /// <summary>
        /// Devuelve la instancia de DataBase con la conexión abierta
        /// </summary>
        public static DataBase GetInstance()
        {
            // There is no locking here, so two threads arriving together could each build their
            // own instance.
            if (db == null)
            {
                db = new DataBase();
            }
            // The connection is opened on every call, not only on first creation, so callers
            // always get it open even after desconectar.
            db.conectar();
            return db;
        }
        /// <summary>
        /// Constructor de la clase BaseDatos
        /// </summary>
        public DataBase()
        {
            // The connection string is read once, when the instance is built. A later change to
            // the setting does not reach the existing instance.
            this.Conn = new SqlConnection(Settings.Default.strConexion);
            this.dadap = new SqlDataAdapter();
        }
        #endregion

        #region Metodos
        #region Conexion
        public int comprobarIntegridad()
        {
            // The check covers only this file name in the startup folder. It returns 0 without
            // trying to connect.
            if (!File.Exists(Application.StartupPath + "\\" + "CentroVentas.exe.config"))
                return 0;

            // 1 means connected and 2 means the open failed. conectar has already shown the error
            // in a message box by then.
            if (conectar())
                return 1;
            else
                return 2;
        }
        /// <summary>
        /// Metodo que permite establecer la conexión con el DBMS
        /// </summary>
        public bool conectar()
        {
            try
            {
                if (this.Conn.State != ConnectionState.Open)
                {
                    // Open is skipped when the state is anything other than Closed-to-Open, so a
                    // Connecting or Broken state still reaches Open and may throw into the catch.
                    this.Conn.Open();
                }
                return true;
            }
            catch (Exception ex)
            {
                // The error is shown to the user here, and callers only see false.
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Metodo que permite cerrar la conexión con el DBMS
        /// </summary>
        public bool desconectar()
        {
            try
            {
                if (this.Conn.State == ConnectionState.Open)
                {
                    this.Conn.Close();
                    return true;
                }
                // Closing an already closed connection also counts as success.
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
        private static bool existeParametro(String opcion)
        {
            try
            {
                DataBase db = DataBase.GetInstance();
                DataSet ds = new DataSet();

                // The option name is a value of key_option, so it goes as a parameter.
                db.dadap.SelectCommand = new SqlCommand("SELECT COUNT(*) AS 'Cantidad' FROM options WHERE key_option = @opcion", db.Conn);
                db.dadap.SelectCommand.Parameters.Add(
                    new SqlParameter("@opcion", SqlDbType.VarChar)).Value = opcion;
                db.dadap.Fill(ds, "c_options");
                // Returns true only when that count is not zero. GetOpcion reads a value only on
                // true, and SetOption updates on true and inserts otherwise.
                if (Convert.ToInt32(ds.Tables["c_options"].Rows[0].ItemArray[0]) != 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                Diagnostico.EventLogEntryType(System.Diagnostics.EventLogEntryType.Error, ex.Message + " // DataBase:existeParametro", 2);
                // Any failure gives false. GetOpcion then returns null and SetOption falls
                // through to the insert path.
                return false;
            }
        }
        /// <summary>
        /// Metodo que permite obtener las opciones guardadas en el DBMS del CentroVentas
        /// </summary>
        /// <param name="opcion">Cadena con el nombre de la opción a buscar</param>
        /// <returns>Valor de la opción que se ha buscado</returns>
        internal Object GetOpcion(String opcion)
        {
            try
            {
                if (existeParametro(opcion))
                {
                    DataBase db = DataBase.GetInstance();
                    DataSet ds = new DataSet();
                    db.dadap.SelectCommand = new SqlCommand(@"SELECT value_option FROM options WHERE key_option = @opcion", db.Conn);
                    db.dadap.SelectCommand.Parameters.Add(
                        new SqlParameter("@opcion", SqlDbType.VarChar)).Value = opcion;
                    db.dadap.Fill(ds, "Opcion");
                    // Rows[0] throws when no row has that key, and the catch then turns it into
                    // null.
                    return ds.Tables["Opcion"].Rows[0].ItemArray[0];
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                Diagnostico.EventLogEntryType(System.Diagnostics.EventLogEntryType.Error, ex.Message + " // DataBase:getOpcion", 1);
                return null;
            }
        }
        internal void SetOption(String key, String valor)
        {
            try
            {
                if (!existeParametro(key))
                {
                    DataBase db = DataBase.GetInstance();
                    db.dadap.InsertCommand = new SqlCommand(@"INSERT INTO options VALUES(@key,@valor)", db.Conn);
                    db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@valor", SqlDbType.VarChar)).Value = valor;
                    db.dadap.InsertCommand.Parameters.Add(new SqlParameter("@key", SqlDbType.VarChar)).Value = key;
                    // The parameters are bound by name, so adding @valor before @key does not
                    // matter. The VALUES list fills the table's columns in their declared order.
                    db.dadap.InsertCommand.ExecuteNonQuery();
                }
                else
                {
                    // Any update failure is logged inside ActualizarParametro and never reaches
                    // this catch.
                    this.ActualizarParametro(key, valor);
                }
            }
            catch (Exception ex)
            {
                Diagnostico.EventLogEntryType(System.Diagnostics.EventLogEntryType.Error, ex.Message + " // DataBase:SetOption", 3);
            }
        }

        private void ActualizarParametro(String key, String valor)
        {
            try
            {
                DataBase db = DataBase.GetInstance();
                db.dadap.UpdateCommand = new SqlCommand(@"UPDATE options SET value_option = @valor WHERE key_option = @key", db.Conn);
                db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@valor", SqlDbType.VarChar)).Value = valor;
                db.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@key", SqlDbType.VarChar)).Value = key;
                db.dadap.UpdateCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Diagnostico.EventLogEntryType(System.Diagnostics.EventLogEntryType.Error, ex.Message + " // DataBase:SetOption", 3);
            }
        }
        public static List<String> GetDataBases()
        {
            try
            {
                DataSet ds = new DataSet();
                DataBase db = DataBase.GetInstance();
                db.dadap.SelectCommand = new SqlCommand(@"
                    SELECT * 
                    FROM master.dbo.sysdatabases", db.Conn);
                db.dadap.Fill(ds, "BaseDatos");
                List<String> lstDB = new List<string>();
                foreach (DataRow dr in ds.Tables["BaseDatos"].Rows)
                {
                    // Only the name column is kept. sysdatabases lists every database on the
                    // server, system ones included.
                    lstDB.Add(dr["name"].ToString());
                }
                return lstDB;
            }
            catch (Exception ex)
            {
                Diagnostico.EventLogEntryType(System.Diagnostics.EventLogEntryType.Error, ex.Message + " // DataBase:GetDataBases", 3);
                // The error is logged, then rethrown with only the message, so the stack trace and
                // type are lost to callers.
                throw new Exception(ex.Message);
            }
        }
        #endregion
    }
}

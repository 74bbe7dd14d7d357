/*
 * Wraps one row of the usuario table, chosen by _id. Each property getter runs a fresh SELECT for
 * its column on that id through the instance's own DataBase adapter. Each setter runs an UPDATE
 * between conectar and desconectar, then copies the value into a private field. A row must be
 * chosen first, with the rut or id constructor or the Id setter, because every property filters on
 * _id. The static methods use DataBase.GetInstance() or a new DataBase to create, modify,
 * deactivate, check and list users, and to fill WinForms autocomplete and combo sources.
 */
using System;
using CentroVentas.Clases.Utiles;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

namespace CentroVentas.Clases
{
    class Usuarios
    {
        /// <summary>
        /// Per-object connection wrapper; its adapter dadap is reused by every property, with each
        /// call replacing the previous SelectCommand or UpdateCommand.
        /// </summary>
        DataBase bd = new DataBase();

        /// <summary>
        /// Row key used by every property query; it stays 0 until a constructor or the Id setter
        /// assigns it.
        /// </summary>
        private int _id;

        public int Id
        {
            get { return _id; }
            // Accepts the id only when exactly one usuario row has it; a missing id, or a failed
            // check, throws instead of changing the current row.
            set
            {
                if (existeUsuario(value))
                {
                    _id = value;
                }
                else
                {
                    throw new Exception("Usuario no existe");
                }

            }
        }

        private int _tipousuario;

        public int TipoUsuario
        {
            get
            {
                try
                {
                    DataSet data = new DataSet();
                    bd.dadap.SelectCommand = new SqlCommand("SELECT tipousuario FROM usuario WHERE usuario.id = @id", bd.Conn);
                    bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    // Fill opens and closes the connection itself, so the getters need no conectar
                    // call. If no row matches _id, Rows[0] throws and the exception reaches the
                    // caller.
                    bd.dadap.Fill(data, "TipoUsuario");
                    return Convert.ToInt32(data.Tables["TipoUsuario"].Rows[0].ItemArray[0].ToString());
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
                    // ExecuteNonQuery, unlike Fill, needs an already open connection, so the
                    // setter opens it first. desconectar runs on both the success and the catch
                    // path, so the connection is closed even when the UPDATE fails.
                    bd.conectar();
                    bd.dadap.UpdateCommand = new SqlCommand("UPDATE usuario SET tipousuario = @tipousu WHERE id = @id", bd.Conn);
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@tipousu", SqlDbType.Int)).Value = value;
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    bd.dadap.UpdateCommand.ExecuteNonQuery();
                    bd.desconectar();
                    _tipousuario = value;
                }
                catch (Exception)
                {
                    bd.desconectar();
                    throw;
                }
            }
        }

        private bool _activo;

        /// <summary>
        /// Despite its name, this property reads and writes the rut column, while NombreUsuario
        /// works on nombreReal.
        /// </summary>
        public string Nombre
        {
            get
            {
                try
                {
                    DataSet data = new DataSet();
                    bd.dadap.SelectCommand = new SqlCommand("SELECT rut FROM usuario WHERE usuario.id = @id", bd.Conn);
                    bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    bd.dadap.Fill(data, "Rut");
                    return data.Tables["Rut"].Rows[0].ItemArray[0].ToString();
                }
                catch (Exception)
                {

                    throw;
                }
            }
            set
            {
                // The new value is refused when a row already has it as rut. Because
                // existeUsuario(string) returns true when its query fails, a failed check also
                // refuses the change.
                if (!existeUsuario(value))
                {
                    try
                    {
                        bd.conectar();
                        bd.dadap.UpdateCommand = new SqlCommand("UPDATE usuario SET rut = @rut WHERE id = @id", bd.Conn);
                        bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@rut", SqlDbType.VarChar)).Value = value;
                        bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                        bd.dadap.UpdateCommand.ExecuteNonQuery();
                        bd.desconectar();
                        _rut = value;
                    }
                    catch (Exception)
                    {
                        bd.desconectar();
                        throw;
                    }
                }
                else
                {
                    throw new Exception("Nombre de usuario ya existe en la BD.");
                }
            }
        }

        private string _rut;

        /// <summary>
        /// Reads and writes the nombreReal column of the current row.
        /// </summary>
        public string NombreUsuario
        {
            get
            {
                try
                {
                    DataSet data = new DataSet();
                    bd.dadap.SelectCommand = new SqlCommand("SELECT nombreReal FROM usuario WHERE usuario.id = @id", bd.Conn);
                    bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    bd.dadap.Fill(data, "Nombre");
                    return data.Tables["Nombre"].Rows[0].ItemArray[0].ToString();
                }
                catch (Exception)
                {

                    throw;
                }
            }
            set
            {
                // The duplicate check compares the new real name against the rut column, so a name
                // equal to any existing rut is rejected with the same message as the Nombre
                // setter.
                if (!existeUsuario(value))
                {
                    try
                    {
                        bd.conectar();
                        bd.dadap.UpdateCommand = new SqlCommand("UPDATE usuario SET nombreReal = @nombre WHERE id = @id", bd.Conn);
                        bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@nombre", SqlDbType.VarChar)).Value = value;
                        bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                        bd.dadap.UpdateCommand.ExecuteNonQuery();
                        bd.desconectar();
                        _nombre = value;
                    }
                    catch (Exception)
                    {
                        bd.desconectar();
                        throw;
                    }
                }
                else
                {
                    throw new Exception("Nombre de usuario ya existe en la BD.");
                }
            }
        }

        private string _nombre;

        /// <summary>
        /// The getter returns the stored column, which is the output of
        /// Seguridad.generarClaveSHA512 and not the text that was assigned.
        /// </summary>
        public string Password
        {
            get
            {
                try
                {
                    DataSet data = new DataSet();
                    bd.dadap.SelectCommand = new SqlCommand("SELECT pswd FROM usuario WHERE usuario.id = @id", bd.Conn);
                    bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    bd.dadap.Fill(data, "Password");
                    return data.Tables["Password"].Rows[0].ItemArray[0].ToString();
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
                    bd.dadap.UpdateCommand = new SqlCommand("UPDATE usuario SET pswd = @Password WHERE id = @id", bd.Conn);
                    // The value is passed through Seguridad.generarClaveSHA512 before it is
                    // stored, as CrearUsuario also does for new users.
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@Password", SqlDbType.VarChar)).Value = Seguridad.generarClaveSHA512(value);
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    bd.dadap.UpdateCommand.ExecuteNonQuery();
                    bd.desconectar();
                    _password = value;
                }
                catch (Exception)
                {
                    bd.desconectar();
                    throw;
                }
            }
        }

        private string _password;

        public string Email
        {
            get
            {
                try
                {
                    DataSet data = new DataSet();
                    bd.dadap.SelectCommand = new SqlCommand("SELECT email FROM usuario WHERE usuario.id = @id", bd.Conn);
                    bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    bd.dadap.Fill(data, "Email");
                    return data.Tables["Email"].Rows[0].ItemArray[0].ToString();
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
                    bd.dadap.UpdateCommand = new SqlCommand("UPDATE usuario SET email = @email WHERE id = @id", bd.Conn);
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@email", SqlDbType.VarChar)).Value = value;
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    bd.dadap.UpdateCommand.ExecuteNonQuery();
                    bd.desconectar();
                    _email = value;
                }
                catch (Exception)
                {
                    bd.desconectar();
                    throw;
                }
            }
        }

        private string _email;

        /// <summary>
        /// True only when the activo column is 1. The value 2, any other number, a missing row or
        /// any query error all give false, because the catch returns false instead of rethrowing.
        /// </summary>
        public bool Activo
        {
            get
            {
                try
                {
                    DataSet data = new DataSet();
                    bd.dadap.SelectCommand = new SqlCommand("SELECT activo FROM usuario WHERE usuario.id = @id", bd.Conn);
                    bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    bd.dadap.Fill(data, "Activo");
                    if (Convert.ToInt32(data.Tables["Activo"].Rows[0].ItemArray[0].ToString()) == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
            set
            {
                // The column is an int, so the bool is stored as 1 or 2, the estado ids of ACTIVO
                // and INACTIVO, as DesactivarUsuario writes it.
                int intvalue = 0;
                try
                {
                    bd.conectar();
                    bd.dadap.UpdateCommand = new SqlCommand("UPDATE usuario SET activo = @tipousu WHERE id = @id", bd.Conn);
                    if (value)
                    {
                        intvalue = 1;
                    }
                    else
                    {
                        intvalue = 2;
                    }
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@tipousu", SqlDbType.Int)).Value = intvalue;
                    bd.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = _id;
                    bd.dadap.UpdateCommand.ExecuteNonQuery();
                    bd.desconectar();
                    _activo = value;
                }
                catch (Exception)
                {
                    bd.desconectar();
                    throw;
                }
            }
        }

        public Usuarios() { }

        /// <summary>
        /// Looks up the id for a rut. Any exception, including "Usuario no existe", is rethrown as
        /// a plain Exception that carries only the message.
        /// </summary>
        public Usuarios(string nombre)
        {
            try
            {
                // existeUsuario(string) returns true when its query fails, so that case reaches
                // GetIdUsuario, which then returns 0.
                if (!existeUsuario(nombre))
                {
                    throw new Exception("Usuario no existe");
                }
                else
                {
                    _id = GetIdUsuario(nombre);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Unlike the Id setter, this constructor does not check that the row exists; a wrong id
        /// only shows up when a property getter finds no row.
        /// </summary>
        public Usuarios(int id)
        {
            _id = id;
        }

        /// <summary>
        /// Loads the rut of every user whose activo is 1 into the text box's autocomplete list. In
        /// Append mode, the rest of a matching rut is filled in as the user types.
        /// </summary>
        public static void GetUsuariosTextBox(TextBox textBox)
        {
            try
            {
                DataBase bd = DataBase.GetInstance();
                DataSet data = new DataSet();
                string consulta = "SELECT rut FROM usuario WHERE activo = 1";
                bd.dadap.SelectCommand = new SqlCommand(consulta, bd.Conn);
                bd.dadap.Fill(data, "usuarios");
                textBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
                textBox.AutoCompleteMode = AutoCompleteMode.Append;
                AutoCompleteStringCollection collection = new AutoCompleteStringCollection();
                foreach (DataRow row in data.Tables["usuarios"].Rows)
                {
                    collection.Add((string)row[0]);
                }
                textBox.AutoCompleteCustomSource = collection;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Inserts the user with positional VALUES, so the parameter order must follow the column
        /// order of the usuario table. The last value, 1, marks the new user as active. The
        /// password is hashed before it is stored. The method then reloads the new row by rut to
        /// get its id and returns whatever Permisos.CrearFunciones returns for that id. Any
        /// exception is shown through Utilidades.mensaje and turned into false.
        /// </summary>
        public static bool CrearUsuario(string rut, string nombre, string password, string email, int tipousuario)
        {
            try
            {
                DataBase bd = DataBase.GetInstance();
                bd.dadap.InsertCommand = new SqlCommand("INSERT INTO usuario VALUES(@rut,@nombre,@password,@tipousuario,@correo,1)", bd.Conn);
                bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@rut", SqlDbType.VarChar)).Value = rut;
                bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@nombre", SqlDbType.VarChar)).Value = nombre;
                bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@password", SqlDbType.VarChar)).Value = Seguridad.generarClaveSHA512(password);
                bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@tipousuario", SqlDbType.Int)).Value = tipousuario;
                bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@correo", SqlDbType.VarChar)).Value = email;
                bd.dadap.InsertCommand.ExecuteNonQuery();
                // The identity is read back by rut, so this lookup finds the new row only while
                // the rut is unique, as the rut constructor requires.
                Usuarios usuario = new Usuarios(rut);
                if (Permisos.CrearFunciones(usuario.Id))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, ex.Message, 2);
                return false;
            }
        }

        /// <summary>
        /// Changes only the user type of the row with this rut. It returns false, after showing an
        /// error message, when conectar reports that no connection could be opened or when the
        /// UPDATE throws.
        /// </summary>
        public static bool ModificarUsuario(string rut, int tipousuario)
        {
            try
            {
                DataBase bd = DataBase.GetInstance();
                if (bd.conectar())
                {
                    string consulta = "UPDATE usuario SET usuario.tipousuario = @tipousuario WHERE usuario.rut = @rut";
                    // Only the command slot is named InsertCommand; the UPDATE is run directly
                    // with ExecuteNonQuery and not through the adapter's Update.
                    bd.dadap.InsertCommand = new SqlCommand(consulta, bd.Conn);
                    bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@tipousuario", SqlDbType.Int)).Value = tipousuario;
                    bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@rut", SqlDbType.VarChar)).Value = rut;
                    bd.dadap.InsertCommand.ExecuteNonQuery();
                    bd.desconectar();
                    return true;
                }
                else
                {
                    Utilidades.mensaje(TipoMensaje.ERROR, "No se pudo conectar a la BD.", 3);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, ex.Message, 2);
                return false;
            }
        }

        /// <summary>
        /// Sets activo to 2, the same value the Activo setter writes for false. The number of
        /// affected rows is ignored, so an unknown rut still returns true.
        /// </summary>
        public static bool DesactivarUsuario(string rut)
        {
            DataBase bd = DataBase.GetInstance();
            try
            {
                string consulta = "UPDATE usuario SET usuario.activo = " + 2 + " WHERE usuario.rut = @rut";
                bd.dadap.InsertCommand = new SqlCommand(consulta, bd.Conn);
                bd.dadap.InsertCommand.Parameters.Add(new SqlParameter("@rut", SqlDbType.VarChar)).Value = rut;
                bd.dadap.InsertCommand.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, ex.Message, 100);
                return false;
            }
        }

        /// <summary>
        /// True only when exactly one row has this rut. On a query error it shows a message and
        /// returns false, the opposite of the private existeUsuario(string), which returns true on
        /// error.
        /// </summary>
        public static bool ExisteUsuario(string Rut)
        {
            try
            {
                DataBase bd = new DataBase();
                DataSet ds = new DataSet();
                bd.dadap.SelectCommand = new SqlCommand("SELECT COUNT (id) FROM usuario WHERE rut = @rut", bd.Conn);
                bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@rut", SqlDbType.VarChar)).Value = Rut;
                bd.dadap.Fill(ds, "ExisteRut");
                if (Convert.ToInt32(ds.Tables["ExisteRut"].Rows[0].ItemArray[0]) == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "No se pudo obtener el dato.", 6);
                return false;
            }
        }

        /// <summary>
        /// Returns every user, active or not, as id and rut pairs in the "usuarios" table, for
        /// binding a combo box to its id and rut columns.
        /// </summary>
        public static DataSet GetUsuariosComboBox()
        {
            try
            {
                DataBase bd = DataBase.GetInstance();
                DataSet data = new DataSet();
                string consulta = "SELECT id,rut FROM usuario";
                bd.dadap.SelectCommand = new SqlCommand(consulta, bd.Conn);
                bd.dadap.Fill(data, "usuarios");
                return data;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static DataSet GetTipoUsuarioComboBox()
        {
            try
            {
                DataBase bd = DataBase.GetInstance();
                DataSet data = new DataSet();
                // Rows whose descripcion is ADMINISTRADOR are left out, so that type is never
                // offered by this list.
                string consulta = "SELECT id,descripcion FROM tipousuario WHERE descripcion != 'ADMINISTRADOR'";
                bd.dadap.SelectCommand = new SqlCommand(consulta, bd.Conn);
                bd.dadap.Fill(data, "TipoUsuarios");
                return data;
            }
            catch (Exception)
            {
                // The error is shown first, then replaced by a new exception with a fixed message,
                // so the caller never sees the original cause.
                Utilidades.mensaje(TipoMensaje.ERROR, "ex", 200);
                throw new Exception("No se pudo rescatar el tipo de usuario.");
            }
        }

        public static DataSet GetListarUsuarios(bool VerSoloActivos)
        {
            DataBase bd = new DataBase();
            DataSet data = new DataSet();
            // Joins by listing the tables in FROM and matching them in WHERE, so a user whose
            // tipousuario or activo value has no matching row in tipousuario or estado is not
            // listed. The string ends with a space so that the optional AND clause can be appended
            // directly.
            string consulta = "SELECT usuario.id AS 'ID', usuario.rut AS 'RUT',usuario.nombreReal AS 'NOMBRE', tipousuario.descripcion AS 'TIPO USUARIO',usuario.email AS 'EMAIL', estado.descripcion AS 'ESTADO' FROM estado,usuario,tipousuario WHERE usuario.tipousuario = tipousuario.id AND usuario.activo = estado.id ";
            try
            {
                // The activo = 1 filter is added only when active users are requested.
                if (VerSoloActivos)
                {
                    consulta += "AND usuario.activo = 1 ";
                }
                bd.dadap.SelectCommand = new SqlCommand(consulta, bd.Conn);
                bd.dadap.Fill(data, "usuarios");
                return data;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                throw;
            }
        }

        public static string GetTipoUsuario(int id)
        {
            try
            {

                DataBase bd = DataBase.GetInstance();
                DataSet data = new DataSet();
                // The id is an int, so joining it into the SQL text can only add digits or a minus
                // sign. An unknown id leaves the table empty, and Rows[0] throws.
                string consulta = "SELECT tipousuario.descripcion FROM tipousuario WHERE id = " + id;
                bd.dadap.SelectCommand = new SqlCommand(consulta, bd.Conn);
                bd.dadap.Fill(data, "usuarios");
                return data.Tables["usuarios"].Rows[0].ItemArray[0].ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// True only for a COUNT of exactly 1; zero, more than one, or a failed query all give
        /// false.
        /// </summary>
        private bool existeUsuario(int id)
        {
            try
            {
                DataSet data = new DataSet();
                bd.dadap.SelectCommand = new SqlCommand("SELECT COUNT(id) FROM usuario WHERE usuario.id = @id", bd.Conn);
                bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = id;
                bd.dadap.Fill(data, "existeusuario");
                if (Convert.ToInt32(data.Tables["existeusuario"].Rows[0].ItemArray[0]) == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true when the query fails, so callers that reject existing ruts also reject the
        /// value when the check cannot run.
        /// </summary>
        private bool existeUsuario(string rut)
        {
            try
            {
                DataSet data = new DataSet();
                bd.dadap.SelectCommand = new SqlCommand("SELECT COUNT(rut) FROM usuario WHERE rut = @rut", bd.Conn);
                bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@rut", SqlDbType.VarChar)).Value = rut;
                bd.dadap.Fill(data, "existeusuario");
                if (Convert.ToInt32(data.Tables["existeusuario"].Rows[0].ItemArray[0]) == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the id of the first row with this rut, or 0 when no row matches or the query
        /// fails, because the catch covers both cases.
        /// </summary>
        private int GetIdUsuario(string rut)
        {
            try
            {
                DataSet data = new DataSet();
                bd.dadap.SelectCommand = new SqlCommand("SELECT usuario.id FROM usuario WHERE usuario.rut = @rut", bd.Conn);
                bd.dadap.SelectCommand.Parameters.Add(new SqlParameter("@rut", SqlDbType.VarChar)).Value = rut;
                bd.dadap.Fill(data, "usuario");
                return Convert.ToInt32(data.Tables["usuario"].Rows[0].ItemArray[0].ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}

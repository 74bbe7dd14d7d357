/*
 * Reads and writes per-user permission values kept in the SQL tables funcion and permisos, and
 * builds a fixed permissions tree in a TreeView. Every query runs through the dadap adapter of the
 * DataBase instance from GetInstance, and each method overwrites that adapter's Select, Update or
 * Insert command before using it. Because getPermiso and GetDescripcionFuncion call GetIdFuncion,
 * the inner lookup has to finish before they set their own command. CrearFunciones seeds a row
 * with value zero for each function id for a user, and SetValorPermiso later changes one of those
 * values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CentroVentas.Clases.Utiles;

namespace CentroVentas.Clases
{
    class Permisos
    {
        /// <summary>
        /// Looks up the function id by name, then reads the permisos row for that function and
        /// user. No row yields false. Otherwise the stored valor is converted, so 0 gives false and
        /// any nonzero int, such as 1, gives true. An unknown name reaches the query as id 0.
        /// </summary>
        public static bool getPermiso(int idUsuario, string funcion)
        {
            try
            {
                // obtenemos el id de la función
                int idFuncion = GetIdFuncion(funcion);
                DataBase db = DataBase.GetInstance();
                var perm = new DataSet();
                db.dadap.SelectCommand = new System.Data.SqlClient.SqlCommand("SELECT valor FROM permisos WHERE funcion = @funcion AND usuario = @usuario", db.Conn);
                db.dadap.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@funcion", SqlDbType.Int)).Value = idFuncion;
                db.dadap.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@usuario", SqlDbType.Int)).Value = idUsuario;
                db.dadap.Fill(perm, "Permiso");

                if (perm.Tables["Permiso"].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    return Convert.ToBoolean(perm.Tables["Permiso"].Rows[0].ItemArray[0]);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Devuelve el id de una funcion en el árbol de funciones
        /// </summary>
        /// <param name="nombre">Nombre de la función</param>
        /// <returns>Id de la función</returns>
        public static int GetIdFuncion(string nombre)
        {
            try
            {
                DataBase db = DataBase.GetInstance();
                var idFun = new DataSet();
                db.dadap.SelectCommand = new System.Data.SqlClient.SqlCommand("SELECT id FROM funcion WHERE descripcion = @funcion", db.Conn);
                db.dadap.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@funcion", SqlDbType.VarChar)).Value = nombre;
                db.dadap.Fill(idFun, "idFuncion");

                // Only the first row is used if several functions share a description. No match
                // returns 0, which callers pass on as an id rather than treat as an error.
                if (idFun.Tables["idFuncion"].Rows.Count > 0)
                {
                    return Convert.ToInt32(idFun.Tables["idFuncion"].Rows[0].ItemArray[0]);
                }

                return 0;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Matches descriptions that contain the given text anywhere by wrapping it in % wildcards,
        /// so "compras" becomes "%compras%". An empty string gives "%%", which lists every
        /// function.
        /// </summary>
        public static List<string> GetListaFunciones(string nombre)
        {
            DataBase db = DataBase.GetInstance();
            DataSet ds = new DataSet();
            List<string> listaFunciones = new List<string>();
            db.dadap.SelectCommand = new System.Data.SqlClient.SqlCommand("SELECT funcion.descripcion FROM funcion WHERE descripcion LIKE @nombre", db.Conn);
            db.dadap.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@nombre", SqlDbType.VarChar)).Value = "%" + nombre + "%";
            db.dadap.Fill(ds, "Funcion");

            foreach (DataRow row in ds.Tables["Funcion"].Rows)
            {
                listaFunciones.Add(row[0].ToString());
            }

            return listaFunciones;
        }
        
        /// <summary>
        /// Adds five top-level nodes to the given TreeView (Usuarios, Permisos, Proveedores,
        /// Compras and Ventas), with two, one, one, three and two children respectively. It only
        /// appends, so calling it twice on the same tree adds every node again.
        /// </summary>
        public static void CrearEstructura(TreeView Arbol)
        {
            // Creacion de las estructuras
            TreeNode Usuarios = new TreeNode("Usuarios");
            TreeNode UsuariosAgregar = new TreeNode("Agregar usuarios");
            TreeNode UsuariosModificar = new TreeNode("Modificar usuarios");
            TreeNode Permisos = new TreeNode("Permisos");
            TreeNode PermisosModificar = new TreeNode("Asignar permisos usuarios");

            TreeNode Proveedores = new TreeNode("Proveedores");
            TreeNode ProveedoresAgregar = new TreeNode("Agregar proveedores");

            TreeNode Compras = new TreeNode("Compras");
            TreeNode ComprasCrear = new TreeNode("Crear compras");
            TreeNode ComprasAprobar = new TreeNode("Confirmar compras");
            TreeNode ComprasCrearProductos = new TreeNode("Crear productos");

            TreeNode Ventas = new TreeNode("Ventas");
            TreeNode VentasCrear = new TreeNode("Crear ventas");
            TreeNode VentasDescuentos = new TreeNode("Otorgar descuentos");

            // Se establecen los nombres para mejorar la busqueda
            Usuarios.Name = "FrmUsuarios";
            UsuariosAgregar.Name = "FunUsuariosAgregar";
            UsuariosModificar.Name = "FunUsuariosModificar";
            Permisos.Name = "FrmPermisos";
            PermisosModificar.Name = "FunPermisosModificar";
            Proveedores.Name = "FrmProveedores";
            ProveedoresAgregar.Name = "FunProveedoresAgregar";
            Compras.Name = "FrmCompras";
            ComprasCrear.Name = "FunComprasCrear";
            ComprasAprobar.Name = "FunComprasConfirmar";
            ComprasCrearProductos.Name = "FunComprasCrearProductos";
            Ventas.Name = "FrmVentas";
            VentasCrear.Name = "FunVentasCrear";
            VentasDescuentos.Name = "FunVentasDescuentos";

            // Incorporacion de las estructuras al arbol de permisos
            Arbol.Nodes.Add(Usuarios);
            Arbol.Nodes.Add(Permisos);
            Arbol.Nodes.Add(Proveedores);
            Arbol.Nodes.Add(Compras);
            Arbol.Nodes.Add(Ventas);

            Usuarios.Nodes.Add(UsuariosAgregar);
            Usuarios.Nodes.Add(UsuariosModificar);

            Permisos.Nodes.Add(PermisosModificar);

            Proveedores.Nodes.Add(ProveedoresAgregar);

            Compras.Nodes.Add(ComprasCrear);
            Compras.Nodes.Add(ComprasAprobar);
            Compras.Nodes.Add(ComprasCrearProductos);

            Ventas.Nodes.Add(VentasCrear);
            Ventas.Nodes.Add(VentasDescuentos);

        }

        /// <summary>
        /// Resolves the name to an id, then reads the descrip column for that id. If nothing
        /// matches, Rows[0] throws, and the catch rethrows it as a plain Exception that keeps only
        /// the message.
        /// </summary>
        public static string GetDescripcionFuncion(string funcion)
        {
            try
            {
                DataBase db = DataBase.GetInstance();
                var perm = new DataSet();
                int Id = GetIdFuncion(funcion);

                db.dadap.SelectCommand = new System.Data.SqlClient.SqlCommand("SELECT descrip FROM funcion WHERE id = @id", db.Conn);
                db.dadap.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@id", SqlDbType.Int)).Value = Id;
                db.dadap.Fill(perm, "Permiso");

                return perm.Tables["Permiso"].Rows[0].ItemArray[0].ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Updates valor on a permisos row that already exists and inserts nothing, so
        /// CrearFunciones must have created the row first. It opens the connection itself because
        /// ExecuteNonQuery, unlike Fill, does not open a closed connection. It returns true
        /// whenever the statement runs, even if no row matched, and on error it shows a message box
        /// and returns false.
        /// </summary>
        public static bool SetValorPermiso(int usuario, int funcion, int valor)
        {
            try
            {
                DataBase db = DataBase.GetInstance();
                db.conectar();
                db.dadap.UpdateCommand = new System.Data.SqlClient.SqlCommand("UPDATE permisos SET valor = @valor WHERE usuario = @usuario AND funcion = @funcion", db.Conn);
                db.dadap.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@funcion", SqlDbType.Int)).Value = funcion;
                db.dadap.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@usuario", SqlDbType.Int)).Value = usuario;
                db.dadap.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@valor", SqlDbType.Int)).Value = valor;
                db.dadap.UpdateCommand.ExecuteNonQuery();
                db.desconectar();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Obtiene la cantidad de funciones que se manejan en la aplicación.
        /// </summary>
        /// <returns>DataSet de la tabla funciones</returns>
        public static DataSet GetCantidadFunciones()
        {
            try
            {
                DataSet ds = new DataSet();
                DataBase db = DataBase.GetInstance();

                // Returns the id rows themselves rather than a number, and callers count them
                // through Tables["Funciones"].Rows.
                db.dadap.SelectCommand = new System.Data.SqlClient.SqlCommand("SELECT id FROM funcion", db.Conn);
                db.dadap.Fill(ds, "Funciones");

                return ds;
            }
            catch (Exception ex)
            {
                // The DataSet returned on failure has no tables, so a caller looking up Funciones
                // gets null.
                Utilidades.mensaje(TipoMensaje.ERROR, ex.Message, 121);
                return new DataSet();
            }
        }

        /// <summary>
        /// Función encargada de colocar el valor de los permisos de un determinado usuario, de manera que se inicialicen con cero.
        /// </summary>
        /// <param name="IdUsuario">Campo necesario para colocar los valores en los permisos del usuario</param>
        public static bool CrearFunciones(int IdUsuario)
        {
            try
            {
                DataSet ds = GetCantidadFunciones();
                DataBase db = DataBase.GetInstance();

                // Inserts one row per function id with valor 0, and each insert runs on its own. A
                // failure partway keeps the rows already added and returns false. If
                // GetCantidadFunciones failed, the Funciones lookup here is null, and the
                // resulting exception lands in the catch below.
                foreach (DataRow row in ds.Tables["Funciones"].Rows)
                {
                    // A new command for each row keeps @funcion and @usuario from being added
                    // twice to the same parameter collection. VALUES is positional, so the table's
                    // columns must be in the order funcion, usuario, valor.
                    db.dadap.InsertCommand = new System.Data.SqlClient.SqlCommand("INSERT INTO permisos VALUES(@funcion,@usuario,0)", db.Conn);
                    db.dadap.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@funcion", SqlDbType.Int)).Value = Convert.ToInt32(row["id"]);
                    db.dadap.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@usuario", SqlDbType.Int)).Value = IdUsuario;
                    db.dadap.InsertCommand.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, ex.Message, 121);
                return false;
            }
        }
    }
}

namespace CentroVentas.Clases.Funciones.Core
{
	using System;
	using System.Data.SqlClient;
	using System.Data;

	using CentroVentas.Clases.Utiles;

	/// <summary>
	/// Maneja las Operacion Relacionadas con el Precio. Compra de Productos
	/// </summary>
	class Precio
	{
		#region Propiedades
		/// <summary>
		/// Every property reads or writes the database row with this id on each access; nothing is
		/// cached, so two reads can return different values.
		/// </summary>
		int _Id;
		/// <summary>
		/// El Costo de la Compra
		/// </summary>
		public double Costo
		{
			get
			{
				try
				{
					//Debe coincidir con el _Id actual.
					DataSet data_ = new DataSet();
					DataBase db_ = DataBase.GetInstance();

					db_.dadap.SelectCommand = new SqlCommand(@"SELECT costo FROM precio WHERE id = @id", db_.Conn);

					//Adicionar parametros

					db_.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = _Id;

					db_.dadap.Fill(data_, "costo");

					// A missing row or a NULL cost makes this throw, and the exception is passed
					// on to the caller unchanged.
					return Convert.ToDouble(data_.Tables["costo"].Rows[0].ItemArray[0]);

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
					DataBase db_ = DataBase.GetInstance();

					db_.dadap.UpdateCommand = new SqlCommand(@"UPDATE precio SET costo = @value WHERE id = @id", db_.Conn);

					//Adicionar parametros

					db_.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@value", System.Data.SqlDbType.Money)).Value = value;
					db_.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = _Id;

					// This runs directly against the shared connection from
					// DataBase.GetInstance(), so that connection must already be open.
					db_.dadap.UpdateCommand.ExecuteNonQuery();
				}
				catch (Exception)
				{
					// Errors in the setter are shown to the user and swallowed, so the caller
					// cannot tell whether the update took effect.
					Utilidades.mensaje(TipoMensaje.OK, "No se pudo actualizar el dato.", 102);
				}
			}
		}

		/// <summary>
		/// Cantidad de Producto Inicial
		/// </summary>
		public double Cantidad
		{
			get
			{
				try
				{
					//Debe coincidir con el _Id actual.
					DataSet data_ = new DataSet();
					DataBase db_ = DataBase.GetInstance();

					db_.dadap.SelectCommand = new SqlCommand(@"SELECT cantidad FROM precio WHERE id = @id", db_.Conn);

					//Adicionar parametros

					db_.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = _Id;

					db_.dadap.Fill(data_, "cantidad");

					return Convert.ToDouble(data_.Tables["cantidad"].Rows[0].ItemArray[0]);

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
					DataBase db_ = DataBase.GetInstance();

					db_.dadap.UpdateCommand = new SqlCommand(@"UPDATE precio SET cantidad = @value WHERE id = @id", db_.Conn);

					//Adicionar parametros

					db_.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@value", System.Data.SqlDbType.Int)).Value = value;
					db_.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = _Id;

					db_.dadap.UpdateCommand.ExecuteNonQuery();
				}
				catch (Exception)
				{
					Utilidades.mensaje(TipoMensaje.ERROR, "No se pudo actualizar el dato.", 102);
				}
			}
		}

		/// <summary>
		/// Porciento de Utilidad que se le ha puesto a la Compra
		/// </summary>
		public double Utilidad
		{
			get
			{
				try
				{
					//Debe coincidir con el _Id actual.
					DataSet data_ = new DataSet();
					DataBase db_ = DataBase.GetInstance();

					db_.dadap.SelectCommand = new SqlCommand(@"SELECT utilidad FROM precio WHERE id = @id", db_.Conn);

					//Adicionar parametros

					db_.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = _Id;

					db_.dadap.Fill(data_, "utilidad");

					return Convert.ToDouble(data_.Tables["utilidad"].Rows[0].ItemArray[0]);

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
					DataBase db_ = DataBase.GetInstance();

					db_.dadap.UpdateCommand = new SqlCommand(@"UPDATE precio SET utilidad = @value WHERE id = @id", db_.Conn);

					//Adicionar parametros

					db_.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@value", System.Data.SqlDbType.Int)).Value = value;
					db_.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = _Id;

					db_.dadap.UpdateCommand.ExecuteNonQuery();
				}
				catch (Exception)
				{
					Utilidades.mensaje(TipoMensaje.ERROR, "No se pudo actualizar el dato.", 102);
				}
			}
		}

		/// <summary>
		/// El Precio de Venta de la Compra
		/// </summary>
		public double PrecioVenta
		{
			get
			{
				try
				{
					//Debe coincidir con el _Id actual.
					DataSet data_ = new DataSet();
					DataBase db_ = DataBase.GetInstance();

					db_.dadap.SelectCommand = new SqlCommand(@"SELECT precioventa FROM precio WHERE id = @id", db_.Conn);

					//Adicionar parametros

					db_.dadap.SelectCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = _Id;

					db_.dadap.Fill(data_, "precioventa");

					return Convert.ToDouble(data_.Tables["precioventa"].Rows[0].ItemArray[0]);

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
					DataBase db_ = DataBase.GetInstance();

					db_.dadap.UpdateCommand = new SqlCommand(@"UPDATE precio SET precioventa = @value WHERE id = @id", db_.Conn);

					//Adicionar parametros

					db_.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@value", System.Data.SqlDbType.Money)).Value = value;

					db_.dadap.UpdateCommand.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = _Id;

					db_.dadap.UpdateCommand.ExecuteNonQuery();
				}
				catch (Exception)
				{
					Utilidades.mensaje(TipoMensaje.ERROR, "No se pudo actualizar el dato.", 102);
				}
			}
		}
		
		#endregion

		/// <summary>
		/// Retornar el Historial de Compras de un Producto dado.
		/// </summary>
		/// <param name="idproducto">El Idproducto de las Compras. Compras = Precios</param>
		/// <returns>Dataset con el Historial</returns>
		public static DataSet getHistorialComprasProducto(int idproducto)
		{
			try
			{
				DataSet data_ = new DataSet();
				DataBase db_ = DataBase.GetInstance();

				// The result columns are aliased with the headings the history grid shows, so
				// renaming an alias changes what the user sees and any code that reads columns by
				// name.
				db_.dadap.SelectCommand = new SqlCommand(@"SELECT precio.id AS 'ID', precio.fechaCreado AS 'Fecha Compra', precio.costo AS 'Costo',precio.cantidad AS 'Cantidad', proveedor.nombre AS 'Proveedor' FROM precio,proveedor,detallecompra, compra WHERE precio.id = detallecompra.idprecio AND detallecompra.idcompra = compra.id AND compra.proveedor = proveedor.id AND precio.producto = @idproducto", db_.Conn);

				//Adicionar parametros

				db_.dadap.SelectCommand.Parameters.Add(new SqlParameter("@idproducto", System.Data.SqlDbType.Int)).Value = idproducto;

				// The rows land in a table named "historial" inside the returned DataSet.
				db_.dadap.Fill(data_, "historial");

				return data_;

			}
			catch (Exception)
			{
				Utilidades.mensaje(TipoMensaje.OK, "No se pudo obtener los datos.", 102);

				// On failure the caller still gets a DataSet, but it has no "historial" table.
				// Code that indexes Tables["historial"] must check for that.
				return new DataSet("historial");
			}
		}

		/// <summary>
		/// Agrega un Precio. Una Compra de un Producto
		/// </summary>
		/// <param name="idproducto">Id del Producto asociado</param>
		/// <param name="costo">Costo de la Compra</param>
		/// <param name="utilidad">Porciento de Utilidad</param>
		/// <param name="impuesto">Porciento de Impuesto</param>
		/// <param name="precioVenta">Precio al que se va a vender</param>
		/// <param name="cantidad">Cantidad de Producto que se va a vender.</param>
		/// <returns>True/False dependiendo de el Exito de la Operacion</returns>
		public static bool AgregarPrecio(int idproducto, double costo, int utilidad, int impuesto, double precioVenta, int cantidad)
		{
			try
			{
				DataBase db_ = DataBase.GetInstance();

				// The values are positional, so their order must match the column order of the
				// precio table. The last column is always inserted as 0.
				db_.dadap.InsertCommand = new SqlCommand(@"INSERT INTO precio VALUES(@producto,@fecha,@costo,@utilidad,@impuesto,@precio,@cantidad,@stock,0)", db_.Conn);

				//Adicionar parametros

				db_.dadap.InsertCommand.Parameters.Add(new SqlParameter("@producto", System.Data.SqlDbType.Int)).Value = idproducto;
				// The creation date is the local clock at insert time, not a value supplied by the
				// caller.
				db_.dadap.InsertCommand.Parameters.Add(new SqlParameter("@fecha", System.Data.SqlDbType.DateTime2)).Value = DateTime.Now;
				db_.dadap.InsertCommand.Parameters.Add(new SqlParameter("@costo", System.Data.SqlDbType.Money)).Value = costo;
				db_.dadap.InsertCommand.Parameters.Add(new SqlParameter("@utilidad", System.Data.SqlDbType.Int)).Value = utilidad;
				db_.dadap.InsertCommand.Parameters.Add(new SqlParameter("@impuesto", System.Data.SqlDbType.Int)).Value = impuesto;
				db_.dadap.InsertCommand.Parameters.Add(new SqlParameter("@precio", System.Data.SqlDbType.Money)).Value = precioVenta;
				db_.dadap.InsertCommand.Parameters.Add(new SqlParameter("@cantidad", System.Data.SqlDbType.Int)).Value = cantidad;
				// Stock starts equal to the purchased quantity; later sales are expected to reduce
				// it, while cantidad keeps the original amount.
				db_.dadap.InsertCommand.Parameters.Add(new SqlParameter("@stock", System.Data.SqlDbType.Int)).Value = cantidad;

				db_.dadap.InsertCommand.ExecuteNonQuery();

				return true;
			}
			catch (Exception)
			{
				// Any failure is reported only as false, with no message, so the caller decides
				// how to inform the user.
				return false;
			}
		}

		/// <summary>
		/// Retorna el Ultimo ID del Precio insertado en la BD.
		/// </summary>
		/// <returns>El ID del Precio</returns>
		public static int getUltimoPrecio()
		{
			try
			{
				DataSet data_ = new DataSet();
				DataBase db_ = DataBase.GetInstance();

				// The highest id is taken as the most recent price, so this relies on ids growing
				// with each insert. It reads the whole table and keeps only the first row.
				db_.dadap.SelectCommand = new SqlCommand(@"SELECT id FROM precio ORDER BY id DESC", db_.Conn);

				db_.dadap.Fill(data_, "ultimoPrecio");

				// An empty precio table leaves no row at index 0, and the exception is rethrown to
				// the caller instead of returning a default id.
				return Convert.ToInt32(data_.Tables["ultimoPrecio"].Rows[0].ItemArray[0]);
			}
			catch (Exception)
			{
				throw;
			}
		}

		#region Constructor

		/// <summary>
		/// Constructor General. 
		/// </summary>
		/// <param name="idPrecio">El Id del Precio que se quiere abrir.</param>
		public Precio(int idPrecio){
			// Only the id is stored; the constructor does not check that a precio row with this id
			// exists, so a bad id only fails on first property access.
			this._Id = idPrecio;
		}

		#endregion
	}
}

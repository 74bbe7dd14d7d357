/*
 * Builds a purchase order for one supplier. The supplier comes either from typing a RUT and
 * pressing Enter or from the search dialog (button or F2); either way its details fill the text
 * boxes and its id goes into _idProveedor. Each product confirmed in the product-creation dialog
 * adds a row to dt, whose values feed the grid and the running total, and adds its price id to
 * precios. Accepting sends the supplier id and the precios array to Compras.Comprar, but only when
 * a supplier is set and the grid has rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CentroVentas.Forms.Productos;
using CentroVentas.Forms.Proveedor;
using DrasaNo.Class.Core;
using DrasaNo.Class.Funciones.Compras;
using DrasaNo.Class.Funciones.Productos;
using DrasaNo.Class.Funciones.Proveedores;
using DrasaNo.Data;

namespace CentroVentas.Forms.Compras
{
    /// <summary>
    /// Lógica de interacción para FrmGenerarCompra.xaml
    /// </summary>
    public partial class FrmGenerarCompra : Page
    {
        private CarroCompras compra;
        /// <summary>
        /// 0 means no supplier is chosen, and btnAceptarCompra_Click refuses to order while it
        /// stays 0.
        /// </summary>
        private int _idProveedor = 0;

        /// <summary>
        /// Holds one row per product added; the grid reads it through its DataContext.
        /// </summary>
        private DataTable dt = new DataTable();

        /// <summary>
        /// Running sum of Costo * Cantidad over every added row, shown formatted in txtPrecio; it
        /// is kept here because the table stores amounts as formatted strings.
        /// </summary>
        private double total = 0;

        /// <summary>
        /// Price ids in the order the products were added, one per row; this list, not the grid, is
        /// what the order is built from.
        /// </summary>
        private List<int> precios = new List<int>();

        public int IdProveedor
        {
            get { return _idProveedor; }
            set { _idProveedor = value; }
        }


        /// <summary>
        /// crearEstructura must run after InitializeComponent, because it assigns
        /// GrillaCompra.DataContext and the grid only exists after that call.
        /// </summary>
        public FrmGenerarCompra()
        {
            InitializeComponent();
            crearEstructura();
            compra = new CarroCompras();
            
        }

        /// <summary>
        /// Column order matters: btnCrearProducto_Click fills rows by position. Costo and Subtotal
        /// are string columns that hold already formatted currency text.
        /// </summary>
        private void crearEstructura()
        {
            dt.Columns.Add("IdProducto", typeof(int)).Caption = "Id Producto";
            dt.Columns.Add("CodBarras", typeof(string)).Caption = "Codigo de barras";
            dt.Columns.Add("Descripcion", typeof(string)).Caption = "Descripcion";
            dt.Columns.Add("Marca", typeof(string)).Caption = "Marca";
            dt.Columns.Add("Costo", typeof(string)).Caption = "Costo";
            dt.Columns.Add("Cantidad", typeof(int)).Caption = "Cantidad";
            dt.Columns.Add("Subtotal", typeof(string)).Caption = "Subtotal";

            GrillaCompra.DataContext = dt;
        }

        /// <summary>
        /// Sizing is done on Loaded because ActualWidth and ActualHeight are only valid after
        /// layout; the grid keeps this size, since only the expander is resized later.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            ProveedorExp.Width = this.ActualWidth - 40;
            txtRutProveedor.Focus();

            GrillaCompra.Height = Borde.ActualHeight - 20;
            GrillaCompra.Width = Borde.ActualWidth - 20;

            GrillaCompra.Columns[0].Width = 75;
            GrillaCompra.Columns[1].Width = 125;
            GrillaCompra.Columns[2].Width = 375;
            GrillaCompra.Columns[3].Width = 100;
            GrillaCompra.Columns[4].Width = 100;
            GrillaCompra.Columns[5].Width = 100;
            GrillaCompra.Columns[6].Width = 100;


        }

        private void Page_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ProveedorExp.Width = this.ActualWidth - 40;
        }


        /// <summary>
        /// Cancelling the dialog leaves the shown supplier and _idProveedor unchanged.
        /// </summary>
        private void btnBuscarProveedor_Click(object sender, RoutedEventArgs e)
        {
            FrmProveedorBuscar frmbuscar = new FrmProveedorBuscar();

            if (frmbuscar.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                DrasaNo.Data.Proveedor proveedor = DrasaNo.Class.Funciones.Proveedores.Proveedor.getProveedor(frmbuscar.IdProveedor);
                _idProveedor = frmbuscar.IdProveedor;
                txtNombreProveedor.Text = proveedor.Nombre;
                txtGiroProveedor.Text = proveedor.Giro;

                // Parts are joined with ", " even when empty, so "A", "" and "C" show as "A, , C".
                txtDireccionProveedor.Text = proveedor.Direccion1 + ", " + proveedor.Direccion2 + ", " + proveedor.Comuna1.NombreComuna;
                txtContactoProveedor.Text = proveedor.Vendedor;

                txtCorreoProveedor.Text = proveedor.Email;

                txtTelefonoProveedor.Text = proveedor.Telefono;

                txtWebProveedor.Text = proveedor.Web;

                txtCatalogoProveedor.Text = proveedor.Catalogo;

            }
        }

        /// <summary>
        /// Enter checks that the typed RUT exists before loading it, so an unknown RUT only shows a
        /// message and keeps any supplier chosen earlier. F2 opens the same search dialog as the
        /// button, and other keys pass through.
        /// </summary>
        private void txtRutProveedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (DrasaNo.Class.Funciones.Proveedores.Proveedor.ExisteProveedor(txtRutProveedor.Text))
                {
                    DrasaNo.Data.Proveedor proveedor = DrasaNo.Class.Funciones.Proveedores.Proveedor.getProveedor(txtRutProveedor.Text);
                    txtNombreProveedor.Text = proveedor.Nombre;
                    txtGiroProveedor.Text = proveedor.Giro;

                    txtDireccionProveedor.Text = proveedor.Direccion1 + ", " + proveedor.Direccion2 + ", " + proveedor.Comuna1.NombreComuna;
                    txtContactoProveedor.Text = proveedor.Vendedor;

                    txtCorreoProveedor.Text = proveedor.Email;

                    txtTelefonoProveedor.Text = proveedor.Telefono;

                    txtWebProveedor.Text = proveedor.Web;

                    txtCatalogoProveedor.Text = proveedor.Catalogo;

                    _idProveedor = proveedor.ProveedorId;
                }
                else
                {
                    MessageBox.Show("Provedoor no existe", "CentroVentas", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                
            }
            else if(e.Key == Key.F2)
            {
                FrmProveedorBuscar frmbuscar = new FrmProveedorBuscar();

                if (frmbuscar.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    DrasaNo.Data.Proveedor proveedor = DrasaNo.Class.Funciones.Proveedores.Proveedor.getProveedor(frmbuscar.IdProveedor);

                    txtNombreProveedor.Text = proveedor.Nombre;
                    txtGiroProveedor.Text = proveedor.Giro;

                    txtDireccionProveedor.Text = proveedor.Direccion1 + ", " + proveedor.Direccion2 + ", " + proveedor.Comuna1.NombreComuna;
                    txtContactoProveedor.Text = proveedor.Vendedor;

                    txtCorreoProveedor.Text = proveedor.Email;

                    txtTelefonoProveedor.Text = proveedor.Telefono;

                    txtWebProveedor.Text = proveedor.Web;

                    txtCatalogoProveedor.Text = proveedor.Catalogo;

                    _idProveedor = proveedor.ProveedorId;

                }
            }
        }

        /// <summary>
        /// Any exception raised by the product lookup is caught and its message is shown.
        /// </summary>
        private void txtProducto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
			{
                try
                {
                    if (DrasaNo.Class.Funciones.Productos.Producto.ExisteProducto(txtProducto.Text))
                    {
                        DrasaNo.Data.Producto prod = DrasaNo.Class.Funciones.Productos.Producto.getProducto(txtProducto.Text);
                    }
                    else
                    {
                        MessageBox.Show("Producto no existe");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
			}
            else if (e.Key == Key.F2)
            {
                try
                {
                   
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// The values are added in the column order from crearEstructura. For example, Costo 1500
        /// and Cantidad 3 give a Subtotal of 4500 passed through formatearMoneda, and total grows
        /// by 4500.
        /// </summary>
        private void btnCrearProducto_Click(object sender, RoutedEventArgs e)
        {
            FrmProductosCrear frmProducto = new FrmProductosCrear(false);

            if (frmProducto.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                dt.Rows.Add(frmProducto.Id, frmProducto.Codigo, frmProducto.Desc, frmProducto.Marca, Currency.formatearMoneda(frmProducto.Costo), frmProducto.Cantidad, Currency.formatearMoneda(frmProducto.Costo * frmProducto.Cantidad));

                GrillaCompra.DataContext = dt;
                total += (frmProducto.Costo * frmProducto.Cantidad);
                txtPrecio.Text = Currency.formatearMoneda(total);
                // Adding the price id together with the row keeps precios one-for-one with the
                // grid rows.
                precios.Add(frmProducto.IdPrecio);
            }
        }

        /// <summary>
        /// The supplier is checked first, then that the grid has at least one item. After a
        /// successful order the button is disabled, so the page cannot submit the same cart again.
        /// </summary>
        private void btnAceptarCompra_Click(object sender, RoutedEventArgs e)
        {
            if (_idProveedor != 0)
            {
                if (GrillaCompra.Items.Count != 0)
                {
                    int Id = DrasaNo.Class.Funciones.Compras.Compras.Comprar(_idProveedor, "COMENTARIOS", precios.ToArray());
                    MessageBox.Show("Orden realizada.", "CentroVentas", MessageBoxButton.OK, MessageBoxImage.Information);
                    btnAceptarCompra.IsEnabled = false;
                }
                else
                {
                    MessageBox.Show("Debe agregar productos al carro.", "CentroVentas", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            else
            {
                MessageBox.Show("Debe seleccionar un proveedor", "CentroVentas", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            

        }
    }
}

/*
 * Page that looks up a purchase order by its code and confirms it. Pressing Enter in the code box
 * loads the order, its supplier and its detail lines into the form and sets _compra. The confirm
 * button acts only while _compra is true and the displayed state is PENDIENTE.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace CentroVentas.Forms.Compras
{
    /// <summary>
    /// Interaction logic for FrmConfirmarCompra.xaml
    /// </summary>
    public partial class FrmConfirmarCompra : Page
    {
        /// <summary>
        /// True only after the last Enter lookup found an existing code. A later failed lookup sets
        /// it back to false but does not clear the fields of the previous order.
        /// </summary>
        bool _compra;
        public FrmConfirmarCompra()
        {
            InitializeComponent();
            _compra = false;
        }

        private void txtCod_KeyDown(object sender, KeyEventArgs e)
        {
            // The lookup runs only on Enter with a non-blank code; any other key or a blank box
            // changes nothing.
            if (e.Key == Key.Enter)
            {
                if (!string.IsNullOrWhiteSpace(txtCod.Text))
                {
                    if (DrasaNo.Class.Funciones.Compras.Compras.ExisteCodigo(txtCod.Text)) 
                    {
                        _compra = true;
                        var compras = DrasaNo.Class.Funciones.Compras.Compras.GetCompra(txtCod.Text);
                        txtOrden.Text = compras.Orden;
                        txtEstado.Text = compras.Estado1.EstadoDescripcion;
                        txtFechaOrden.Text = compras.FechaPedido.Value.ToString();
                        txtUsuario.Text = compras.Usuario1.NombreUsuario.ToString();
                        // The total is fetched by the order number just written to txtOrden, not
                        // by the typed code, and is formatted as currency.
                        txtTotalOrden.Text = DrasaNo.Class.Core.Currency.formatearMoneda(DrasaNo.Class.Funciones.Compras.Compras.GetTotalCompra(txtOrden.Text));

                        txtRutProveedor.Text = compras.Proveedor1.Rut;
                        txtNombreProveedor.Text = compras.Proveedor1.Nombre;
                        // The address is built as Direccion1, a space, Direccion2, a comma and the
                        // commune name.
                        txtDireccionProveedor.Text = compras.Proveedor1.Direccion1 + " " + compras.Proveedor1.Direccion2 + ", " + compras.Proveedor1.Comuna1.NombreComuna;
                        txtContactoProveedor.Text = compras.Proveedor1.Vendedor;
                        txtTelefonoProveedor.Text = compras.Proveedor1.Telefono;
                        txtGiroProveedor.Text = compras.Proveedor1.Giro;
                        txtCorreoProveedor.Text = compras.Proveedor1.Email;
                        txtWebProveedor.Text = compras.Proveedor1.Web;
                        txtCatalogoProveedor.Text = compras.Proveedor1.Catalogo;

                        // The detail grid binds, through its DataContext, to the lines of the same
                        // order.
                        GrillaDetalle.DataContext = DrasaNo.Class.Funciones.Compras.Compras.GetDetalleCompra(txtOrden.Text);
                    }
                    else
                    {
                        _compra = false;
                        MessageBox.Show("Orden no existe.");
                    }
                }
            }
        }

        private void btnConfirmar_Click(object sender, RoutedEventArgs e)
        {
            if (_compra)
            {
                // The check compares the displayed state text, so confirming works only for an
                // order loaded as PENDIENTE; any other state does nothing and shows no message.
                if (txtEstado.Text == "PENDIENTE")
                {
                    // The message appears only when ConfirmarCompra returns true, and the state
                    // box keeps its old text either way.
                    if (DrasaNo.Class.Funciones.Compras.Compras.ConfirmarCompra(txtOrden.Text)) 
                    {
                        MessageBox.Show("Orden confirmada.");                        
                    }
                }
            }else 
            {
                MessageBox.Show("Seleccione una compra valida.");
            }
        }
    }
}

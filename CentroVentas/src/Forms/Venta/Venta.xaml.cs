/*
 * A WPF page that builds a sales cart from two Enter-driven inputs. Enter in the product box looks
 * up the typed text, shows the product's description and available stock, enables the quantity box
 * and stores the product id in _idProducto. Enter in the quantity box then checks the quantity
 * against stock and either overwrites the quantity of the cart line with that id or adds a new
 * priced line. After either change the grid is rebound to the detalle list and GetPrecio shows the
 * new total, so a product must be confirmed before a quantity can be added.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Input;
using DrasaNo.Class.Core;
using DrasaNo.Class.Funciones.Productos;
using DrasaNo.Class.Funciones.Venta;
using System.Linq;
using System.Windows.Controls;
using MessageBox = System.Windows.MessageBox;

#endregion

namespace CentroVentas.Forms.Venta
{
    /// <summary>
    ///     Lógica de interacción para Venta.xaml
    /// </summary>
    public partial class Venta : System.Windows.Controls.Page
    {
        private readonly DataTable dt;
        /// <summary>
        /// Zero means no product is confirmed, and the quantity handler then ignores Enter.
        /// </summary>
        private int _idProducto = 0;
        /// <summary>
        /// Cart lines. The quantity handler keeps at most one line per product id, and this list is
        /// both the grid's source and what GetPrecio sums.
        /// </summary>
        private List<DetalleCarrito> detalle;

        public Venta()
        {
            InitializeComponent();
            dt = new DataTable();
            // Stays disabled until a product lookup succeeds.
            txtCantidad.IsEnabled = false;
            detalle = new List<DetalleCarrito>();
        }

        private void CrearEstructura()
        {
            dt.Columns.Add("IdProducto", typeof (string)).Caption = "Id Producto";
            dt.Columns.Add("CodBarras", typeof (string)).Caption = "Código de barras";
            dt.Columns.Add("Descripción", typeof (string)).Caption = "Descripción";
            dt.Columns.Add("Precio", typeof (string)).Caption = "Precio";
            dt.Columns.Add("Cantidad", typeof (int)).Caption = "Cantidad";
            dt.Columns.Add("Subtotal", typeof (string)).Caption = "Subtotal";
            GrillaVenta.DataContext = dt;
        }

        private void txtProducto_KeyDown(object sender, KeyEventArgs e)
        {
            // Blank text ignores every key, Enter included, so the previous product stays
            // selected.
            if (string.IsNullOrWhiteSpace(txtProducto.Text)) return;
            if (e.Key == Key.Return)
            {
                if (Producto.ExisteProducto(txtProducto.Text))
                {
                    DrasaNo.Data.Producto prod = Producto.getProducto(txtProducto.Text);

                    NombreProducto.Text = prod.Descripcion;
                    // Shown beside the quantity box as a maximum, e.g. "/ 12" for twelve units in
                    // stock.
                    txtCantidadDisponible.Text = string.Format("/ " + Producto.GetCantidadDisponible(prod.ProductoId).ToString());
                    txtCantidad.IsEnabled = true;
                    _idProducto = prod.ProductoId;
                    txtCantidad.Focus();
                }
                else
                {
                    MessageBox.Show("No existe producto");
                    // Clearing the id and disabling the box leaves no stale product to add.
                    txtCantidadDisponible.Text = "/ 0";
                    _idProducto = 0;
                    txtCantidad.IsEnabled = false;
                    NombreProducto.Text = "";
                }
            }
        }

        private void txtCantidad_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (!string.IsNullOrWhiteSpace(txtCantidad.Text))
                {
                    if (_idProducto != 0)
                    {
                        int? cantidad = txtCantidad.Value;
                        int stock = Producto.GetCantidadDisponible(_idProducto);
                        // A null value makes the lifted comparison false, so an empty value goes
                        // to the stock message too. With stock 5, entering 7 also goes there.
                        if (cantidad <= stock && cantidad != null)
                        {
                            // An existing line has its quantity replaced, not increased: a line
                            // holding 3 becomes 2 when 2 is entered.
                            int existeProd = detalle.Where(pr => pr.IdProd == _idProducto).Select(pr => pr.IdProd).Count();

                            if (existeProd > 0)
                            {
                                foreach (DetalleCarrito x in detalle.Where(x => x.IdProd == _idProducto))
                                {
                                    x.Cantidad = Convert.ToInt32(txtCantidad.Value);
                                }
                                // A List raises no change notifications, so the grid is rebound
                                // and refreshed to show the edited quantity.
                                GrillaVenta.DataContext = detalle;
                                GrillaVenta.Items.Refresh();
                            }
                            else
                            {

                                // The product is looked up again by _idProducto, the one Enter
                                // confirmed, so the bar code and description match IdProd even if
                                // txtProducto was edited since.
                                DrasaNo.Data.Producto prod = Producto.getProducto(_idProducto);

                                DetalleCarrito detalleC = new DetalleCarrito();
                                detalleC.IdProd = _idProducto;
                                detalleC.Cantidad = Convert.ToInt32(txtCantidad.Value);
                                detalleC.CodBarras = prod.CodBarras;
                                detalleC.Descripcion = prod.Descripcion;
                                DrasaNo.Data.Precio articuloPrecio = Precio.GetPrecio(_idProducto, DrasaNo.Class.Funciones.Productos.MetodoDeValoracionDeInventario.Principal);
                                // The price is the sale price under the principal valuation
                                // method, converted to double for the cart line.
                                detalleC.Precio = Convert.ToDouble(articuloPrecio.PrecioVenta);
                                detalle.Add(detalleC);
                                GrillaVenta.Items.Refresh();
                                GrillaVenta.DataContext = detalle;
                            }
                            // The total is recomputed after both the edit and the add branch.
                            GetPrecio();
                        
                        }
                        else
                        {
                            MessageBox.Show("La cantidad indicada es mayor al stock actual.");
                            // The box is reset to the current stock, e.g. 5 after entering 7.
                            // Nothing is added until Enter is pressed again.
                            txtCantidad.Value = Producto.GetCantidadDisponible(_idProducto);
                        }
                    }
                }
                else
                {
                    // Shown only when the quantity text is blank. A zero _idProducto skips
                    // silently.
                    MessageBox.Show("Debe ingresar un valor");
                }
            }
        }

        /// <summary>
        /// Adds up SubTotal over every cart line and shows the sum as currency. An empty cart shows
        /// zero.
        /// </summary>
        private void GetPrecio()
        {
            double total = 0;
            foreach (DetalleCarrito detalleC in detalle)
            {
                total += detalleC.SubTotal;
            }
            txtPrecio.Text = Currency.formatearMoneda(total);
        }
    }
}

/*
 * Page that lists purchases in a grid filtered by the search box and confirms the selected one
 * from a menu action. The grid reloads after each search change, each checkbox click and each
 * confirmation. The confirm handler reads the order code by turning the selected row's text into
 * JSON.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DrasaNo.Class.Funciones.Compras;

namespace CentroVentas.Forms.Compras
{
    /// <summary>
    /// Interaction logic for FrmListarCompras.xaml
    /// </summary>
    public partial class FrmListarCompras : Page
    {
        public FrmListarCompras(string Buscador)
        {
            InitializeComponent();
            // Any value other than the empty string is copied into the search box.
            if (Buscador != string.Empty)
                txtBuscar.Text = Buscador;
        }

        private void MenuDetalleCompra_Click(object sender, RoutedEventArgs e)
        {

        }

        private void ConfirmarCompra_Click(object sender, RoutedEventArgs e)
        {
            // The row reads as { CompraId = 7, Orden = 00000006, ... } and is turned into JSON the
            // same way FrmProveedorListar reads its rows; the second field is the order code.
            string objeto_fila = Grilla.Items.GetItemAt(Grilla.SelectedIndex).ToString();
            // These are the same four replacements used on the category page: the ", " between
            // fields, the braces and " = " become JSON quotes and separators.
            objeto_fila = objeto_fila.Replace(", ", "\",\"");
            objeto_fila = objeto_fila.Replace("{ ", "{\"");
            objeto_fila = objeto_fila.Replace(" = ", "\":\"");
            objeto_fila = objeto_fila.Replace(" }", "\"}");
            List<string> fila = DrasaNo.Class.Funciones.Proveedores.Proveedor.LeerProveedorJson(objeto_fila);

            // The result of ConfirmarCompra is not checked; the grid reloads either way so the row
            // shows its current state.
            DrasaNo.Class.Funciones.Compras.Compras.ConfirmarCompra(fila[1]);

            // IsChecked is a nullable bool, and Convert.ToBoolean gives false for null. An
            // unchecked or indeterminate box therefore passes true as the second argument, and a
            // checked box passes false.
            Grilla.DataContext = DrasaNo.Class.Funciones.Compras.Compras.GetComprasList(txtBuscar.Text, !Convert.ToBoolean(chkVisible.IsChecked));
        }

        private void CancelarCompra_Click(object sender, RoutedEventArgs e)
        {

        }

        private void txtBuscar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // An empty or whitespace search uses the parameterless overload. Neither branch passes
            // the checkbox state, unlike the confirm and checkbox handlers.
            if (string.IsNullOrWhiteSpace(txtBuscar.Text))
                Grilla.DataContext = DrasaNo.Class.Funciones.Compras.Compras.GetComprasList();
            else
                Grilla.DataContext = DrasaNo.Class.Funciones.Compras.Compras.GetComprasList(txtBuscar.Text);
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Grilla.DataContext = DrasaNo.Class.Funciones.Compras.Compras.GetComprasList();
        }

        private void chkVisible_Checked(object sender, RoutedEventArgs e)
        {
            
        }

        private void chkVisible_Click(object sender, RoutedEventArgs e)
        {
            // Clicking the box reloads with the current search text and the negated check state,
            // the same call made after a confirmation.
            Grilla.DataContext = DrasaNo.Class.Funciones.Compras.Compras.GetComprasList(txtBuscar.Text, !Convert.ToBoolean(chkVisible.IsChecked));
        }
    }
}

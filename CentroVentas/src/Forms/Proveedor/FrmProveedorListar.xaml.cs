/*
 * Lists suppliers in Grilla and lets the user switch one between active and inactive. The list
 * comes from Proveedor.getProveedoresList, filtered by the search text when there is any, and
 * every call passes the negation of chkVisible. The activate and deactivate handlers wait through
 * a 2.5-second BackgroundWorker pause. They then recover the selected row's id by rewriting the
 * row's string form as JSON, change its Estado, and reload the grid with the current filters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DrasaNo.Class.Funciones.Proveedores;
using DrasaNo.Class.Funciones.Utiles;
using System.Threading;

namespace CentroVentas.Forms.Proveedor

{
    public partial class FrmProveedorListar : Page
    {
        /// <summary>
        /// A non-empty Buscador prefills the search box, and Page_Loaded then loads the grid for
        /// that text.
        /// </summary>
        public FrmProveedorListar(string Buscador)
        {
            InitializeComponent();
            if (Buscador != string.Empty)
            {
                txtBuscar.Text = Buscador;
            }
        }

        /// <summary>
        /// Blank or whitespace text uses the unfiltered overload; any other text is passed as a
        /// filter. The second argument is true when chkVisible is unchecked.
        /// </summary>
        private void txtBuscar_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtBuscar.Text))
            {
                Grilla.DataContext = DrasaNo.Class.Funciones.Proveedores.Proveedor.getProveedoresList(!Convert.ToBoolean(chkVisible.IsChecked));
            }
            else
            {
                Grilla.DataContext = DrasaNo.Class.Funciones.Proveedores.Proveedor.getProveedoresList(txtBuscar.Text, !Convert.ToBoolean(chkVisible.IsChecked));
            }

        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Loads the list for the text already in the search box, as TextChanged does.
            txtBuscar_TextChanged(sender, null);
        }

        private void MenuModificarDatos_Click(object sender, RoutedEventArgs e)
        {

        }

        private void ActivarProveedor_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex -1 means no row is selected; returning here skips both the pause and
            // the Busy indicator.
            if (Grilla.SelectedIndex == -1)
            {
                return;
            }

            BackgroundWorker bkActivar = new BackgroundWorker();

            bkActivar.DoWork += delegate(object o, DoWorkEventArgs ea)
            {
                for (int i = 0; i < 100; i++)
                {
                    Thread.Sleep(25);
                }

            };
            bkActivar.RunWorkerCompleted += delegate(object o, RunWorkerCompletedEventArgs ea)
            {
                // The row is read after the pause, so it is whichever row is selected when the
                // worker finishes. Its ToString is rewritten into JSON: for example { Id = 5,
                // Nombre = X } becomes {"Id":"5","Nombre":"X"}. The rewrite assumes no value
                // itself contains ", " or " = ".
                string objeto_fila = Grilla.Items.GetItemAt(Grilla.SelectedIndex).ToString();
                objeto_fila = objeto_fila.Replace(", ", "\",\"");
                objeto_fila = objeto_fila.Replace("{ ", "{\"");
                objeto_fila = objeto_fila.Replace(" = ", "\":\"");
                objeto_fila = objeto_fila.Replace(" }", "\"}");
                List<string> fila = DrasaNo.Class.Funciones.Proveedores.Proveedor.LeerProveedorJson(objeto_fila);

                // fila[0] must hold the numeric id, so the id has to be the first property of the
                // row object.
                DrasaNo.Class.Funciones.Proveedores.Proveedor.CambiarEstado(Convert.ToInt32(fila[0]), Estado.Activo);

                // Reloads through the filtered overload even when the search text is empty.
                Grilla.DataContext = DrasaNo.Class.Funciones.Proveedores.Proveedor.getProveedoresList(txtBuscar.Text, !Convert.ToBoolean(chkVisible.IsChecked));
                Busy.IsBusy = false;
            };
            Busy.IsBusy = true;
            bkActivar.RunWorkerAsync();
        }
        /// <summary>
        /// Same flow as ActivarProveedor_Click, but sets Estado.Inactivo.
        /// </summary>
        private void DesactivarProveedor_Click(object sender, RoutedEventArgs e)
        {
            if (Grilla.SelectedIndex == -1)
            {
                return;
            }

            BackgroundWorker bkDesactivar = new BackgroundWorker();

            bkDesactivar.DoWork += delegate(object o, DoWorkEventArgs ea)
            {
                for (int i = 0; i < 100; i++)
                {
                    Thread.Sleep(25);
                }

            };
            bkDesactivar.RunWorkerCompleted += delegate(object o, RunWorkerCompletedEventArgs ea)
            {
                // Same row-to-JSON rewrite as in ActivarProveedor_Click, with the same rule that
                // the id must be the first field.
                string objeto_fila = Grilla.Items.GetItemAt(Grilla.SelectedIndex).ToString();
                objeto_fila = objeto_fila.Replace(", ", "\",\"");
                objeto_fila = objeto_fila.Replace("{ ", "{\"");
                objeto_fila = objeto_fila.Replace(" = ", "\":\"");
                objeto_fila = objeto_fila.Replace(" }", "\"}");
                List<string> fila = DrasaNo.Class.Funciones.Proveedores.Proveedor.LeerProveedorJson(objeto_fila);

                DrasaNo.Class.Funciones.Proveedores.Proveedor.CambiarEstado(Convert.ToInt32(fila[0]),Estado.Inactivo);

                Grilla.DataContext = DrasaNo.Class.Funciones.Proveedores.Proveedor.getProveedoresList(txtBuscar.Text, !Convert.ToBoolean(chkVisible.IsChecked));
                Busy.IsBusy = false;
            };
            Busy.IsBusy = true;
            bkDesactivar.RunWorkerAsync();
        }

        private void chkVisible_Click(object sender, RoutedEventArgs e)
        {
            // Unlike txtBuscar_TextChanged, this always calls the filtered overload and passes the
            // search text even when it is blank.
            Grilla.DataContext = DrasaNo.Class.Funciones.Proveedores.Proveedor.getProveedoresList(txtBuscar.Text, !Convert.ToBoolean(chkVisible.IsChecked));
        }

    }
}

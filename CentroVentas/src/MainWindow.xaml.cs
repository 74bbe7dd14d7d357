/*
 * Main ribbon window that hosts every page in ContentFrame. On load it opens the database context
 * chosen by Sesion.ServidorWeb and goes to Login when the database exists; otherwise it shows a
 * message and shuts the application down. A one-second timer refreshes the user name, date and
 * time from the session singleton. The ribbon buttons each open a new page instance, and the
 * Navigating handler collapses the ribbon while Login is the target.
 */
using System;
using Microsoft.Windows.Controls.Ribbon;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using DrasaNo;
using DrasaNo.Class.Core;
using DrasaNo.Data;
using DrasaNo.Class.Funciones.Usuarios;

using CentroVentas.Forms;
using CentroVentas.Forms.Productos;
using CentroVentas.Forms.Categorias;

namespace CentroVentas
{
    /// <summary>
    /// Lógica de interacción para MainWindow.xaml
    /// </summary>
    public partial class MainWindow : RibbonWindow
    {
        /// <summary>
        /// The shared session singleton, read by the timer and by logout; an IdUsuario of 0 means
        /// nobody is logged in.
        /// </summary>
        Sesion sesion;

        public MainWindow()
        {
            InitializeComponent();

            sesion = Sesion.GetInstace;

            RibbonBar.IsMinimized = true;

            DispatcherTimer dispatcherTimer = new DispatcherTimer();

            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);

            // One second, so the clock display is updated every second.
            dispatcherTimer.Interval = new TimeSpan(0, 0, 1);

            dispatcherTimer.Start();
        }

        /// <summary>
        /// While someone is logged in, each tick reloads their user record with getUsuario, so a
        /// login shows up within about a second without any extra event wiring.
        /// </summary>
        void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (sesion.IdUsuario == 0)
            {
                txtUsuario.Text = "Sin identificar";
            }
            else
            {
                DrasaNo.Data.Usuario user = DrasaNo.Class.Funciones.Usuarios.Usuario.getUsuario(sesion.IdUsuario);
                txtUsuario.Text = user.NombreUsuario;
            }
            
            txtFecha.Text = DateTime.Now.ToShortDateString();

            txtHora.Text = DateTime.Now.ToLongTimeString();

        }

        /// <summary>
        /// Any exception here, including one from the database check, is shown as a message and
        /// ends the application.
        /// </summary>
        private void RibbonWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                RibbonBar.IsMinimized = true;

                Sesion sesion = Sesion.GetInstace;

                electrondbEntities conn;

                // ServidorWeb selects the named connection "electrondbServidorWeb"; otherwise the
                // context's default connection is used.
                if (sesion.ServidorWeb)
                {
                    conn = new electrondbEntities("name=electrondbServidorWeb");
                }
                else
                {
                    conn = new electrondbEntities();
                }

                // The context is only used to check that the database is reachable before Login is
                // shown.
                if (conn.DatabaseExists())
                {
                  
                    ContentFrame.Navigate(new CentroVentas.Forms.Login());
                    
                }
                else
                {
                    MessageBox.Show("La base de datos no se encuentra disponible.");
                    Application.Current.Shutdown();
                }
                conn.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Application.Current.Shutdown();
            }
  
        }

        /// <summary>
        /// When a user is logged in, their Rut is passed to the Login page; otherwise Login opens
        /// without arguments. The ribbon is minimized in both cases.
        /// </summary>
        private void btnArchivoPrincipalCerrarSesion_Click(object sender, RoutedEventArgs e)
        {
            DrasaNo.Data.Usuario user = DrasaNo.Class.Funciones.Usuarios.Usuario.getUsuario(sesion.IdUsuario);

            if (sesion.IdUsuario != 0)
            {
                RibbonBar.IsMinimized = true;
                ContentFrame.Navigate(new CentroVentas.Forms.Login(user.Rut));
            }
            else
            {
                RibbonBar.IsMinimized = true;
                ContentFrame.Navigate(new CentroVentas.Forms.Login());
            }
        }

        private void ContentFrame_Navigating(object sender, System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            // This relies on the Login page's ToString returning its full type name; any other
            // content leaves the ribbon expanded.
            if (e.Content.ToString() == "CentroVentas.Forms.Login")
            {
                RibbonBar.IsCollapsed = true;
            }
            else
            {
                RibbonBar.IsCollapsed = false;
            }

        }

        private void btnOpcionesGenerales_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("CONFIGURACION");
        }

        private void btnComprasGenerarCompra_Click(object sender, RoutedEventArgs e)
        {
            // Each click creates a new page, so a half-built purchase is not kept after navigating
            // away.
            ContentFrame.Navigate(new CentroVentas.Forms.Compras.FrmGenerarCompra());
        }

        private void btnMinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            RibbonBar.IsMinimized = !RibbonBar.IsMinimized;
        }

        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
            ContentFrame.Navigate(new CentroVentas.Forms.Principal());
        }

        private void btnCrearProveedores_Click(object sender, RoutedEventArgs e)
        {
            ContentFrame.Navigate(new CentroVentas.Forms.Proveedor.FrmProveedorCrear());
        }

        private void btnProveedoresListar_Click(object sender, RoutedEventArgs e)
        {
            ContentFrame.Navigate(new CentroVentas.Forms.Proveedor.FrmProveedorListar(string.Empty));
        }

        private void btnDetallarProveedor_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Compras_Click(object sender, RoutedEventArgs e)
        {

        }

        private void BtnConfirmarCompra_Click(object sender, RoutedEventArgs e)
        {
            ContentFrame.Navigate(new CentroVentas.Forms.Compras.FrmConfirmarCompra());
        }

        private void BtnCompras_Click(object sender, RoutedEventArgs e)
        {
            ContentFrame.Navigate(new CentroVentas.Forms.Compras.FrmListarCompras(string.Empty));
        }

        private void btnAddCategorias_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnCategoras_Click(object sender, RoutedEventArgs e)
        {
            ContentFrame.Navigate(new FrmCategorias());
        }

        private void btnVentasVentas_Click(object sender, RoutedEventArgs e)
        {
            ContentFrame.Navigate(new CentroVentas.Forms.Venta.Venta());
        }





    }
}

/*
 * Home page shown in the main window's frame; it only loads its XAML, and its click handler does
 * nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace CentroVentas.Forms
{
    /// <summary>
    /// Lógica de interacción para Principal.xaml
    /// </summary>
    public partial class Principal : Page
    {
        public Principal()
        {
            InitializeComponent();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {

        }
    }
}

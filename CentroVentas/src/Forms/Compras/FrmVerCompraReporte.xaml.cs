using System;
using System.Windows;
using System.Windows.Controls;

using Microsoft.Reporting.WinForms;
using System.Data.SqlClient;

namespace CentroVentas.Forms.Compras
{
    /// <summary>
    /// Interaction logic for FrmVerCompraReporte.xaml
    /// </summary>
    public partial class FrmVerCompraReporte : Page
    {
        public FrmVerCompraReporte(string orden)
        {
            InitializeComponent();

            try
            {
                rpv.Reset();
                rpv.ProcessingMode = ProcessingMode.Local;     
                // The report file is read from Reports\Compra.rdlc beside the program; if it is
                // missing, the exception is shown in the catch below.
                rpv.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + @"Reports\Compra.rdlc";
                // The "Orden" parameter is the order being viewed.
                ReportParameter parameter = new ReportParameter("Orden", orden);
                rpv.LocalReport.SetParameters(parameter);
                rpv.RefreshReport();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
       
    }
}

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
        public FrmVerCompraReporte()
        {
            InitializeComponent();

            try
            {
                rpv.Reset();
                rpv.ProcessingMode = ProcessingMode.Local;     
                // The report file is read from a fixed absolute path; if it is missing, the
                // exception is shown in the catch below.
                rpv.LocalReport.ReportPath = @"C:\Users\DaltaVex\Desktop\CentroVentas\Reports\Compra.rdlc";
                // The "Orden" parameter is always "3", whichever order is being viewed.
                ReportParameter parameter = new ReportParameter("Orden", "3");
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

/*
 * Shows purchases in a read-only grid and lets the user open a form to create a new purchase or
 * print a report for the selected row. The user id set in the constructor is passed to the
 * creation form. The grid reloads on load and after that form returns OK. Printing loads a report
 * file, sets its idCompra parameter from the row's hidden Id, and sends one copy to the printer.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CentroVentas.Funciones.Compras
{
    public partial class FrmCompras : Form
    {
        private int _idUsuario;

        public FrmCompras(int usuario)
        {
            IdUsuario = usuario;
            InitializeComponent();
        }

        public int IdUsuario
        {
            get { return _idUsuario; }
            set { _idUsuario = value; }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            var com = new FunComprasCrear(IdUsuario);
            // Only an OK result reloads, so a cancelled dialog leaves the grid unchanged.
            if (com.ShowDialog() == DialogResult.OK)
            {
                RecargarGrilla();
            }
            com.Dispose();
        }

        private void FrmCompras_Load(object sender, EventArgs e)
        {
            RecargarGrilla();
        }

        private void RecargarGrilla()
        {
            dgv.DataSource = CentroVentas.Clases.Funciones.Compras.getCompras();
            // Selects the Compras table from the returned source; the three columns hidden below
            // must exist in it, or the null lookup throws.
            dgv.DataMember = "Compras";
            dgv.Columns["Id"].Visible = false;
            dgv.Columns["IdProveedor"].Visible = false;
            dgv.Columns["IdUsuario"].Visible = false;
        }

        private void BtnReporte_Click(object sender, EventArgs e)
        {
            // With no selected row there is no Id to pass, so nothing is printed.
            if (dgv.SelectedRows.Count == 0)
            {
                return;
            }

            ReportDocument oRep = new ReportDocument();

            oRep.Load(Application.StartupPath + "\\Model\\Reportes\\RptCompra.rpt");

            ParameterFieldDefinitions crParameterFieldDefinitions; 
            ParameterFieldDefinition crParameterFieldDefinition; 
            ParameterValues crParameterValues = new ParameterValues(); 
            ParameterDiscreteValue crParameterDiscreteValue = new ParameterDiscreteValue(); 
            // For example, a selected row with Id 42 prints purchase 42.
            crParameterDiscreteValue.Value= Convert.ToInt32(dgv.Rows[dgv.SelectedRows[0].Index].Cells["Id"].Value); 
            crParameterFieldDefinitions = oRep.DataDefinition.ParameterFields; 
            crParameterFieldDefinition = crParameterFieldDefinitions["idCompra"]; 
            crParameterValues = crParameterFieldDefinition.CurrentValues; 
            // Clearing first leaves this one value as the parameter's only current value.
            crParameterValues.Clear(); 
            crParameterValues.Add(crParameterDiscreteValue); 
            crParameterFieldDefinition.ApplyCurrentValues(crParameterValues);

            // One copy, uncollated; start and end page 0 print all pages.
            oRep.PrintToPrinter(1, false, 0, 0);
            // Closed once printed, so the loaded report does not keep its print job.
            oRep.Close();
            oRep.Dispose();
        }
    }
}

using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CentroVentas.Clases
{
    /// <summary>
    /// Impresión de los reportes del programa.
    /// </summary>
    class Reportes
    {
        /// <summary>
        /// Imprime el reporte de una compra (Model\Reportes\RptCompra.rpt, junto al programa).
        /// </summary>
        /// <param name="idCompra">id de la compra.</param>
        public static void ImprimirCompra(int idCompra)
        {
            ReportDocument oRep = new ReportDocument();
            oRep.Load(Application.StartupPath + "\\Model\\Reportes\\RptCompra.rpt");

            ParameterValues crParameterValues;
            ParameterDiscreteValue crParameterDiscreteValue = new ParameterDiscreteValue();
            crParameterDiscreteValue.Value = idCompra;
            ParameterFieldDefinition crParameterFieldDefinition = oRep.DataDefinition.ParameterFields["idCompra"];
            crParameterValues = crParameterFieldDefinition.CurrentValues;
            crParameterValues.Clear();
            crParameterValues.Add(crParameterDiscreteValue);
            crParameterFieldDefinition.ApplyCurrentValues(crParameterValues);

            oRep.PrintToPrinter(1, false, 0, 0);
            oRep.Close();
            oRep.Dispose();
        }
    }
}

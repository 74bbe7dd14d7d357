// Stand-in for the Crystal Reports runtime, namespace CrystalDecisions.CrystalReports.Engine: the report document and
// its parameter definitions, as far as the program uses them. Load only checks that the report file exists; PrintToPrinter
// draws nothing and appends one line (report file, parameter values, copies) to CrystalPrint.log beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : IDisposable
    {
        private string _archivo;

        public ReportDocument()
        {
            DataDefinition = new DataDefinition();
        }

        public DataDefinition DataDefinition { get; private set; }

        public void Load(string filename)
        {
            if (!File.Exists(filename))
                throw new LoadSaveReportException("Invalid report file path.");
            _archivo = filename;
        }

        public void Close()
        {
            _archivo = null;
        }

        public void Dispose()
        {
            Close();
        }

        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            if (_archivo == null)
                throw new LoadSaveReportException("Load report failed.");
            var parametros = DataDefinition.ParameterFields.Select(p =>
                p.ParameterFieldName + "=" + string.Join(",", p.CurrentValues.Select(v => Convert.ToString(((ParameterDiscreteValue)v).Value))));
            File.AppendAllText(Path.Combine(Application.StartupPath, "CrystalPrint.log"),
                Path.GetFileName(_archivo) + " " + string.Join(" ", parametros) + " copies=" + nCopies + Environment.NewLine);
        }
    }

    public class DataDefinition
    {
        public DataDefinition()
        {
            ParameterFields = new ParameterFieldDefinitions();
        }

        public ParameterFieldDefinitions ParameterFields { get; private set; }
    }

    /// <summary>
    /// The report file is not read, so a parameter exists once it is asked for by name.
    /// </summary>
    public class ParameterFieldDefinitions : IEnumerable<ParameterFieldDefinition>
    {
        private readonly List<ParameterFieldDefinition> _campos = new List<ParameterFieldDefinition>();

        public ParameterFieldDefinition this[string fieldName]
        {
            get
            {
                var campo = _campos.FirstOrDefault(c => c.ParameterFieldName == fieldName);
                if (campo == null)
                {
                    campo = new ParameterFieldDefinition(fieldName);
                    _campos.Add(campo);
                }
                return campo;
            }
        }

        public IEnumerator<ParameterFieldDefinition> GetEnumerator() { return _campos.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ParameterFieldDefinition
    {
        internal ParameterFieldDefinition(string nombre)
        {
            ParameterFieldName = nombre;
            CurrentValues = new ParameterValues();
        }

        public string ParameterFieldName { get; private set; }

        public ParameterValues CurrentValues { get; private set; }

        public void ApplyCurrentValues(ParameterValues currentValues)
        {
            CurrentValues = currentValues;
        }
    }
}

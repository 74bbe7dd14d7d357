// Stand-in for the Crystal Reports runtime, namespace CrystalDecisions.Shared: parameter values and the load error.
using System;
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public abstract class ParameterValue
    {
    }

    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
    }

    public class ParameterValues : List<ParameterValue>
    {
    }

    public class LoadSaveReportException : Exception
    {
        public LoadSaveReportException(string message) : base(message) { }
    }
}

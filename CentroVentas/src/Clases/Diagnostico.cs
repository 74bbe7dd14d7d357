using System;
using System.IO;
using System.Windows.Forms;

namespace CentroVentas.Clases
{
    /// <summary>
    /// Registro de eventos del programa (CentroVentas.log, junto al programa).
    /// </summary>
    class Diagnostico
    {
        /// <summary>
        /// Escribe una entrada con su tipo y su número en el registro del programa.
        /// </summary>
        public static void EventLogEntryType(System.Diagnostics.EventLogEntryType tipo, string mensaje, int numero)
        {
            File.AppendAllText(Path.Combine(Application.StartupPath, "CentroVentas.log"),
                DateTime.Now + " " + tipo + " " + numero + ": " + mensaje + Environment.NewLine);
        }
    }
}

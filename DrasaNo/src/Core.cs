/*
 * Exposes the fixed application name and a connectivity check that returns whatever the Windows
 * wininet function InternetGetConnectedState reports.
 */
using System;
using System.Runtime.InteropServices;

namespace DrasaNo
{
    public class Core
    {
        private const string _AppName = "CentroVentas";
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(int Description, int ReservedValue);

        public static string AppName
        {
            get { return Core._AppName; }
        }

        public static Boolean IsConnectedToInternet()
        {
            return InternetGetConnectedState(0, 0);
        }
    }
}

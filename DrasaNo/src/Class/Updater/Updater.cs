/*
 * Holds a fixed address of a remote version text file, exposed read-only through URL.
 */
using System.Windows.Forms;

namespace DrasaNo.Class.Updater
{
    class Updater
    {
        private const string _URL = "http://updates.example/CentroVentas/version.txt";
        public string URL
        {
            get { return _URL; }
        }
    }
}

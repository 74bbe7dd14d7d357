/*
 * Holds one process-wide session object, created lazily on the first read of GetInstace, which
 * stamps a fresh GUID and the entry time at creation. Other code reads its ServidorWeb flag to
 * choose which database connection to open.
 */
using System;

namespace DrasaNo.Class.Core
{
    public class Sesion
    {

        private static Sesion sesion;

        private Int32 _idUsuario;
        private DateTime _entrada;
        private DateTime _salida;
        private Boolean _servidorWeb;
        private String _IdSesion = String.Empty;

        public Boolean ServidorWeb {
            set { _servidorWeb = value; }
            get { return _servidorWeb; }
            
        }

        public static Sesion GetInstace {
            get
            {
                if (sesion == null) {
                    sesion = new Sesion();
                }

                return sesion;
            }
        }


        /// <summary>
        /// Private, so GetInstace is the only way to get an instance; Entrada therefore records the
        /// moment of first access.
        /// </summary>
        private Sesion()
        {
            _IdSesion = CrearGUId();
            Entrada = DateTime.Now;
        }

        public static String CrearGUId() {
            return Guid.NewGuid().ToString();
        }

        public Int32 IdUsuario {
            set { _idUsuario = value; }
            get { return _idUsuario; }
        }

        public DateTime Entrada
        {
            get { return _entrada; }
            set { _entrada = value; }
        }

        public DateTime Salida
        {
            get { return _salida; }
            set { _salida = value; }
        }

    }
}

using System.Windows.Forms;

namespace CentroVentas.Clases.Utiles
{
    /// <summary>
    /// Tipos de mensaje que se muestran al usuario.
    /// </summary>
    public enum TipoMensaje
    {
        ERROR,
        OK
    }

    /// <summary>
    /// Utilidades de la interfaz.
    /// </summary>
    class Utilidades
    {
        /// <summary>
        /// Muestra un mensaje al usuario con el ícono de su tipo y su número.
        /// </summary>
        public static void mensaje(TipoMensaje tipo, string texto, int numero)
        {
            if (tipo == TipoMensaje.ERROR)
                MessageBox.Show(texto + "\n\nError N° " + numero, "CentroVentas", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show(texto + "\n\nMensaje N° " + numero, "CentroVentas", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

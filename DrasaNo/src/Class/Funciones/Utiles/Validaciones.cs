/*
 * Checks an email string: the pattern must match, and stripping every match out must leave nothing
 * behind.
 */
using System;
using System.Text.RegularExpressions;

namespace DrasaNo.Class.Funciones.Utiles
{
    class Validaciones
    {
        public static bool ValidarEmail(string email)
        {
            string strRegex = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";

            if (Regex.IsMatch(email, strRegex))
                return ((Regex.Replace(email, strRegex, String.Empty)).Length == 0);
            return false;

        }
    }
}

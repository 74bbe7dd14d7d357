/*
 * Formats amounts as whole-number currency text with negatives in parentheses, e.g. -1234 as
 * ($1,234), and strips those marks back off.
 */
using System;
using DrasaNo.Data;
using DrasaNo.Class.Core;

namespace DrasaNo.Class.Funciones.Utiles
{
    class Currency
    {
        public static String formatearMoneda(double valor) {

            return valor.ToString("$#,0;($#,0);0");
        }

        public static string desformatearMoneda(string valor){
            return valor.Replace("$", "").Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator, "").Replace("(", "-").Replace(")", "");
        }
    }
}

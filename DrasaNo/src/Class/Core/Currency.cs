/*
 * Formats a double as a whole-number currency string, with negatives in parentheses and zero as
 * "0", and strips that formatting back off.
 */
namespace DrasaNo.Class.Core
{
    public class Currency
    {
        public static string formatearMoneda(double valor)
        {
            return valor.ToString("$#,0;($#,0);0");
        }
        public static string desformatearMoneda(string valor)
        {

            return valor.Replace("$", "").Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator, "").Replace("(", "-").Replace(")", "");
        }
    }
}

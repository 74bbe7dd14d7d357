/*
 * Validates identifiers written as digits, a dash and a check character. Valido strips dots and
 * uppercases the text, then compares the typed check character with the one Digito computes from
 * the digits.
 */
using System;
using System.Text.RegularExpressions;

namespace CentroVentas.Clases
{
    class RUT
    {
        public static bool Valido(string rut)
        {

            rut = rut.Replace(".", "");
            rut = rut.ToUpper();

            Regex expresion = new Regex("^([0-9]+-[0-9K])$");

            if (!expresion.IsMatch(rut))
            {
                return false;
            }
            // The check character is the last one; Length - 2 also drops the dash before it.
            string dv = rut.Substring(rut.Length - 1, 1);
            string rutRango = rut.Substring(0, rut.Length - 2);

            return (dv == Digito(int.Parse(rutRango)));
        }

        /// <summary>
        /// Multiplies digits from the right by weights cycling 2 to 7 and returns 11 minus the sum
        /// mod 11, with 11 as "0" and 10 as "K"; for 12: 2*2 + 1*3 = 7, 11 - 7 = 4, so "4".
        /// </summary>
        public static string Digito(int rut)
        {
            int suma = 0;
            int multiplicador = 1;
            while (rut != 0)
            {
                multiplicador++;
                if (multiplicador == 8)
                    multiplicador = 2;
                suma += (rut % 10) * multiplicador;
                rut = rut / 10;
            }
            suma = 11 - (suma % 11);
            if (suma == 11)
            {
                return "0";
            }
            else if (suma == 10)
            {
                return "K";
            }
            else
            {
                return suma.ToString();
            }
        }
    }
}

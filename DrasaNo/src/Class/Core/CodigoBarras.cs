/*
 * Turns a numeric product code and an optional 2- or 5-digit add-on into a text string in which
 * each digit is replaced by a letter and the groups are set off by separator characters.
 * ConvertEAN pads the code and passes it to EANOcho or EANTrece. Each checks the digits, appends
 * the computed check digit and maps every digit to a letter. ConvertEAN then appends whatever
 * AddOn returns for the add-on. A part that fails its length or digit check yields an empty
 * string, so a bad code or add-on drops out of the result instead of raising.
 */
using System;

namespace DrasaNo.Class.Core
{
    public class CodigoBarras
    {
        /// <summary>
        /// ocho selects EAN-8 (7 data digits) instead of EAN-13 (12 data digits). A null codigo or
        /// addon throws on Trim or Length, and an empty addon adds nothing. A code that is blank,
        /// longer than the data width or holds a non-digit leaves only the add-on text. For
        /// example, ConvertEAN("12", false, "") pads to "120000000000" and returns its EAN-13 text.
        /// </summary>
        public static string ConvertEAN(string codigo, bool ocho, string addon)
        {
            const int ANCHO_MAXIMO = 12;
            string CodValido = "";
            // Pads the trimmed code on the right with zeros up to 12 characters (7 for EAN-8), so
            // "123" becomes "123000000000". Longer codes get no padding.
            if (codigo.Trim().Length > 0)
            {
                // Negative when the code is longer than the width; the loop below then runs zero
                // times.
                int KDiferencia = (ocho ? 7 : ANCHO_MAXIMO) - codigo.Trim().Length;
                string ValRelleno = "";
                for (int i = 1; i <= KDiferencia; i++)
                    ValRelleno = ValRelleno + "0";
                CodValido = codigo.Trim() + ValRelleno;
            }
            string CodBarras = "";
            if (ocho)
            {
                CodBarras = EANOcho(CodValido) + AddOn(addon);
            }
            else
            {
                // EANTrece returns object, so this + joins its string form, and its empty result
                // becomes an empty prefix.
                CodBarras = EANTrece(CodValido) + AddOn(addon);
            }
            return CodBarras;
        }

        /// <summary>
        /// Expects exactly 7 digits and returns ":" + four letters A–J + "*" + four letters a–j +
        /// "+", where the last letter is the check digit; anything else returns an empty string.
        /// For "1234567": 7+5+3+1 = 16, times 3 is 48, plus 6+4+2 gives 60, check digit 0, result
        /// ":BCDE*fgha+".
        /// </summary>
        public static string EANOcho(string valor)
        {
            // Compueba que pueda convertirse el código de EAN-8
            // con datos válidos.
            int K;
            double Ksum;
            string CodBarras = "";
            Ksum = 0;
            if (valor.Length == 7)
            {
                // K is left at 8 only when all seven characters are '0'–'9' (codes 48–57); a
                // non-digit sets K to 0 so the test below fails.
                for (K = 1; K <= 7; K++)
                {
                    int VK = Convert.ToChar(valor.Substring(K - 1, 1));
                    if (VK < 48 || VK > 57)
                    {
                        K = 0;
                        break;
                    }
                }
                if (K == 8)
                {
                    // Generar el carácter de control.
                    for (K = 7; K >= 1; K -= 2)
                    {
                        Ksum += Convert.ToInt32(valor.Substring(K - 1, 1));
                    }
                    // Digits at positions 7, 5, 3 and 1, counting from the left, carry weight 3,
                    // and those at 6, 4 and 2 carry weight 1.
                    Ksum *= 3;
                    for (K = 6; K >= 1; K -= 2)
                    {
                        Ksum += Convert.ToInt32(valor.Substring(K - 1, 1));
                    }
                    // Ksum is a double but holds a whole value, so the appended check digit is one
                    // character '0'–'9'; the outer % 10 turns a sum ending in 0 into 0 rather than
                    // 10.
                    valor += ((10 - Ksum % 10) % 10);
                    CodBarras = ":";
                    for (K = 1; K <= 4; K++)
                    {
                        // 65 + digit gives 'A'..'J' for the left half; 97 + digit below gives
                        // 'a'..'j' for the right half, which includes the check digit.
                        CodBarras += Convert.ToChar(65 + Convert.ToInt32(valor.Substring(K - 1, 1)));
                    }
                    CodBarras += "*";
                    for (K = 5; K <= 8; K++)
                    {
                        CodBarras += Convert.ToChar(97 + Convert.ToInt32(valor.Substring(K - 1, 1)));
                    }
                    CodBarras += "+";
                }
            }
            return CodBarras;
        }

        /// <summary>
        /// Expects exactly 12 digits and returns the encoded 13-digit text as a string, or an empty
        /// string boxed as object when the length or digit check fails. For "123456789012" the
        /// result is "1CDOFQR*ijabci+".
        /// </summary>
        public static object EANTrece(string valor)
        {
            // Comprueba que puede convertirse el valor de EAN-13
            // con datos válidos.
            object EANTrece = null;
            int K;
            int Ksum = 0;
            int Digito;
            string CodBarras;
            bool Par;
            EANTrece = "";
            if (valor.Length == 12)
            {
                // K reaches 13 only when every character passes the '0'–'9' test; a non-digit
                // resets it to 0.
                for (K = 1; K <= 12; K++)
                {
                    int VK = Convert.ToChar(valor.Substring(K - 1, 1));
                    if (VK < 48 || VK > 57)
                    {
                        K = 0;
                        break;
                    }
                }
                if (K == 13)
                {
                    // Generar el carácter de control.
                    for (K = 12; K >= 1; K += -2)
                    {
                        Ksum += Convert.ToInt32(valor.Substring(K - 1, 1));
                    }
                    // Positions 12, 10, …, 2 weigh 3 and 11, 9, …, 1 weigh 1. For "123456789012"
                    // that is (2+4+6+8+0+2)×3 = 66 plus 1+3+5+7+9+1 = 26, total 92, check digit
                    // (10 − 2) % 10 = 8.
                    Ksum *= 3;
                    for (K = 11; K >= 1; K += -2)
                    {
                        Ksum += Convert.ToInt32(valor.Substring(K - 1, 1));
                    }
                    valor += ((10 - Ksum % 10) % 10);
                    // Utilizando los datos de las tablas.
                    // Carácter de inicio.
                    CodBarras = valor.Substring(0, 1) + Convert.ToChar(65 + Convert.ToInt32(valor.Substring(1, 1)));
                    // The first digit is written as itself and is not otherwise encoded; it only
                    // picks, through the switch below, which of positions 3 to 7 use the 'A'-based
                    // letters and which use the 'K'-based ones. Position 2 always uses the 'A'
                    // letters.
                    Digito = Convert.ToInt32(valor.Substring(0, 1));
                    for (K = 3; K <= 7; K++)
                    {
                        // Compuebo si el carácter hay que convertirlo
                        // con codificación de Par o Impar.
                        Par = false;
                        // Par is true at every position for first digit 0, so a code starting with
                        // 0 uses only 'A' letters. For first digit 1, positions 3 and 5 are Par
                        // and 4, 6 and 7 are not: 3, 4, 5, 6, 7 become D, O, F, Q, R.
                        switch (K)
                        {
                            case 3:
                                switch (Digito)
                                {
                                    case 0:
                                    case 1:
                                    case 2:
                                    case 3:
                                        Par = true;
                                        break;
                                }
                                break;
                            case 4:
                                switch (Digito)
                                {
                                    case 0:
                                    case 4:
                                    case 7:
                                    case 8:
                                        Par = true;
                                        break;
                                }
                                break;
                            case 5:
                                switch (Digito)
                                {
                                    case 0:
                                    case 1:
                                    case 4:
                                    case 5:
                                    case 9:
                                        Par = true;
                                        break;
                                }
                                break;
                            case 6:
                                switch (Digito)
                                {
                                    case 0:
                                    case 2:
                                    case 5:
                                    case 6:
                                    case 7:
                                        Par = true;
                                        break;
                                }
                                break;
                            case 7:
                                switch (Digito)
                                {
                                    case 0:
                                    case 3:
                                    case 6:
                                    case 8:
                                    case 9:
                                        Par = true;
                                        break;
                                }
                                break;
                        }
                        if (Par)
                        {
                            CodBarras += Convert.ToChar(65 + Convert.ToInt32(valor.Substring(K - 1, 1)));
                        }
                        else
                        {
                            // 75 + digit gives 'K'..'T', a second letter set for the same digits.
                            CodBarras += Convert.ToChar(75 + Convert.ToInt32(valor.Substring(K - 1, 1)));
                        }
                    }
                    CodBarras += "*";
                    // Positions 8 to 13, the last being the check digit, always use the lowercase
                    // 'a'..'j' set.
                    for (K = 8; K <= 13; K++)
                    {
                        CodBarras += Convert.ToChar(97 + Convert.ToInt32(valor.Substring(K - 1, 1)));
                    }
                    CodBarras += "+";
                    return CodBarras;
                }
            }
            return EANTrece;
        }


        /// <summary>
        /// Accepts a 2- or 5-digit string and returns "[" followed by one letter per digit, with
        /// backslashes between them; any other length or a non-digit gives an empty string. Whether
        /// each digit gets its 'A'-based or 'K'-based letter is chosen from a pattern value V
        /// computed from the digits.
        /// </summary>
        public static string AddOn(string valor)
        {
            // Comprueba que puede convertirse el valor de EAN-2
            // o EAN-5 con datos válidos.
            int K;
            int V = 0;
            string CodBarras = "";
            if (valor.Length == 2 || valor.Length == 5)
            {
                for (K = 1; K <= valor.Length; K++)
                {
                    int VK = Convert.ToChar(valor.Substring(K - 1, 1));
                    if (VK < 48 || VK > 57)
                    {
                        // Breaking before the last character leaves CodBarras empty, since the
                        // text is only built on the last pass.
                        break;
                    }
                    // The text is built once the last character has passed the check.
                    if (K < valor.Length)
                        continue;
                    if (valor.Length == 2)
                    {
                        // For two digits V is 10 to 13, so it never collides with the 0–9 values
                        // of the five-digit case in the shared tables below; "12" gives 10 + 12 %
                        // 4 = 10.
                        V = 10 + Convert.ToInt32(valor) % 4;
                    }
                    else if (valor.Length == 5)
                    {
                        for (K = 5; K >= 1; K -= 2)
                        {
                            V += Convert.ToInt32(valor.Substring(K - 1, 1));
                        }
                        // Positions 1, 3 and 5 weigh 3 and positions 2 and 4 weigh 9. For "52495":
                        // (5+4+5)×3 = 42, plus 2×9 + 9×9 = 99, total 141, so V = 1.
                        V = ((V * 3) + (Convert.ToInt32(valor.Substring(1, 1)) * 9) + (Convert.ToInt32(valor.Substring(3, 1)) * 9)) % 10;
                    }
                    // Utilizando los datos de las tablas.
                    // Carácter de inicio.
                    CodBarras = "[";
                    // This loop reuses K and leaves it past the length, so the enclosing loop
                    // stops after this single build.
                    for (K = 1; K <= valor.Length; K++)
                    {
                        bool Impar = false;
                        // Each case tests V against the table for that position. V1 and V2 hold
                        // values for both lengths, while V3 to V5 are only reached by five-digit
                        // add-ons. For two digits, V 10 gives A A, 11 gives A K, 12 gives K A and
                        // 13 gives K K. For "52495", V = 1 gives "[P\C\O\J\F".
                        switch (K)
                        {
                            case 1:
                                int[] V1 = { 4, 5, 6, 7, 8, 9, 10, 11 };
                                foreach (int IntV1 in V1)
                                    if (IntV1 == V)
                                    {
                                        Impar = true; break;
                                    };
                                break;
                            case 2:
                                int[] V2 = { 1, 2, 3, 5, 6, 9, 10, 12 };
                                foreach (int IntV2 in V2)
                                    if (IntV2 == V)
                                    {
                                        Impar = true; break;
                                    };
                                break;
                            case 3:
                                int[] V3 = { 0, 2, 3, 6, 7, 8 };
                                foreach (int IntV3 in V3)
                                    if (IntV3 == V)
                                    {
                                        Impar = true; break;
                                    };
                                break;
                            case 4:
                                int[] V4 = { 0, 1, 3, 4, 8, 9 };
                                foreach (int IntV4 in V4)
                                    if (IntV4 == V)
                                    {
                                        Impar = true; break;
                                    };
                                break;
                            case 5:
                                int[] V5 = { 0, 1, 2, 4, 5, 7 };
                                foreach (int IntV5 in V5)
                                    if (IntV5 == V)
                                    {
                                        Impar = true; break;
                                    };
                                break;
                        }
                        if (Impar)
                        {
                            CodBarras += Convert.ToChar(65 + Convert.ToInt32(valor.Substring(K - 1, 1)));
                        }
                        else
                        {
                            CodBarras += Convert.ToChar(75 + Convert.ToInt32(valor.Substring(K - 1, 1)));
                        }
                        // A backslash (character 92) follows every digit except the last, so "12"
                        // with V 10 becomes "[B\C".
                        if ((valor.Length == 2 && K == 1) || (valor.Length == 5 && K < 5))
                        {
                            CodBarras += Convert.ToChar(92);
                        }
                    }
                }
            }
            return CodBarras;
        }
    }
}

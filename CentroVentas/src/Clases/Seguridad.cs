using System;
using System.Text;

namespace CentroVentas.Clases
{
    /// <summary>
    /// Static helpers that turn text into hash strings for stored keys. Each algorithm gives a
    /// different length and format, so a stored key only matches when it is rebuilt with the same
    /// method.
    /// </summary>
    class Seguridad
    {

        /// <summary>
        /// Genera un hash SHA1 en base a un string
        /// </summary>
        /// <param name="cadena">Texto</param>
        /// <returns>string Retorna el CypherText que representa la clave.</returns>
        public static String generarClaveSHA1(String cadena)
        {
            // The text is encoded as UTF-8 before hashing, so accented characters give different
            // bytes than the UTF-16 used by generarClaveMD5.
            System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();
            byte[] data = utf8.GetBytes(cadena);
            System.Security.Cryptography.SHA1CryptoServiceProvider sh1
                = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            byte[] hash = sh1.ComputeHash(data);
            StringBuilder CypherText = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // A byte below 16 prints as one hex digit with "x", so a zero is added first to
                // keep two characters per byte. For example, 0x0A gives "0a", not "a".
                if (hash[i] < 16)
                    CypherText.Append("0");
                CypherText.Append(hash[i].ToString("x"));
            }
            // The result is upper case, while the SHA256, SHA384 and SHA512 helpers return lower
            // case, so comparisons against these strings are case sensitive.
            return CypherText.ToString().ToUpper();
        }

        /// <summary>
        /// Genera un MD5 en base a un string de 128Bits
        /// </summary>
        /// <param name="cadena">Texto</param>
        /// <returns>string Retorna el CypherText que representa la clave.</returns>
        public static String generarClaveMD5(String cadena)
        {
            // UnicodeEncoding is UTF-16 little endian, two bytes per ASCII character, so this hash
            // differs from an MD5 of the UTF-8 bytes of the same text.
            System.Text.UnicodeEncoding encoding = new System.Text.UnicodeEncoding();
            System.Security.Cryptography.MD5CryptoServiceProvider md5Hasher = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] hashedDataBytes = md5Hasher.ComputeHash(encoding.GetBytes(cadena));
            // The 16-byte digest is returned as Base64, which is always 24 characters ending in
            // "==", not hex.
            return (Convert.ToBase64String(hashedDataBytes)); 
        }

        /// <summary>
        /// Genera un hash SHA256, en base a un string
        /// </summary>
        /// <param name="cadena">Texto</param>
        /// <returns>string, retorna el CypherText que representa la clave</returns>
        public static String generarClaveSHA256(String cadena)
        {
            System.Security.Cryptography.SHA256 mysha = new System.Security.Cryptography.SHA256Managed();

            byte[] data = mysha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(cadena));
            System.Text.StringBuilder CypherText = new System.Text.StringBuilder();
            // The "x2" format writes two lower-case hex digits per byte, so the 32-byte digest
            // becomes 64 characters.
            foreach (byte b in data)
            { CypherText.AppendFormat("{0:x2}", b); }
            return CypherText.ToString();
        }

        /// <summary>
        /// Genera un hash SHA384, en base a un string
        /// </summary>
        /// <param name="cadena">Texto</param>
        /// <returns>string, retorna el CypherText que representa la clave</returns>
        public static String generarClaveSHA384(String cadena)
        {
            System.Security.Cryptography.SHA384 mysha = new System.Security.Cryptography.SHA384Managed();
            byte[] data = mysha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(cadena));
            System.Text.StringBuilder CypherText = new System.Text.StringBuilder();
            // The 48-byte digest becomes 96 lower-case hex characters.
            foreach (byte b in data)
            { CypherText.AppendFormat("{0:x2}", b); }

            return CypherText.ToString();
        }

        /// <summary>
        /// Genera un hash SHA512, en base a un string
        /// </summary>
        /// <param name="cadena">Texto</param>
        /// <returns>string, retorna el CypherText que representa la clave</returns>
        public static String generarClaveSHA512(String cadena)
        {
            System.Security.Cryptography.SHA512 mysha = new System.Security.Cryptography.SHA512Managed();
            byte[] data = mysha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(cadena));
            System.Text.StringBuilder CypherText = new System.Text.StringBuilder();
            // The 64-byte digest becomes 128 lower-case hex characters.
            foreach (byte b in data)
            { CypherText.AppendFormat("{0:x2}", b); }

            return CypherText.ToString();
        }
    }
}

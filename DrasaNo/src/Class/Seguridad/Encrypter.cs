/*
 * Hashes a string with SHA-1, MD5, SHA-256, SHA-384 or SHA-512 and returns the digest as text. The
 * methods differ in input encoding and in output form, so a stored value can only be matched by
 * recomputing it with the same method.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace DrasaNo.Class.Seguridad
{
    public class Encrypter
    {
        /// <summary>
        /// Hashes the UTF-8 bytes and returns 40 uppercase hex characters; the zero added for bytes
        /// below 16 keeps every byte at two digits, so 0x0A becomes "0A".
        /// </summary>
        public static string generarClaveSHA1(string cadena)
        {
            UTF8Encoding myEnc = new UTF8Encoding();
            byte[] key = myEnc.GetBytes(cadena);
            SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider();
            byte[] result = sha.ComputeHash(key);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                if (result[i] < 16)
                    sb.Append("0");
                sb.Append(result[i].ToString("x"));
            }


            return sb.ToString().ToUpper();
        }
        /// <summary>
        /// Hashes the UTF-16 little-endian bytes of the string, not UTF-8, and returns the 16-byte
        /// digest as 24 Base64 characters rather than hex.
        /// </summary>
        public static string generarClaveMD5(string cadena)
        {
            UnicodeEncoding UE = new UnicodeEncoding();
            MD5CryptoServiceProvider MD = new MD5CryptoServiceProvider();
            byte[] hashBytes = MD.ComputeHash(UE.GetBytes(cadena));
            return Convert.ToBase64String(hashBytes);
        }
        /// <summary>
        /// Returns lowercase hex with two digits per byte: 64 characters here, 96 for SHA-384 and
        /// 128 for SHA-512.
        /// </summary>
        public static string generarClaveSHA256(string cadena)
        {
            SHA256 sha256 = new SHA256Managed();
            byte[] hash = sha256.ComputeHash(Encoding.UTF8.GetBytes(cadena));
            StringBuilder stringBuilder = new StringBuilder();
            foreach (byte b in hash)
            {
                stringBuilder.AppendFormat("{0:x2}", b);            
            }
            return stringBuilder.ToString();
        }
        public static string generarClaveSHA384(string cadena)
        {
            SHA384 sha384 = new SHA384Managed();
            byte[] hash = sha384.ComputeHash(Encoding.UTF8.GetBytes(cadena));
            StringBuilder stringBuilder = new StringBuilder();
            foreach (byte b in hash)
            {
                stringBuilder.AppendFormat("{0:x2}", b);
            }
            return stringBuilder.ToString();
        }
        public static string generarClaveSHA512(string cadena)
        {
            SHA512 sha512 = new SHA512Managed();
            byte[] hash = sha512.ComputeHash(Encoding.UTF8.GetBytes(cadena));
            StringBuilder stringBuilder = new StringBuilder();
            foreach (byte b in hash)
            {
                stringBuilder.AppendFormat("{0:x2}", b);
            }
            return stringBuilder.ToString();
        }
    }
}

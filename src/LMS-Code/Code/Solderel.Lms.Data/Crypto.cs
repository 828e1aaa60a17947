//<File_Header>
//****************************************************************************
// Project Name    :    LMS
// File Name       :    Crypto.cs
// Creation Date   :    25/08/2011
// Description     :    To decrypt the connection string.
//  
// Audit Trail     :    Date of Modification  Modified By         Description
//****************************************************************************
//</File_Header>

using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Solderel.Lms.Data
{
    public class Crypto
    {
        /// <summary>
        /// Encrypt and Decrypt both use these bytes as the DES key and as the IV, so a string only
        /// decrypts correctly if both calls use these same bytes.
        /// </summary>
        private static byte[] bytes = ASCIIEncoding.ASCII.GetBytes("KEY_HERE");

        public static string Encrypt(String sOriginalString)
        {
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            MemoryStream memStream = new MemoryStream();
            // Text written to writer passes through the crypto stream into memStream, so the
            // encrypted bytes collect in memStream.
            CryptoStream crpStream = new CryptoStream(memStream, cryptoProvider.CreateEncryptor(bytes, bytes), CryptoStreamMode.Write);
            StreamWriter writer = new StreamWriter(crpStream);
            writer.Write(sOriginalString);
            writer.Flush();
            // writer.Flush must come first so that all text reaches the crypto stream.
            // FlushFinalBlock then pads and writes the last DES block; without it the end of the
            // text would be missing from memStream.
            crpStream.FlushFinalBlock();
            writer.Flush();
            // GetBuffer returns the whole backing array, which can be longer than the data, so
            // only the first Length bytes are base64-encoded.
            return Convert.ToBase64String(memStream.GetBuffer(), 0, (int)memStream.Length);
        }

        public static string Decrypt(String sCryptedString)
        {
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            MemoryStream memStream = new MemoryStream(Convert.FromBase64String(sCryptedString));
            CryptoStream crpStream = new CryptoStream(memStream, cryptoProvider.CreateDecryptor(bytes, bytes), CryptoStreamMode.Read);
            StreamReader reader = new StreamReader(crpStream);
            // This reverses Encrypt: base64 text becomes bytes, the bytes are DES-decrypted as
            // they are read, and StreamReader turns them back into text. Input that is not valid
            // base64 throws in Convert.FromBase64String.
            return reader.ReadToEnd();
        }
    }//class ends
}//namespace ends

/*
 * Computes a file's MD5 digest and returns it as a lowercase hex string, wrapping any failure in a
 * new exception that carries the original message.
 */
using System;
using System.IO;
using System.Security.Cryptography;

public static class CsCommon
{
    public static string GetMd5HashFromFile(String fileName)
    {
        try
        {
            FileStream file = new FileStream(fileName, FileMode.Open);
            MD5 md5 = new MD5CryptoServiceProvider();
            Byte[] retVal = md5.ComputeHash(file);
            file.Close();

            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                // The "x2" format gives two lowercase hex digits per byte, so a 16-byte digest
                // becomes 32 characters.
                sb.Append(retVal[i].ToString("x2"));
            }

            return sb.ToString();
        }
        catch (Exception ex)
        {
            throw new Exception("GetMD5HashFromFile() fail,error:" + ex.Message);
        }
    }
}

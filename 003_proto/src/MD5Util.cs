/*
 * Static helpers that turn strings or bytes into a lowercase MD5 hex digest, a dash-separated hex
 * dump, or Base64 text.
 */
using System;
using System.Text;
using System.Security.Cryptography;
/// <summary>
/// MD5加密算法实现类
/// </summary>
public class MD5Util
{

    /// 对字符串进行加密处理
    public static string Encode(string input)
    {
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        // ASCII encoding maps each non-ASCII character to '?', so different non-ASCII strings can
        // give the same hash.
        byte[] inputBytes = Encoding.ASCII.GetBytes(input);

        byte[] hash = md5.ComputeHash(inputBytes);
        StringBuilder strBuils = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            // X2 gives two digits per byte, so the 16-byte hash becomes 32 characters, which are
            // lowercased at the end.
            strBuils.Append(hash[i].ToString("X2"));
        }
        return strBuils.ToString().ToLower();
    }

    /// <summary>
    /// 对byte型数组进行加密处理
    /// </summary>
    public static string Encode(byte[] inputBytes)
    {
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] hash = md5.ComputeHash(inputBytes);
        StringBuilder strBuils = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            strBuils.Append(hash[i].ToString("X2"));
        }
        return strBuils.ToString().ToLower();
    }

    /// <summary>
    /// 对字符串进行十六进制编码
    /// </summary>
    public static string HEX(string s, Encoding encoding)
    {
        StringBuilder strBuils = new StringBuilder();
        byte[] contents = encoding.GetBytes(s);
        foreach (byte bytess in contents)
        {
            // {0:X} does not pad, so the bytes 0x0A and 0xFF give "A-FF" once the trailing dash is
            // trimmed.
            strBuils.Append(string.Format("{0:X}-", bytess));
        }
        // Drops the last dash. On empty input the length is -1 and ToString throws
        // ArgumentOutOfRangeException.
        return strBuils.ToString(0, strBuils.Length - 1);
    }

    /// <summary>
    /// 对字节数组进行十六进制编码
    /// </summary>
    public static string HEX(byte[] ss)
    {
        StringBuilder strBuils = new StringBuilder();
        foreach (byte bytess in ss)
        {
            strBuils.Append(string.Format("{0:X}-", bytess));
        }
        return strBuils.ToString(0, strBuils.Length - 1);
    }
    /// <summary>
    /// Base64字符串转换
    /// </summary>
    public static string Base64(string str)
    {
      // Encoding.Default depends on the platform, so FromBase64 gets the same text back only where
      // both sides use the same default.
      byte[] bytes =System.Text.Encoding.Default.GetBytes(str);    
      return Convert.ToBase64String(bytes);  
    }
    /// <summary>
    /// Base64字符串转换
    /// </summary>
    public static string FromBase64(string base64)
    {
      byte[] bytes =Convert.FromBase64String(base64);
      return System.Text.Encoding.Default.GetString(bytes);
      

    }
}

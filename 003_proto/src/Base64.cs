using System;
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// 字符集
///  GBK:不同的能力不能识别的平台会可能会导致乱码
///  UTF8保证不同能力平台之间数据的传输稳定
/// 用于字符串转码的类
/// </summary>
public sealed class Base64
{
    /// <summary>
    /// 将字符串转换为Base64编码的字符串
    /// </summary>
    /// <returns>
    /// The base64.
    /// </returns>
    /// <param name='encode'>
    /// Encode.
    /// </param>
    /// <param name='source'>
    /// Source.
    /// </param>
    public static string EncodeBase64(Encoding encode, string source)
    {
        // If encoding fails, the error is logged and the source string is returned unchanged.
        string result = string.Empty;
        byte[] bytes = encode.GetBytes(source);
        try
        {
            result = Convert.ToBase64String(bytes);
        }
        catch (Exception ex)
        {
            Log.ETag("sys", "EncodeBase64 {0} stack {1}", ex.Message, ex.StackTrace);
            result = source;
        }
        return result;
    }
    /// <summary>
    /// Uses UTF-8, matching DecodeBase64(string), so a string round-trips between the two.
    /// </summary>
    public static string EncodeBase64(string source)
    {
        return EncodeBase64(Encoding.UTF8, source);
    }

    /// <summary>
    /// 将Base64编码的字符串转换为普通字符串
    /// </summary>
    /// <returns>
    /// The base64.
    /// </returns>
    /// <param name='encode'>
    /// Encode.
    /// </param>
    /// <param name='result'>
    /// Result.
    /// </param>
    public static string DecodeBase64(Encoding encode, string result)
    {
        string decode = string.Empty;
        // The input must be valid base64, because this conversion runs outside the try and a
        // malformed string throws to the caller.
        byte[] bytes = Convert.FromBase64String(result);
        try
        {
            decode = encode.GetString(bytes);
        }
        catch
        {
            // If the bytes cannot be read as text in the given encoding, the base64 input itself
            // is returned.
            decode = result;
        }
        return decode;
    }
    public static string DecodeBase64(string result)
    {
        return DecodeBase64(Encoding.UTF8, result);
    }
}

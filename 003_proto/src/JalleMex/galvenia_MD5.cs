/*
 * Hashes a string with MD5 and returns the digest as 32 lowercase hex characters.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace JalleMex
{
	public class galvenia_MD5
	{
		public galvenia_MD5()
		{
		}
		
		//MD5加密
		public static string MD5(string encryptString)
		{
			// Encoding.Default varies by runtime and platform, so non-ASCII input may hash
			// differently on different machines.
			byte[] result  = Encoding.Default.GetBytes(encryptString);
			MD5 md5 = new MD5CryptoServiceProvider();
			byte[] output  = md5.ComputeHash(result);
			string encryptResult = BitConverter.ToString(output).Replace("-","");
			return encryptResult.ToLower() ;
		}
	}
}

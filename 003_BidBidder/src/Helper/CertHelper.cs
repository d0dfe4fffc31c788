using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Bid.Bidder.Helper
{
    public static class CertHelper
    {
        public enum SignMethod
        {
            MD5,
            SHA1
        }

        /// <summary>
        /// Verifies a client's signature of a hash (hex): certificate is the client's X.509
        /// certificate (base64), signature the RSA signature of the hash under the method (base64).
        /// </summary>
        public static bool VerifySignData(string hash, string certificate, SignMethod method, string signature, out string error)
        {
            error = string.Empty;
            try
            {
                X509Certificate2 cert = new X509Certificate2(Convert.FromBase64String(certificate));
                RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)cert.PublicKey.Key;
                byte[] hashBytes = Enumerable.Range(0, hash.Length / 2).Select(i => Convert.ToByte(hash.Substring(2 * i, 2), 16)).ToArray();
                if (rsa.VerifyHash(hashBytes, CryptoConfig.MapNameToOID(method.ToString()), Convert.FromBase64String(signature)))
                {
                    return true;
                }
                error = "异常：投标文件电子签章验证失败";
            }
            catch (Exception e)
            {
                error = "异常：投标文件电子签章数据无效 " + e.Message;
            }
            return false;
        }
    }
}

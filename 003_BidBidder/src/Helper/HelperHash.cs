/*
 * Hashes a whole file by streaming it through MD5, SHA-1 or SHA-256 and returns the digest as hex
 * text.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Bid.Bidder.Data;

namespace Bid.Bidder.Helper
{
    public static class HelperHash
    {
        /// <summary>
        /// The file's hash in the given algorithm, as lower-case hex.
        /// </summary>
        public static string GetFileHash(string path, HashType type)
        {
            // Any type other than MD5 and SHA1 gets SHA-256.
            using (HashAlgorithm algorithm = type == HashType.MD5 ? (HashAlgorithm)MD5.Create() : type == HashType.SHA1 ? (HashAlgorithm)SHA1.Create() : SHA256.Create())
            using (Stream stream = File.OpenRead(path))
            {
                // Bytes AB 01 give "AB-01", then "ab01".
                return BitConverter.ToString(algorithm.ComputeHash(stream)).Replace("-", "").ToLower();
            }
        }
    }
}

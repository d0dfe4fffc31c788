using System;
using System.IO.Compression;

namespace Bid.Bidder.FileHelper
{
    public static class ZipHelper
    {
        /// <summary>
        /// Unzips zip into folder; false when it can't.
        /// </summary>
        public static bool UnZipFiles(string zip, string folder)
        {
            try
            {
                ZipFile.ExtractToDirectory(zip, folder);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

namespace Bid.Bidder.Helper
{
    public static class Common
    {
        /// <summary>
        /// In the special edition the checks list each fault in detail; off by default.
        /// </summary>
        public static bool SpecEdition;
    }
}

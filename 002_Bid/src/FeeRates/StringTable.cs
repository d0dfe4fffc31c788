namespace FeeRates
{
    /// <summary>
    /// Exists only so that the code builds: the original hides FeeRateDataSet's names behind this
    /// table, and none of them is decoded here. Every id gives an empty string.
    /// </summary>
    internal class StringTable
    {
        internal static string wibLw4Ncf(int id)
        {
            return "";
        }
    }
}

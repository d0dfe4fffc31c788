namespace Loader
{
    /// <summary>
    /// Exists only so that the code builds: the original hides the program's own strings (labels,
    /// control names, file names, element names) behind this call, and none of them is decoded
    /// here. Every id gives an empty string.
    /// </summary>
    public static class MemoryPatcher
    {
        public static string DecryptResourceString(int id)
        {
            return "";
        }
    }
}

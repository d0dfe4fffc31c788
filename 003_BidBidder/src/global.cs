using Bid.Common.Ctrls;

namespace Bid.Bidder
{
    /// <summary>
    /// The program's shared state.
    /// </summary>
    public class @global
    {
        /// <summary>
        /// The progress of the running check, made by the first dialog that needs it.
        /// </summary>
        public static ProgressAdapter pg;
    }
}

/*
 * Lists three check outcomes; crNone is the default, with value zero.
 */
namespace Bid.Bidder.GUI
{
    public enum CheckResult
    {
        crNone,
        crNeed,
        crPrompt
    }
}

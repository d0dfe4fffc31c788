/*
 * Names three hash algorithms by explicit codes; zero matches no member.
 */
namespace Bid.Bidder.Data
{
    public enum HashType
    {
        SHA256 = 1,
        MD5 = 2,
        SHA1 = 3
    }
}

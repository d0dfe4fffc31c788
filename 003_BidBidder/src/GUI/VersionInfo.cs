/*
 * Plain string fields for one version entry; a default instance leaves each null.
 */
namespace Bid.Bidder.GUI
{
    public struct VersionInfo
    {
        public string key;
        public string id;
        public string name;
        public string version;
        public string url;
        public string updateType;
        public string updateMmo;
    }
}

// Namespaces UC_Fees names and uses nothing from.
namespace Bid.Common.Settings
{
}

namespace Bid.Bidder.dlg
{
}

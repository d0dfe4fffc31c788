/*
 * Progress reporting: Start takes a message and count, Step a message, Finish ends.
 */
namespace Bid.Bidder.Helper
{
    public interface ILogger
    {
        #region 成员方法

        void Start(string msg, int count);

        void Step(string msg);

        void Finish();

        void ShowMessage(string msg);

        #endregion
    }
}

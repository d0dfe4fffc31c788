/*
 * Holds one project's descriptive fields as a mutable value type, so each assignment or argument
 * pass copies it and edits don't carry back.
 */
namespace Bid.Bidder.Data
{
    public struct PrjInfoParam
    {
        public int prjid;
        public string prjCode;
        public string prjName;
        public string prjAddr;
        public string prjContact;
        public double prjArea;
        public string prjInvestor;
        public string prjCorporate;
        public string prjWriteUnit;
        public string prjWriter;
        /// <summary>
        /// The write date is plain text, so no date format is enforced here.
        /// </summary>
        public string prjWriteDate;
        public string prjBDH;
        public string prjZBFW;
        public string prjMemo;
        public int prjMethodMode;
        public string prjPactMode;
    }
}

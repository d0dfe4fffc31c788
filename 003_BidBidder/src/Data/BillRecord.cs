/*
 * Holds one bill entry as a plain mutable record. Each public property reads and writes its own
 * private backing field with no checks or conversion, so a value comes back exactly as it was set
 * and nothing is derived. Until set, strings stay null, flags false and numbers 0.
 */
using System.Xml.Serialization;

namespace Bid.Bidder.Data
{
    /// <summary>
    /// Has only the implicit parameterless constructor, so an instance starts empty and is filled
    /// one property at a time.
    /// </summary>
    public class BillRecord
    {
        private string _BillGuid;
        private string _BillIdx;
        private string _BillCode;
        private string _BillName;
        /// <summary>
        /// The two flags are independent of the fields below: setting RCJName or RCJPrice does not
        /// change haveRCJ, and nothing here keeps them in step.
        /// </summary>
        private bool _haveRCJ;
        private bool _haveDE;
        private string _RCJName;
        private string _RCJSpec;
        private string _RCJUnit;
        private double _RCJPrice;
        private double _RCJAmount;
        /// <summary>
        /// Stored, not computed: with RCJPrice 2 and RCJAmount 3, RCJTotal stays 0 until it is set
        /// itself.
        /// </summary>
        private double _RCJTotal;
        private double _ZGPrice;
        /// <summary>
        /// Likewise, ZGTotal does not follow ZGPrice.
        /// </summary>
        private double _ZGTotal;

        public string BillGuid
        {
            get { return _BillGuid; }
            set { _BillGuid = value; }
        }

        public string BillIdx
        {
            get { return _BillIdx; }
            set { _BillIdx = value; }
        }

        public string BillCode
        {
            get { return _BillCode; }
            set { _BillCode = value; }
        }

        public string BillName
        {
            get { return _BillName; }
            set { _BillName = value; }
        }

        public bool haveRCJ
        {
            get { return _haveRCJ; }
            set { _haveRCJ = value; }
        }

        public bool haveDE
        {
            get { return _haveDE; }
            set { _haveDE = value; }
        }

        public string RCJName
        {
            get { return _RCJName; }
            set { _RCJName = value; }
        }

        public string RCJSpec
        {
            get { return _RCJSpec; }
            set { _RCJSpec = value; }
        }

        public string RCJUnit
        {
            get { return _RCJUnit; }
            set { _RCJUnit = value; }
        }

        public double RCJPrice
        {
            get { return _RCJPrice; }
            set { _RCJPrice = value; }
        }

        public double RCJAmount
        {
            get { return _RCJAmount; }
            set { _RCJAmount = value; }
        }

        public double RCJTotal
        {
            get { return _RCJTotal; }
            set { _RCJTotal = value; }
        }

        public double ZGPrice
        {
            get { return _ZGPrice; }
            set { _ZGPrice = value; }
        }

        public double ZGTotal
        {
            get { return _ZGTotal; }
            set { _ZGTotal = value; }
        }
    }
}

/*
 * Holds one priced entry's descriptive text and numeric amounts as plain settable values, plus a
 * list of the same type so entries can nest; nothing here is computed or checked.
 */
using System;
using System.Collections.Generic;

namespace Bid.Common.Data
{
 public   class PriceFx{
    /// <summary>
    /// A public field rather than a property, and it is never assigned here, so it stays null until
    /// a caller sets it; code that walks child entries must check for null first.
    /// </summary>
    public List<PriceFx>  PriceFxs;
        public int Type
        {
            get; set;
        }
        public int SubType
        {
            get; set;
        }
        public string Code
        {
            get; set;
        }
        public string Name
        {
            get; set;
        }
        public string SpecName
        {
            get; set;
        }
        public string Unit
        {
            get; set;
        }
        public double Amount
        {
            get; set;
        }
        public double Price
        {
            get; set;
        }
        /// <summary>
        /// Stored exactly as set; the class never derives it from Amount and Price, so any
        /// agreement between the three depends on whoever sets them.
        /// </summary>
        public double Total
        {
            get; set;
        }

        public double Rebate
        {
            get; set;
        }
        public double Commission
        {
            get; set;
        }
        public double Levy
        {
            get; set;
        }
        public double Surplus
        {
            get; set;
        }
        public double Cost
        {
            get; set;
        }
        public double Gross
        {
            get; set;
        }
        public double Limit
        {
            get; set;
        }
        public double WeightedCommission
        {
            get; set;
        }
        public bool Major
        {
            get; set;
        }
        public string Tag
        {
            get; set;
        }

    }
}

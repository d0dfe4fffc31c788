using System;

namespace Bid.Common
{
    /// <summary>
    /// 计算帮助
    /// </summary>
    public class CalcHlp
    {
        /// <summary>
        /// 保留两位小数 (halves round away from zero)
        /// </summary>
        public static double Dot2(double value)
        {
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 保留三位小数 (halves round away from zero)
        /// </summary>
        public static double Dot3(double value)
        {
            return Math.Round(value, 3, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Multiplies in decimal, so that a rate times a base price carries no binary rounding.
        /// </summary>
        public static decimal Multi36(double a, double b)
        {
            return (decimal)a * (decimal)b;
        }
    }
}

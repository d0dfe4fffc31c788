using System;
using System.Globalization;
using System.Windows.Forms;

namespace Bid.Common
{
    /// <summary>
    /// 类型转换
    /// </summary>
    public class ConvertType
    {
        /// <summary>
        /// null, DBNull and text that isn't a number give 0.
        /// </summary>
        public static double Convert2Double(object value)
        {
            if (value == null || value == DBNull.Value) return 0;
            if (value is IConvertible && !(value is string)) return Convert.ToDouble(value);
            double d;
            return double.TryParse(value.ToString(), NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : 0;
        }

        /// <summary>
        /// A bool, "true" in any case, or a non-zero number gives true; anything else false.
        /// </summary>
        public static bool Convert2bool(object value)
        {
            if (value == null || value == DBNull.Value) return false;
            if (value is bool) return (bool)value;
            bool b;
            if (bool.TryParse(value.ToString(), out b)) return b;
            return Convert2Double(value) != 0;
        }

        /// <summary>
        /// 工料机类别转为中文名称; a code that is no labour, material, machine, equipment or main
        /// material type is returned as it is.
        /// </summary>
        public static string ConvertGLJ2Chs(string glj)
        {
            switch (glj.ToLower())
            {
                case "rg": return "人工";
                case "cl": return "材料";
                case "jx": return "机械";
                case "sb": return "设备";
                case "zc": return "主材";
                default: return glj;
            }
        }

        /// <summary>
        /// 准备节点: keeps the first count nodes of the collection and removes the rest.
        /// </summary>
        public static void prepareNode(TreeNodeCollection nodes, int count)
        {
            while (nodes.Count > count)
            {
                nodes.RemoveAt(nodes.Count - 1);
            }
        }
    }
}

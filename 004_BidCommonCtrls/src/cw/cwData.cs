using System;
using System.Data;
using System.IO;
using System.Linq;

namespace Bid.Common.Ctrls.cw
{
    /// <summary>
    /// 常用词: the values a characteristic is commonly given, read from cwData.xml beside the
    /// program (a table Values with CHARACTERID and VALUE).
    /// </summary>
    [System.ComponentModel.DesignerCategory("Code")]
    public class cwData : DataSet
    {
        public cwData()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cwData.xml");
            if (File.Exists(file))
            {
                ReadXml(file);
            }
        }

        /// <summary>
        /// The values of a characteristic, or null when it has none.
        /// </summary>
        public string[] GetValues(string characterId)
        {
            DataTable values = Tables["Values"];
            if (values == null) return null;
            string[] items = values.Select("CHARACTERID='" + characterId.Replace("'", "''") + "'").Select(r => r["VALUE"].ToString()).ToArray();
            return items.Length == 0 ? null : items;
        }
    }
}

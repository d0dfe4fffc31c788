using System;
using System.Data;

namespace Bid.Common.Data
{
    /// <summary>
    /// 特殊数据: which names a characteristic allows. ConditionGroup gives a characteristic its
    /// condition group, Condition gives each condition of a group its stock limit (one of them
    /// the default), and Character lists the names a characteristic allows at each stock limit.
    /// </summary>
    [System.ComponentModel.DesignerCategory("Code")]
    [Serializable]
    public class SpecialData : DataSet
    {
        // Instance fields, as callers read them through an instance.
        public readonly string CHARACTER_KEY = "CHARACTERID";
        public readonly string CONDITIONGROUP_KEY_FIELD = "CONDITIONGROUPCODE";

        public SpecialData()
        {
            DataSetName = "SpecialData";
            DataTable group = Tables.Add("ConditionGroup");
            group.Columns.Add(CHARACTER_KEY, typeof(string));
            group.Columns.Add(CONDITIONGROUP_KEY_FIELD, typeof(string));
            DataTable condition = Tables.Add("Condition");
            condition.Columns.Add(CONDITIONGROUP_KEY_FIELD, typeof(string));
            condition.Columns.Add("CONDITIONCODE", typeof(string));
            condition.Columns.Add("STOCKLIMITVALUE", typeof(int));
            condition.Columns.Add("ISDEFAULT", typeof(bool)).DefaultValue = false;
            DataTable character = Tables.Add("Character");
            character.Columns.Add(CHARACTER_KEY, typeof(string));
            character.Columns.Add("STOCKLIMITVALUE", typeof(int));
            character.Columns.Add("PERSON_NAME", typeof(string));
        }

        public SpecialData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public DataTable ConditionGroup { get { return Tables["ConditionGroup"]; } }
        public DataTable Condition { get { return Tables["Condition"]; } }
        public DataTable Character { get { return Tables["Character"]; } }
    }
}

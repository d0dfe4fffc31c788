namespace FeeRates {
    using System;
    
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("Code")]
    internal class FeeRateDataSet : global::System.Data.DataSet {
        public const string ProjectIdName = "PrjID";
        public const string SetParaInfoName = "SetParaInfo";
        public const string SjFeeRateName = "SJFeeRate";
        public const string DecimalDigitsName = "DecDigits";
        public const string DocNumberName = "DocNumber";
        public const string FeeRateSetDataName = "FeeRateSetData";
        public const string SpecTypeName = "SpecType";
        public const string GlFeeRateName = "GLFeeRate";
        public const string LrFeeRateName = "LRFeeRate";
        public const string GcpwFeeRateName = "GCPWFeeRate";
        public const string ShbzFeeRateName = "SHBZFeeRate";
        public const string GjjFeeRateName = "GJJFeeRate";
        public const string FeeRateSetRelationName = "FeeRateSetRelation";
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FeeRateDataSet() {
            this.InitClass();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FeeRateDataSet(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitClass() {
            this.DataSetName = StringTable.wibLw4Ncf(40710);
            this.InitSetParaInfoTable();
            this.InitFeeRateSetRelationTable();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitSetParaInfoTable() {
            global::System.Data.DataTable table = new global::System.Data.DataTable(StringTable.wibLw4Ncf(40350));
            global::System.Data.DataColumnCollection columns = table.Columns;
            global::System.Data.DataColumn column = columns.Add(StringTable.wibLw4Ncf(40376), typeof(int));
            column = columns.Add(StringTable.wibLw4Ncf(40390), typeof(double));
            column.DefaultValue = 0;
            column = columns.Add(StringTable.wibLw4Ncf(40412), typeof(int));
            column.DefaultValue = 0;
            column = columns.Add(StringTable.wibLw4Ncf(40434), typeof(string));
            column.DefaultValue = "";
            this.Tables.Add(table);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitFeeRateSetRelationTable() {
            global::System.Data.DataTable table = new global::System.Data.DataTable(StringTable.wibLw4Ncf(40456));
            global::System.Data.DataColumnCollection columns = table.Columns;
            global::System.Data.DataColumn column = columns.Add(StringTable.wibLw4Ncf(40488), typeof(int));
            column = columns.Add(StringTable.wibLw4Ncf(40502), typeof(string));
            column.DefaultValue = "";
            column = columns.Add(StringTable.wibLw4Ncf(40522), typeof(double));
            column.DefaultValue = 0;
            column = columns.Add(StringTable.wibLw4Ncf(40544), typeof(double));
            column.DefaultValue = 0;
            column = columns.Add(StringTable.wibLw4Ncf(40566), typeof(double));
            column.DefaultValue = 0;
            column = columns.Add(StringTable.wibLw4Ncf(40592), typeof(double));
            column.DefaultValue = 0;
            column = columns.Add(StringTable.wibLw4Ncf(40618), typeof(double));
            column.DefaultValue = 0;
            this.Tables.Add(table);
            global::System.Data.DataColumn parentColumn = this.GetParentTable().Columns[StringTable.wibLw4Ncf(40642)];
            global::System.Data.DataColumn childColumn = this.GetChildTable().Columns[StringTable.wibLw4Ncf(40656)];
            this.Relations.Add(StringTable.wibLw4Ncf(40670), parentColumn, childColumn).Nested = true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public global::System.Data.DataTable GetParentTable() {
            return this.Tables[StringTable.wibLw4Ncf(40736)];
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public global::System.Data.DataTable GetChildTable() {
            return this.Tables[StringTable.wibLw4Ncf(40762)];
        }
    }
}

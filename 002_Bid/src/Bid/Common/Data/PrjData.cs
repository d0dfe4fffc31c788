/*
 * Builds, in code, a DataSet that holds one bid project. The parameterless constructor runs
 * InitClass, which creates twenty-one tables with typed columns, default values and AutoIncrement
 * keys. Most of these tables are tied by nested DataRelations to PrjInfo, PrjMethod, PrjOther,
 * PrjOtherFX or PrjSGJX. The public constants carry the table, column and relation names, and the
 * table properties look those tables up by name in Tables. PrjName, PrjMode, PrjID, ZbfName and
 * ZbFileDate read or write single values in the PrjInfo or FileInfo rows, UpdatePrjID rewrites the
 * project key in every table, PreparePrjData seeds fixed PrjOther rows, and XmlData moves the
 * whole content to and from a DiffGram string. The static CollectBillRCJ works only on tables
 * passed to it, scaling and grouping resource rows into a new summary table.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using Bid.Common.BasDal;

namespace Bid.Common.Data
{
    using System.ComponentModel;

    /// <summary>
    /// DesignerCategory("Code") makes Visual Studio open this DataSet subclass in the code editor
    /// rather than the component designer. Serializable, together with the constructor that takes
    /// SerializationInfo and StreamingContext, lets the dataset be restored through runtime
    /// serialization. In that case the tables and relations come from the stream, not from
    /// InitClass.
    /// </summary>
    [DesignerCategory("Code")]
    [Serializable]
    public class PrjData : DataSet
    {

        #region 标准工程表列名
        /// <summary>
        /// Names for the FileInfo table. InitFileInfoTable builds its four string columns and adds
        /// one row straight away, so ZbfName and ZbFileDate have a row to read from a freshly built
        /// PrjData.
        /// </summary>
        public const string FileInfo_TABLE = "FileInfo";
        public const string FileVersion_FIELD = "FileVersion";
        public const string ZBFName_FIELD = "ZBFName";
        public const string BidSoftID_FIELD = "BidSoftID";
        public const string ZBFileDate_FIELD = "ZBFileDate";
        /// <summary>
        /// Names for the PrjInfo table and its columns. An identifier does not always spell the
        /// stored name; for example, PrjGUID_FIELD holds "prjGUID" with a lower-case prefix. Code
        /// that indexes rows must use the constant's value, which is the name InitPrjInfoTable
        /// actually creates.
        /// </summary>
        public const string PrjInfo_TABLE = "PrjInfo";
        public const string PrjGUID_FIELD = "prjGUID";
        public const string PrjID_FIELD = "PrjID";
        public const string PrjCode_FIELD = "PrjCode";
        public const string PrjName_FIELD = "PrjName";
        public const string PrjAddr_FIELD = "PrjAddr";
        public const string PrjContact_FIELD = "PrjContact";
        public const string PrjInvestor_FIELD = "PrjInvestor";
        public const string PrjCorporate_FIELD = "PrjCorporate";
        public const string PrjWriteUnit_FIELD = "PrjWriteUnit";
        public const string PrjWriter_FIELD = "PrjWriter";
        public const string PrjWriteDate_FIELD = "PrjWriteDate";
        public const string PrjBillSum_FIELD = "PrjBillSum";
        public const string PrjMethodSum_FIELD = "PrjMethodSum";
        public const string PrjOtherSum_FIELD = "PrjOtherSum";
        public const string PrjEQBillSum_FIELD = "PrjEQBillSum";
        /// <summary>
        /// These three hold "PrjBillTotal", "PrjMethodTotal" and "PrjOtherTotal", which are columns
        /// separate from PrjBillSum, PrjMethodSum and PrjOtherSum above. InitPrjInfoTable creates
        /// both sets as doubles defaulting to 0, so writing one set never changes the other.
        /// </summary>
        public const string PrjBillSumTotal_FIELD = "PrjBillTotal";
        public const string PrjMethodSumTotal_FIELD = "PrjMethodTotal";
        public const string PrjOtherSumTotal_FIELD = "PrjOtherTotal";
        public const string PrjGFSum_FIELD = "PrjGFSum";
        public const string PrjSJSum_FIELD = "PrjSJSum";

        /// <summary>
        /// These rate names have no _FIELD suffix and hold the same strings as the Dtxm and
        /// PrjBill_ rate constants further down. PrjInfo, Dtxm and PrjBill each get double columns
        /// with exactly these names, defaulting to 0, so any of the three constant sets indexes any
        /// of the three tables.
        /// </summary>
        public const string PrjGLFFeeRate = "GLFFeeRate";
        public const string PrjLRFeeRate = "LRFeeRate";
        public const string PrjGF_GCPWFeeRate = "GF_GCPWFeeRate";
        public const string PrjGF_SHBZFeeRate = "GF_SHBZFeeRate";
        public const string PrjGF_SHBZ_GLFeeRate = "GF_SHBZ_GLFeeRate";
        public const string PrjGF_SHBZ_SCFeeRate = "GF_SHBZ_SCFeeRate";
        public const string PrjGF_GJJFeeRate = "GF_GJJFeeRate";
        public const string PrjGF_HDGLFeeRate = "GF_HDGLFeeRate";
        public const string PrjSJFeeRate = "SJFeeRate";


        /// <summary>
        /// PrjRGF through PrjTotal and PrjArea are doubles defaulting to 0. PrjCTotal, by contrast,
        /// is created as a string defaulting to "", so reading it as a number takes a conversion.
        /// </summary>
        public const string PrjRGF_FIELD = "PrjRGF";
        public const string PrjCLF_FIELD = "PrjCLF";
        public const string PrjJXF_FIELD = "PrjJXF";
        public const string PrjTotal_FIELD = "PrjTotal";
        public const string PrjCTotal_FIELD = "PrjCTotal";
        public const string PrjArea_FIELD = "PrjArea";
        public const string PrjMemo_FIELD = "PrjMemo";
        public const string PrjCreateDate_FIELD = "PrjCreateDate";
        /// <summary>
        /// The stored names of PrjDistributed_FIELD and PrjChanged_FIELD begin with a lower-case
        /// "prj". InitPrjInfoTable creates both as bool columns defaulting to false.
        /// </summary>
        public const string PrjDistributed_FIELD = "prjDistributed";
        public const string PrjBDH_FIELD = "PrjBDH";
        public const string PrjZBFW_FIELD = "PrjZBFW";
        public const string PrjMethodMode_FIELD = "PrjMethodMode";
        public const string PrjPactMode_FIELD = "PrjPactMode";
        public const string PrjPriceMode_FIELD = "PrjPriceMode";
        public const string PrjDbSource_FIELD = "PrjDbSource";
        public const string PrjFeeBase_FIELD = "PrjFeeBase";
        public const string PrjBidCorporate_FIELD = "PrjBidCorporate";
        public const string PrjBidder_FIELD = "PrjBidder";
        public const string PrjBidderSN_FIELD = "PrjBidderSN";
        public const string PrjBidMemo_FIELD = "PrjBidMemo";
        public const string PrjBidDate_FIELD = "PrjBidDate";
        public const string PrjBidGQ_FIELD = "PrjBidGQ";
        public const string PrjBidZLDJ_FIELD = "PrjBidZLDJ";
        public const string PrjBidYLL_FIELD = "PrjBidYLL";
        public const string PrjOutLabour_FIELD = "PrjOutLabour";
        public const string PrjOtherLabour_FIELD = "PrjOtherLabour";
        public const string PrjGLF_FIELD = "PrjGLF";
        public const string PrjLR_FIELD = "PrjLR";
        public const string PrjSJ_FIELD = "PrjSJ";
        public const string PrjBidWriteUnit_FIELD = "PrjBidWriteUnit";
        public const string PrjBidWriter_FIELD = "PrjBidWriter";
        public const string PrjBidWriteDate_FIELD = "PrjBidWriteDate";
        public const string PrjBidPM_FIELD = "PrjBidPM";
        public const string PrjBidPMTel_FIELD = "PrjBidPMTel";
        public const string PrjBidPMCardID_FIELD = "PrjBidPMCardID";
        public const string PrjBidQTCN_FIELD = "PrjBidQTCN";
        public const string PrjChanged_FIELD = "prjChanged";
        public const string PrjOffSet_FIELD = "prjOS";
        public const string PrjCryptStr_FIELD = "prjCT";
        public const string PrjGFTotal_FIELD = "GFTotal";
        public const string PrjSJTotal_FIELD = "SJTotal";
        public const string PrjChecker_FIELD = "prjChecker";
        public const string PrjCheckDate_FIELD = "prjCheckDate";
        public const string PrjRefTotal_FIELD = "prjRefTotal";
        public const string PrjCRefTotal_FIELD = "prjCRefTotal";
        public const string PrjWriteManager_FIELD = "prjWriteManager";
        /// <summary>
        /// PrjSoftVersion_FIELD is the "prjVersion" string column of PrjInfo, defaulting to "". It
        /// is separate from FileVersion in FileInfo, whose default is "1.0".
        /// </summary>
        public const string PrjSoftVersion_FIELD = "prjVersion";
        public const string PrjMode_FIELD = "prjMode";
        public const string PrjCodeVer_FIELD = "prjCodeVer";
        public const string PrjFeeRuleDoc_FIELD = "PrjFeeRuleDoc";

        public const string PrjSJArae_FIELD = "PrjSJArae"; //规费缴纳地区
        public const int cst_MBInMethod = 0;
        public const int cst_MBInPart = 1;
        public const int cst_MBInWorkInfo = 2;
        /// <summary>
        /// Names for the BNCH table. BNCH has no PrjID column and takes part in no relation, so
        /// UpdatePrjID passes over it, and WriteXml writes its rows directly under the dataset
        /// element instead of inside a PrjInfo element.
        /// </summary>
        public const string BNCH_TABLE = "BNCH";
        public const string BNCHID_FIELD = "BNCHID";
        public const string BNCHSN_FIELD = "BNCHSN";
        public const string BNCHDWMC_FIELD = "BNCHDWMC";
        public const string BNCHValue_FIELD = "BNCHValue";
        public const string BNCHDate_FIELD = "BNCHDate";
        /// <summary>
        /// In InitBNCHTable only HostName of these four columns gets a DefaultValue, so HDD, CPU
        /// and MAC start as DBNull on every new BNCH row.
        /// </summary>
        public const string HDD_FIELD = "HDD";
        public const string CPU_FIELD = "CPU";
        public const string MAC_FIELD = "MAC";
        public const string HostName_FIELD = "HostName";
        /// <summary>
        /// The Dtxm table is stored as "Dtxm". The first five sum columns are spelled with an
        /// upper-case "DTXM" prefix, while DtxmSum and the later ones use "Dtxm", as the values
        /// show.
        /// </summary>
        public const string DtxmData_TABLE = "Dtxm";
        public const string DtxmID_FIELD = "DtxmID";
        public const string DtxmName_FIELD = "DtxmName";
        public const string DtxmBillSum_FIELD = "DTXMBillSum";
        public const string DtxmMethodSum_FIELD = "DTXMMethodSum";
        public const string DtxmOtherSum_FIELD = "DTXMOtherSum";
        public const string DtxmGFSum_FIELD = "DTXMGFSum";
        public const string DtxmSJSum_FIELD = "DTXMSJSum";

        /// <summary>
        /// DtxmSum and the DtxmSingle...Sum columns are doubles. DtxmSingleCSum and DtxmCSum, noted
        /// below, are strings defaulting to "", so they carry text rather than numbers.
        /// </summary>
        public const string DtxmSum_FIELD = "DtxmSum";
        public const string DtxmSingleBillSum_FIELD = "DtxmSingleBillSum";
        public const string DtxmSingleMethodSum_FIELD = "DtxmSingleMethodSum";
        public const string DtxmSingleOtherSum_FIELD = "DtxmSingleOtherSum";
        public const string DtxmSingleGFSum_FIELD = "DtxmSingleGFSum";
        public const string DtxmSingleSJSum_FIELD = "DtxmSingleSJSum";

        //实体表中仅保留单项工程工料机合价汇总为汇总字段
        public const string DtxmSingleSum_FIELD = "DtxmSingleSum";

        //单独的含税表汇总值
        public const string DtxmSingleCSum_FIELD = "DtxmSingleCSum";

        //单项工程汇总含税
        public const string DtxmCSum_FIELD = "DtxmCSum";

        public const string DtxmCount_FIELD = "DtxmCount";

        /// <summary>
        /// ManageNodeID, ParentID and IdxCode are the same three strings in Dtxm, PrjBill,
        /// PrjMethod, PrjOther, PrjOtherFX and LXXM. They are plain string columns defaulting to
        /// "", and no DataRelation uses them, so the dataset enforces no link between their values.
        /// </summary>
        public const string DtxmManageNodeID_FIELD = "ManageNodeID";
        public const string DtxmParentID_FIELD = "ParentID";
        public const string DtxmIdxCode_FIELD = "IdxCode";

        /// <summary>
        /// These are the same strings as the PrjInfo rate names, because InitDtxmTable gives Dtxm
        /// identical rate columns.
        /// </summary>
        public const string DtxmGLFFeeRate = "GLFFeeRate";
        public const string DtxmLRFeeRate = "LRFeeRate";
        public const string DtxmGF_GCPWFeeRate = "GF_GCPWFeeRate";
        public const string DtxmGF_SHBZFeeRate = "GF_SHBZFeeRate";
        public const string DtxmGF_SHBZ_GLFeeRate = "GF_SHBZ_GLFeeRate";
        public const string DtxmGF_SHBZ_SCFeeRate = "GF_SHBZ_SCFeeRate";
        public const string DtxmGF_GJJFeeRate = "GF_GJJFeeRate";
        public const string DtxmGF_HDGLFeeRate = "GF_HDGLFeeRate";
        public const string DtxmSJFeeRate = "SJFeeRate";


        public const string DtxmRGF_FIELD = "DtxmRGF";
        public const string DtxmCLF_FIELD = "DtxmCLF";
        public const string DtxmJXF_FIELD = "DtxmJXF";
        /// <summary>
        /// Relation names are passed to Relations.Add. The same strings find a relation again
        /// through Relations[name] and can be given to GetChildRows or GetParentRow on a row.
        /// </summary>
        public const string PrjDtxm_Relation = "PrjDtxmRelation";
        /// <summary>
        /// The bill table is stored as "PrjBill", and the prjBillData property returns it. Its rows
        /// hang under PrjInfo only, by PrjID, through PrjBillRelation.
        /// </summary>
        public const string PrjBillData_TABLE = "PrjBill";
        public const string BillDataID_FIELD = "BillDataID";
        public const string BillDataName_FIELD = "BillDataName";
        public const string BillDataCode_FIELD = "BillDataCode";
        public const string BillDataSum_FIELD = "BillDataSum";
        public const string BillDataDoc_FIELD = "BillDataDoc";
        public const string BillDataMemo_FIELD = "BillDataMemo";
        public const string BillDataCreateDate_FIELD = "BillDataCreateDate";
        public const string IsDistributed_FIELD = "IsDistributed";
        public const string PrjBill_Relation = "PrjBillRelation";
        public const string PrjBill_ManageNodeID = "ManageNodeID";
        public const string PrjBill_ParentID = "ParentID";
        public const string PrjBill_IdxCode = "IdxCode";
        public const string PrjBill_SpecType = "SpecType";

        public const string PrjBill_GLFFeeRate = "GLFFeeRate";
        public const string PrjBill_LRFeeRate = "LRFeeRate";
        public const string PrjBill_GF_GCPWFeeRate = "GF_GCPWFeeRate";
        public const string PrjBill_GF_SHBZFeeRate = "GF_SHBZFeeRate";
        public const string PrjBill_GF_SHBZ_GLFeeRate = "GF_SHBZ_GLFeeRate";
        public const string PrjBill_GF_SHBZ_SCFeeRate = "GF_SHBZ_SCFeeRate";
        public const string PrjBill_GF_GJJFeeRate = "GF_GJJFeeRate";
        public const string PrjBill_GF_HDGLFeeRate = "GF_HDGLFeeRate";
        public const string PrjBill_SJFeeRate = "SJFeeRate";

        /// <summary>
        /// BillRGF, BillCLF and BillJXF are doubles defaulting to 0 in PrjBill. They parallel
        /// PrjRGF, PrjCLF and PrjJXF in PrjInfo and DtxmRGF, DtxmCLF and DtxmJXF in Dtxm.
        /// </summary>
        public const string PrjBillRGF_FIELD = "BillRGF";
        public const string PrjBillCLF_FIELD = "BillCLF";
        public const string PrjBillJXF_FIELD = "BillJXF";
        public const string PrjBillTotal_FIELD = "BillTotal";
        public const string PrjBillFBFXTotal_FIELD = "BillFBXFTotal"; //分部分项总合价
        public const string PrjBillCSXMTotal_FIELD = "BillCSXMTotal"; //措施项目总和价
        /// <summary>
        /// PrjMethod uses short generic column names such as Code, Name, Units, Price, Amount and
        /// Total. The same strings name columns in PrjRCJPrice, PrjMajorRCJ, PrjSGJX, PrjSGJXCost,
        /// PrjEQBill and LXXM, so a bare "Code" or "Total" says nothing about which table it
        /// belongs to.
        /// </summary>
        public const string PrjMethod_TABLE = "PrjMethod";
        public const string PrjMethodID_FIELD = "PrjMethodID";
        public const string PrjMethodRowNum_FIELD = "RowNum";
        public const string PrjMethodBillCode_FIELD = "BillCode";
        public const string PrjMethodCode_FIELD = "Code";
        public const string PrjMethodOriginCode_FIELD = "OriginCode";
        public const string PrjMethodName_FIELD = "Name";
        public const string Price_Field = "Price";
        public const string PrjMethodUnits_FIELD = "Units";
        public const string PrjMethodAmount_FIELD = "Amount";
        public const string PrjMethodArea_FIELD = "Area";
        public const string PrjMethodHeight_FIELD = "Height";
        public const string PrjMethodTotal_FIELD = "Total";
        public const string PrjMethodMemos_FIELD = "Memos";
        public const string PrjMethodAttrib_FIELD = "Attrib";
        public const string PrjMethodLevels_FIELD = "Levels";
        /// <summary>
        /// PrjMethodbNeedFx_FIELD and bNeedFx_FIELD hold the same string. A bool column of that
        /// name, defaulting to false, exists in both PrjMethod and PrjOtherFX.
        /// </summary>
        public const string PrjMethodbNeedFx_FIELD = "bNeedFx";
        public const string bNeedFx_FIELD = "bNeedFx";
        public const string PrjMethodbBidAdd_FIELD = "bBidAdd";
        public const string PrjMethodCalcBase_FIELD = "CalcBase";
        public const string PrjMethodFeeRate_FIELD = "FeeRate";
        public const string PrjMethodJobContent_FIELD = "JobContent";
        public const string PrjMethodJobIdentity_FIELD = "JobIdentity";
        public const string PrjMethodCalcTotal_FIELD = "CalcTotal";
        public const string PrjMethodGLF_Field = "GLF";
        public const string PrjMethodLR_Field = "LR";
        public const string PrjMethodbValueMX_FIELD = "bValueMX";
        public const string PrjMethod_Relation = "PrjMethodRelation";
        /// <summary>
        /// cst_AutoMB holds a text value, not a table or column name.
        /// </summary>
        public const string cst_AutoMB = "自动模板";
        /// <summary>
        /// ManageNodeID, MeasuresNodeID, ParentID, IdxCode, Type and BudgetRelation are strings
        /// defaulting to "" in PrjMethod. Of these, only MeasuresNodeID and BudgetRelation occur in
        /// no other table.
        /// </summary>
        public const string PrjMethodManageNodeID_FIELD = "ManageNodeID";
        public const string PrjMethodMeasuresNodeID_FIELD = "MeasuresNodeID";
        public const string PrjMethodParentID_FIELD = "ParentID";
        public const string PrjMethodIdxCode_FIELD = "IdxCode";
        public const string PrjMethodType_FIELD = "Type";
        public const string PrjMethodBudgetRelation_FIELD = "BudgetRelation";
        public const string PrjMethodRGF_FIELD = "RGF";
        public const string PrjMethodCLF_FIELD = "CLF";
        public const string PrjMethodJXF_FIELD = "JXF";
        /// <summary>
        /// calcBaseAmt is created without a DefaultValue, so a new PrjMethod row holds DBNull there
        /// until a value is set, and a direct (double) cast of that cell would throw.
        /// </summary>
        public const string PrjMethodCalcBaseAmt_FIELD = "calcBaseAmt";
        public const string PrjMethodPrintFx_FIELD = "PrintFx";
        /// <summary>
        /// Names for the PrjMethodRCJ table. Most columns carry the MethodRCJ prefix, but bZC,
        /// bZbrAdd, bFixedPrice and BasicListID do not. The bool flags default to false.
        /// CollectBillRCJ reads many of these same column names from the DeRCJ table it is given.
        /// </summary>
        public const string PrjMethodRCJ_TABLE = "PrjMethodRCJ";
        public const string PrjMethodRCJID_FIELd = "MethodRCJID";
        public const string PrjMethodRCJCode_FIELD = "MethodRCJCode";
        public const string PrjMethodRCJName_FIELD = "MethodRCJName";
        public const string PrjMethodRCJSpecName_FIELD = "MethodRCJSpecName";
        public const string PrjMethodRCJUnits_FIELD = "MethodRCJUnits";
        public const string PrjMethodRCJAmount_FIELD = "MethodRCJAmount";
        public const string PrjMethodRCJPrice_FIELD = "MethodRCJPrice";
        public const string PrjMethodRCJZbrPrice_FIELD = "MethodRCJZbrPrice";
        public const string PrjMethodRCJZbrAmount_FIELD = "MethodRCJZbrAmount";
        public const string PrjMethodRCJTotal_FIELD = "MethodRCJTotal";
        public const string PrjMethodRCJAttrib_FIELD = "MethodRCJAttrib";
        public const string PrjMethodRCJFBType_FIELD = "MethodRCJFBType";
        public const string PrjMethodRCJFBPerson_FIELD = "MethodRCJFBPerson";
        public const string PrjMethodRCJSHAddr_FIELD = "MethodRCJSHAddr";
        public const string PrjMethodRCJSHMode_FIELD = "MethodRCJSHMode";
        public const string PrjMethodRCJbMajor_FIELD = "MethodRCJbMajor";
        public const string PrjMethodRCJbZC_FIELD = "bZC";
        public const string bZbrAdd_FIELD = "bZbrAdd";
        public const string bFixedPrice_FIELD = "bFixedPrice";
        /// <summary>
        /// PrjMethodBasicListID_FIELD, PrjRCJPriceBasicListId_FIELD and
        /// PrjMajorRCJBasicListID_FIELD all hold "BasicListID", a string column defaulting to "" in
        /// PrjMethodRCJ, PrjRCJPrice and PrjMajorRCJ.
        /// </summary>
        public const string PrjMethodBasicListID_FIELD = "BasicListID";
        public const string PrjMethodRCJ_Relation = "PrjMethodRCJRelation";
        /// <summary>
        /// The stored table name ends in "De" with a lower-case e, while the constants spell DE.
        /// Each PrjMethodDe row belongs to a PrjMethod row through PrjMethodID, by
        /// PrjMethodDeRelation.
        /// </summary>
        public const string PrjMethodDE_TABLE = "PrjMethodDe";
        public const string PrjMethodDEID_FIELD = "MethodDeID";
        public const string PrjMethodDECode_FIELD = "MethodDeCode";
        public const string PrjMethodDEName_FIELD = "MethodDeName";
        public const string PrjMethodDEUnit_FIELD = "MethodDeUnit";
        public const string PrjMethodDEAmount_FIELD = "MethodDeAmount";
        public const string PrjMethodDEPrice_FIELD = "MethodDePrice";
        public const string PrjMethodDETotal_FIELD = "MethodDeTotal";
        public const string PrjMethodDERGF_FIELD = "MethodDeRGF";
        public const string PrjMethodDECLF_FIELD = "MethodDeCLF";
        public const string PrjMethodDEJXF_FIELD = "MethodDeJXF";
        public const string PrjMethodDEGLF_FIELD = "MethodDeGLF";
        public const string PrjMethodDELR_FIELD = "MethodDeLR";
        public const string PrjMethodDEFXF_FIELD = "MethodDeFXF";
        public const string PrjMethodDE_Relation = "PrjMethodDeRelation";
        /// <summary>
        /// Names for the PrjOther table, whose rows hang under PrjInfo by PrjID. The pair (PrjID,
        /// PrjOtherID) is the parent key for PrjOtherFX rows.
        /// </summary>
        public const string PrjOther_TABLE = "PrjOther";
        public const string PrjOtherID_FIELD = "PrjOtherID";
        public const string PrjOtherCode_FIELD = "PrjOtherCode";
        public const string PrjOtherName_FIELD = "PrjOtherName";
        public const string PrjOtherMemo_FIELD = "PrjOtherMemo";
        /// <summary>
        /// TBPrice is a double defaulting to 0 in both PrjOther and PrjOtherFX, next to the Price
        /// column that Price_Field names.
        /// </summary>
        public const string TBPrice_FIELD = "TBPrice";
        public const string PrjOther_Relation = "PrjOtherRelation";
        public const string PrjOther_ManageNodeID = "ManageNodeID";
        public const string PrjOther_OtherNodeID = "OtherNodeID";
        public const string PrjOther_ParentID = "ParentID";
        public const string PrjOther_IdxCode = "IdxCode";
        public const string PrjOther_Type = "Type";
        /// <summary>
        /// Names for PrjOtherFX. A row points at its PrjOther parent by both PrjID and PrjOtherID,
        /// and in turn is the parent of LXXM rows by those two plus PrjOtherFXID.
        /// </summary>
        public const string PrjOtherFX_TABLE = "PrjOtherFX";
        public const string PrjOtherFXID_FIELD = "PrjOtherFXID";
        public const string PrjOtherFXCode_FIELD = "PrjOtherFXCode";
        public const string PrjOtherFXName_FIELD = "PrjOtherFXName";
        public const string PrjOtherFX_Relation = "PrjOtherFXRelation";
        public const string PrjOtherFXMemo_FIELD = "PrjOtherFXMemo";
        public const string PrjOtherFXbBidAdd_FIELD = "bBidAdd";
        public const string PrjOtherFXFBType_FIELD = "PrjOtherFXFBType";
        public const string PrjOtherFXFBPerson_FIELD = "PrjOtherFXFBPerson";
        /// <summary>
        /// ItemVal and Rate are doubles defaulting to 0 and exist only in PrjOtherFX.
        /// </summary>
        public const string PrjOther_ItemVal = "ItemVal";
        public const string PrjOther_Rate = "Rate";
        /// <summary>
        /// Names for the LXXM table. Its rows hang under PrjOtherFX through the three-column
        /// LXXMRelation on PrjID, PrjOtherID and PrjOtherFXID.
        /// </summary>
        public const string LXXM_TABLE = "LXXM";
        public const string LXXMID_FIELD = "LXXMID";
        public const string LXXMRowNum_FIELD = "RowNum";
        public const string LXXMAttrib_FIELD = "Attrib";
        public const string LXXMName_FIELD = "Name";
        public const string LXXMUnits_FIELD = "Units";
        public const string LXXMPrice_FIELD = "Price";
        public const string LXXMAmount_FIELD = "Amount";
        public const string LXXMTotal_FIELD = "Total";
        /// <summary>
        /// bBidAdd_FIELD, PrjMethodbBidAdd_FIELD, PrjOtherFXbBidAdd_FIELD and
        /// PrjEQBillbBidAdd_FIELD all hold "bBidAdd", a bool column found in PrjMethod, PrjOtherFX,
        /// LXXM and PrjEQBill.
        /// </summary>
        public const string bBidAdd_FIELD = "bBidAdd";
        public const string LXXMFBType_FIELD = "FBType";
        public const string LXXMFBPerson_FIELD = "FBPerson";
        public const string LXXMSpec_FIELD = "Spec";
        public const string LXXM_Relation = "LXXMRelation";
        /// <summary>
        /// Names for PrjFee. Each row hangs under PrjInfo by PrjID and gets its own AutoIncrement
        /// PrjFeeID.
        /// </summary>
        public const string PrjFee_TABLE = "PrjFee";
        public const string PrjFeeID_FIELd = "PrjFeeID";
        public const string PrjFeeRowNum_FIELD = "PrjFeeRowNum";
        public const string PrjFeeName_FIELD = "PrjFeeName";
        public const string PrjFee_Relation = "PrjFeeRelation";
        /// <summary>
        /// Names for PrjRCJPrice. Its Total column is an expression column that PrjData computes
        /// from Price and Amount, as set up in InitPrjRCJPriceTable.
        /// </summary>
        public const string PrjRCJPrice_TABLE = "PrjRCJPrice";
        public const string PrjRCJPriceID_FIELd = "PrjRCJPriceID";
        public const string PrjRCJPriceRowNum_FIELD = "RowNum";
        /// <summary>
        /// BillCode is a string column in PrjMethod, PrjRCJPrice and PrjMajorRCJ, and BillRowCode
        /// is one in the last two. CollectBillRCJ matches rows on BillRowCode between the tables it
        /// receives.
        /// </summary>
        public const string BillCode_FIELD = "BillCode";
        public const string BillRowCode_FIELD = "BillRowCode";
        public const string PrjRCJPriceCode_FIELD = "Code";
        public const string PrjRCJPriceName_FIELD = "Name";
        public const string PrjRCJPriceSpecName_FIELD = "SpecName";
        public const string PrjRCJPriceUnits_FIELD = "Units";
        public const string PrjRCJPriceAmount_FIELD = "Amount";
        public const string PrjRCJPriceTotal_FIELD = "Total";
        /// <summary>
        /// bFixedPrice_Field and bFixedPrice_FIELD hold the same string. A bool column of that
        /// name, defaulting to false, exists in PrjMethodRCJ, PrjRCJPrice and PrjMajorRCJ.
        /// </summary>
        public const string bFixedPrice_Field = "bFixedPrice";
        public const string PrjRCJPriceAttrib_FIELD = "Attrib";
        public const string PrjRCJPriceBasicListId_FIELD = "BasicListID";
        public const string SrcAttrib_FIELD = "SrcAttrib";
        public const string PrjRCJPrice_Relation = "PrjRCJPriceRelation";
        public const string PrjRCJFBType_FIELD = "FBType";
        public const string PrjRCJFBPerson_FIELD = "FBPerson";
        public const string PrjRCJSHAddr_FIELD = "SHAddr";
        public const string PrjRCJSHMode_FIELD = "SHMode";

        public const string bDZCL_FIELD = "bDZCL"; //专业暂定材料

        /// <summary>
        /// Names for PrjMajorRCJ, which has the same layout as PrjRCJPrice apart from bDZCL. Its
        /// Total is also computed as Price*Amount.
        /// </summary>
        public const string PrjMajorRCJ_TABLE = "PrjMajorRCJ";
        public const string PrjMajorRCJID_FIELd = "PrjMajorRCJID";
        public const string PrjMajorRCJRowNum_FIELD = "RowNum";
        public const string PrjMajorRCJCode_FIELD = "Code";
        public const string PrjMajorRCJName_FIELD = "Name";
        public const string PrjMajorRCJSpecName_FIELD = "SpecName";
        public const string PrjMajorRCJUnits_FIELD = "Units";
        public const string PrjMajorRCJAmount_FIELD = "Amount";
        public const string PrjMajorRCJTotal_FIELD = "Total";
        public const string PrjMajorRCJAttrib_FIELD = "Attrib";
        public const string PrjMajorRCJFBType_FIELD = "FBType";
        public const string PrjMajorRCJFBPerson_FIELD = "FBPerson";
        public const string PrjMajorRCJSHAddr_FIELD = "SHAddr";
        public const string PrjMajorRCJSHMode_FIELD = "SHMode";
        public const string PrjMajorRCJBasicListID_FIELD = "BasicListID";
        public const string PrjMajorRCJ_Relation = "PrjMajorRCJRelation";
        /// <summary>
        /// The stored table name is spelled "PrjCortrolParam", and it must be used exactly so,
        /// since Tables looks tables up by this string.
        /// </summary>
        public const string PrjCortrolParam_TABLE = "PrjCortrolParam";
        public const string PrjCortrolParamSteelA_FIELD = "SteelA";
        public const string PrjCortrolParamSteelB_FIELD = "SteelB";
        public const string PrjCortrolParamSteelC_FIELD = "SteelC";
        public const string PrjCortrolParamBetonA_FIELD = "BetonA";
        public const string PrjCortrolParamBetonB_FIELD = "BetonB";
        public const string PrjCortrolParamBetonC_FIELD = "BetonC";
        public const string PrjCortrolParamMethodRate_FIELD = "MethodRate";
        public const string PrjCortrolParamMethodMemo_FIELD = "MethodMemo";
        public const string PrjCortrolParamUpperMethodRate_FIELD = "UpperMethodRate";
        public const string PrjCortrolParam_Relation = "PrjCortrolParamRelation";
        /// <summary>
        /// The ID constant of PrjMaterialPara holds "PrjParaID", not a name with the table prefix.
        /// </summary>
        public const string PrjMaterialPara_TABLE = "PrjMaterialPara";
        public const string PrjMaterialParaID_FIELD = "PrjParaID";
        public const string PrjMaterialParaName_FIELD = "paraName";
        public const string PrjMaterialParaValue_FIELD = "paraValue";
        public const string PrjMaterialPara_Relation = "PrjMaterialParaRelation";
        /// <summary>
        /// Names for PrjOtherCost. OtherCostID is a string column, not an AutoIncrement key, and
        /// the schema makes no column of this table unique.
        /// </summary>
        public const string PrjOtherCost_TABLE = "PrjOtherCost";
        public const string PrjOtherCostOtherCostID_FIELD = "OtherCostID";
        public const string PrjOtherCostOtherCostCode_FIELD = "OtherCostCode";
        public const string PrjOtherCostOtherCostIdx_FIELD = "OtherCostIdx";
        public const string PrjOtherCostOtherCostIdxCode_FIELD = "OtherCostIdxCode";
        public const string PrjOtherCostOtherCostName_FIELD = "OtherCostName";
        public const string PrjOtherCostOtherCostTotal_FIELD = "OtherCostTotal";
        public const string PrjOtherCostOtherCostCostType_FIELD = "OtherCostCostType";
        public const string PrjOtherCostOtherCostFeeRate_FIELD = "OtherCostFeeRate";
        public const string PrjOtherCostOtherCostCalcBase_FIELD = "OtherCostCalcBase";
        public const string PrjOtherCostOtherCostCalcTotal_FIELD = "OtherCostCalcTotal";
        public const string PrjOtherCostOtherCostManageNodeID_FIELD = "ManageNodeID";

        //固定规费类别值常量
        public const string PrjGFCostTypeValue = "4"; //规费固定类别
        /// <summary>
        /// These category codes are strings, matching the string type of the OtherCostCostType
        /// columns in PrjOtherCost and PrjOtherCostSum.
        /// </summary>
        public const string PrjSJCostTypeValue = "5"; //税金固定类别
        public const string PrjZGJCostTypeValue = "6"; //暂估价固定类别
        public const string PrjAQWMSGCostTypeValue = "7"; //安全文明施工固定类别
        public const string PrjCLZGJCostTypeValue = "8"; //材料暂估价固定类别

        public const string PrjOtherCost_Relation = "PrjOtherCostRelation";
        /// <summary>
        /// PrjOtherCostSum shares OtherCostCode, OtherCostTotal and OtherCostCostType with
        /// PrjOtherCost and adds an int NodeType with no default.
        /// </summary>
        public const string PrjOtherCostSum_TABLE = "PrjOtherCostSum";
        public const string PrjOtherCostSumNodeType_FIELD = "NodeType";
        public const string PrjOtherCostSum_Relation = "PrjOtherCostSumRelation";
        /// <summary>
        /// Names for PrjSGJX. Its PrjSGJXID is the parent key for PrjSGJXCost rows, and
        /// FillPrjSGJXIndex writes its RowNum.
        /// </summary>
        public const string PrjSGJX_TABLE = "PrjSGJX";
        public const string PrjSGJXRowNum_FIELD = "RowNum";
        public const string PrjSGJXPrjSGJXID_FIELD = "PrjSGJXID";
        public const string PrjSGJXCode_FIELD = "Code";
        public const string PrjSGJXName_FIELD = "Name";
        public const string PrjSGJXSpec_FIELD = "Spec";
        public const string PrjSGJXUnits_FIELD = "Units";
        public const string PrjSGJXPrice_FIELD = "Price";
        public const string PrjSGJXAmount_FIELD = "Amount";
        public const string PrjSGJXTotal_FIELD = "Total";
        public const string PrjSGJXPrjSGJNodeID_FIELD = "PrjSGJNodeID";
        public const string PrjSGJX_Relation = "PrjSGJXRelation";
        /// <summary>
        /// Names for PrjSGJXCost, whose rows hang under PrjSGJX by PrjSGJXID and get their own
        /// AutoIncrement PrjSGJXCostOneID.
        /// </summary>
        public const string PrjSGJXCost_TABLE = "PrjSGJXCost";
        public const string PrjSGJXCostPrjSGJXCostOneID_FIELD = "PrjSGJXCostOneID";
        public const string PrjSGJXCostCostType_FIELD = "CostType";
        public const string PrjSGJXCostCode_FIELD = "Code";
        public const string PrjSGJXCostName_FIELD = "Name";
        public const string PrjSGJXCostUnits_FIELD = "Units";
        public const string PrjSGJXCostPrice_FIELD = "Price";
        public const string PrjSGJXCostAmount_FIELD = "Amount";
        public const string PrjSGJXCostTotal_FIELD = "Total";
        public const string PrjSGJXCost_Relation = "PrjSGJXCostRelation";
        /// <summary>
        /// Names for PrjEQBill, whose rows hang under PrjInfo by PrjID and get an AutoIncrement
        /// PrjEQBillID.
        /// </summary>
        public const string PrjEQBill_TABLE = "PrjEQBill";
        public const string PrjEQBillID_FIELD = "PrjEQBillID";
        public const string PrjEQBillOrderCode_FIELD = "OrderCode";
        public const string PrjEQBillCode_FIELD = "PrjEQBillCode";
        public const string PrjEQBillName_FIELD = "PrjEQBillName";
        public const string PrjEQBillSpec_FIELD = "Spec";
        public const string PrjEQBillBrand_FIELD = "Brand";
        public const string PrjEQBillUnits_FIELD = "Units";
        public const string PrjEQBillPrice_FIELD = "Price";
        public const string PrjEQBillAmount_FIELD = "Amount";
        public const string PrjEQBillTotal_FIELD = "Total";
        public const string PrjEQBillJobContent_FIELD = "JobContent";
        public const string PrjEQBillJobIdentity_FIELD = "JobIdentity";
        public const string PrjEQBillbBidAdd_FIELD = "bBidAdd";
        public const string PrjEQBillNodeID_FIELD = "PrjEQBillNodeID";
        public const string PrjEQBill_Relation = "PrjEQBillRelation";
        /// <summary>
        /// Display names. PreparePrjData writes five of them, GLFName, LRName, GCPWFName, SHBXFName
        /// and HDGLFName, into the seeded PrjOther rows; the others are not used in this class.
        /// </summary>
        public const string GLFName = "管理费";
        public const string LRName = "利润";
        public const string GCPWFName = "工程排污费";
        public const string SHBZFName = "社会保障费";
        public const string SHBXFName = "社会保险费";
        public const string SHBXF_GLName = "管理人员部分";
        public const string SHBXF_SCName = "生产工人部分";
        public const string ZFGJJName = "住房公积金";
        public const string HDGLFName = "河道管理费";
        public const string SJName = "税金";


        #endregion
        /// <summary>
        /// Creates FileInfo with four string columns, adds it to Tables, and then adds one row made
        /// by NewRow. That row takes the column defaults: FileVersion "1.0", ZBFName "" and
        /// BidSoftID "". Because of this seeded row, ZbfName reads "" and the setters write to an
        /// existing row on a new PrjData.
        /// </summary>
        private void InitFileInfoTable()
        {
            DataTable prjFileInfoTable = null;
            DataColumnCollection prjFileInfoColumns = null;
            DataColumn column = null;
            prjFileInfoTable = new System.Data.DataTable("FileInfo");
            prjFileInfoColumns = prjFileInfoTable.Columns;
            column = prjFileInfoColumns.Add("FileVersion",
                    typeof(String));
            column.DefaultValue = "1.0";
            column = prjFileInfoColumns.Add("ZBFName",
                    typeof(String));
            column.DefaultValue = "";
            column = prjFileInfoColumns.Add("BidSoftID",
                    typeof(String));
            column.DefaultValue = "";

            // ZBFileDate has no DefaultValue, so the seeded row holds DBNull there. The ZbFileDate
            // getter turns that into "" through ToString.
            column = prjFileInfoColumns.Add("ZBFileDate",
                typeof(String));
            Tables.Add(prjFileInfoTable);
            prjFileInfoTable.Rows.Add(prjFileInfoTable.NewRow());
        }
        /// <summary>
        /// Like every table property in this class, this one returns Tables[name], which gives null
        /// rather than throwing when no table of that name exists.
        /// </summary>
        public DataTable prjFileInfo
        {
            get
            {
                return this.Tables["FileInfo"];
            }
        }
        /// <summary>
        /// Creates PrjInfo with all project-level columns but adds no row. Until a caller adds one,
        /// PrjName and PrjMode return "" and PrjID returns 0. PrjInfo gets no explicit key here;
        /// the first relation added later puts a unique constraint on PrjID.
        /// </summary>
        private void InitPrjInfoTable()
        {
            DataTable prjInfoTable = null;
            DataColumnCollection prjInfoColumns = null;
            DataColumn column = null;
            prjInfoTable = new System.Data.DataTable("PrjInfo");
            prjInfoColumns = prjInfoTable.Columns;
            // PrjID uses the default AutoIncrement seed 0 and step 1, so NewRow fills it in. The
            // first row gets 0, the next 1, and so on, unless a value is written explicitly.
            column = prjInfoColumns.Add("PrjID",
                    typeof(int));
            column.AutoIncrement = true;
            column = prjInfoColumns.Add("PrjCode",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjName",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjAddr",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("prjGUID",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjContact",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjBillSum",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjMethodSum",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjOtherSum",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjEQBillSum",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjGFSum",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjSJSum",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjBillTotal",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjMethodTotal",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjOtherTotal",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("GLFFeeRate",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("LRFeeRate",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("GF_GCPWFeeRate",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("GF_SHBZFeeRate",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("GF_SHBZ_GLFeeRate",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("GF_SHBZ_SCFeeRate",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("GF_GJJFeeRate",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("GF_HDGLFeeRate",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("SJFeeRate",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjRGF",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjCLF",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjJXF",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjTotal",
                    typeof(double));
            column.DefaultValue = 0;
            // PrjCTotal is a string defaulting to "", unlike the double totals around it.
            column = prjInfoColumns.Add("PrjCTotal",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjArea",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjMemo",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjCreateDate",
                 typeof(System.DateTime));
            // DateTime.Now is read once, while the schema is built, so every PrjInfo row later
            // created from NewRow gets the construction time, not its own insertion time.
            column.DefaultValue = System.DateTime.Now;
            column = prjInfoColumns.Add("prjDistributed",
                 typeof(bool));
            column.DefaultValue = false;
            column = prjInfoColumns.Add("PrjInvestor",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjCorporate",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjWriteUnit",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjWriter",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjWriteDate",
                    typeof(string));
            // PrjWriteDate is a string, and its default is the construction day formatted by
            // ToLongDateString. That format follows the current culture at that moment, so the
            // text differs between machines with different cultures.
            column.DefaultValue = System.DateTime.Today.ToLongDateString();
            column = prjInfoColumns.Add("PrjBDH",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjZBFW",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjPactMode",
                  typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjPriceMode",
                   typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjDbSource",
                 typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjFeeBase",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjBidDate",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjBidCorporate",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjBidder",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjBidderSN",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjBidMemo",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjBidGQ",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjBidZLDJ",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjBidYLL",
                    typeof(string));
            column.DefaultValue = "";
            // PrjOutLabour, PrjOtherLabour and PrjMethodMode are int columns defaulting to 0, not
            // strings like most neighbouring text fields.
            column = prjInfoColumns.Add("PrjOutLabour",
                    typeof(int));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjOtherLabour",
                    typeof(int));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjMethodMode",
                    typeof(int));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjGLF",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjLR",
                  typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjSJ",
                  typeof(double));
            column.DefaultValue = 0;
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("PrjBidWriteUnit",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjBidWriter",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjBidWriteDate",
                    typeof(string));
            column.DefaultValue = "";
            // prjChanged is a bool defaulting to false. The int prjOS and the string prjCT that
            // follow default to 0 and "".
            column = prjInfoColumns.Add("prjChanged",
                    typeof(bool));
            column.DefaultValue = false;
            column = prjInfoColumns.Add("prjOS",
                    typeof(int));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("prjCT",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("GFTotal",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("SJTotal",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("prjChecker",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("prjCheckDate",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("prjRefTotal",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjInfoColumns.Add("prjCRefTotal",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("prjWriteManager",
            typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("prjVersion",
            typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("prjMode",
            typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("prjCodeVer",
            typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjBidPM",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjBidQTCN",
                 typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjBidPMTel",
                    typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjBidPMCardID",
                     typeof(string));
            column.DefaultValue = "";
            column = prjInfoColumns.Add("PrjFeeRuleDoc",
            typeof(string));
            column.DefaultValue = "";

            column = prjInfoColumns.Add("PrjSJArae",
            typeof(string));
            column.DefaultValue = "";

            Tables.Add(prjInfoTable);
        }

        /// <summary>
        /// Creates BNCH, a free-standing table with its own AutoIncrement BNCHID. It has no PrjID
        /// column and no relation, so nothing ties its rows to a project.
        /// </summary>
        private void InitBNCHTable()
        {
            DataTable BNCHTable = null;
            DataColumnCollection BNCHcolumns = null;
            DataColumn column = null;
            BNCHTable = new System.Data.DataTable("BNCH");
            BNCHcolumns = BNCHTable.Columns;
            column = BNCHcolumns.Add("BNCHID",
                    typeof(int));
            column.AutoIncrement = true;

            column = BNCHcolumns.Add("BNCHSN",
                  typeof(string));
            column = BNCHcolumns.Add("BNCHDWMC",
                typeof(string));
            column = BNCHcolumns.Add("BNCHValue",
                  typeof(string));
            column = BNCHcolumns.Add("BNCHDate",
                  typeof(string));
            column = BNCHcolumns.Add("HDD",
                    typeof(string));
            column = BNCHcolumns.Add("CPU",
                    typeof(string));
            column = BNCHcolumns.Add("MAC",
                    typeof(string));
            column = BNCHcolumns.Add("HostName",
                    typeof(string));
            // The column variable now points at HostName, so only HostName receives this default.
            column.DefaultValue = "";
            Tables.Add(BNCHTable);
        }
        /// <summary>
        /// Creates Dtxm, with PrjID as a plain int first and DtxmID as the table's own
        /// AutoIncrement key. Apart from the name, count and tree columns, it holds sums, rates and
        /// cost components in doubles defaulting to 0.
        /// </summary>
        private void InitDtxmTable()
        {
            DataTable prjDtxmTable = null;
            DataColumnCollection prjDtxmcolumns = null;
            DataColumn column = null;
            prjDtxmTable = new System.Data.DataTable("Dtxm");
            prjDtxmcolumns = prjDtxmTable.Columns;
            // Dtxm.PrjID has no DefaultValue, so a new row starts with DBNull here until the
            // caller sets it.
            column = prjDtxmcolumns.Add("PrjID",
                typeof(int));
            column = prjDtxmcolumns.Add("DtxmID",
                    typeof(int));
            column.AutoIncrement = true;

            column = prjDtxmcolumns.Add("DtxmName",
                  typeof(string));
            column.DefaultValue = "";
            column = prjDtxmcolumns.Add("DTXMBillSum",
                  typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("DTXMMethodSum",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("DTXMOtherSum",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("DTXMGFSum",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("DTXMSJSum",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("DtxmSum", typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("DtxmSingleBillSum",
            typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("DtxmSingleMethodSum",
            typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("DtxmSingleOtherSum",
            typeof(double));
            column = prjDtxmcolumns.Add("DtxmSingleGFSum", typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("DtxmSingleSJSum", typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("DtxmSingleSum", typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("DtxmSingleCSum",
            typeof(string));
            column.DefaultValue = "";
            column = prjDtxmcolumns.Add("DtxmCSum",
            typeof(string));
            column.DefaultValue = "";

            column = prjDtxmcolumns.Add("DtxmCount", typeof(int));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("ManageNodeID",
                    typeof(string));
            column.DefaultValue = "";
            column = prjDtxmcolumns.Add("ParentID",
                    typeof(string));
            column.DefaultValue = "";
            column = prjDtxmcolumns.Add("IdxCode",
                  typeof(string));
            column.DefaultValue = "";
            column = prjDtxmcolumns.Add("GLFFeeRate",
            typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("LRFeeRate",
            typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("GF_GCPWFeeRate",
            typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("GF_SHBZFeeRate",
            typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("GF_SHBZ_GLFeeRate",
            typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("GF_SHBZ_SCFeeRate",
            typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("GF_GJJFeeRate",
            typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("GF_HDGLFeeRate",
            typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("SJFeeRate",
            typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("DtxmRGF",
                 typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("DtxmCLF",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjDtxmcolumns.Add("DtxmJXF",
                    typeof(double));
            column.DefaultValue = 0;
            Tables.Add(prjDtxmTable);
            // Relations.Add with single columns creates a unique constraint on PrjInfo.PrjID and a
            // foreign key on Dtxm.PrjID, with Cascade update and delete rules. While constraints
            // are enforced, a Dtxm row with a non-null PrjID must match an existing PrjInfo row.
            // The parent is read through the prjInfo property, so InitPrjInfoTable must already
            // have run.
            System.Data.DataColumn parentColumn =
              prjInfo.Columns["PrjID"];
            System.Data.DataColumn childColumn =
                Dtxm.Columns["PrjID"];
            System.Data.DataRelation relation =
                Relations.Add("PrjDtxmRelation", parentColumn,
                childColumn);
            // With Nested set, WriteXml, and so XmlData, writes each Dtxm row inside the element
            // of its PrjInfo parent rather than beside it, and reading expects that shape back.
            relation.Nested = true;
        }
        /// <summary>
        /// Creates PrjBill. It carries both PrjID and DtxmID, but only PrjID takes part in a
        /// relation, so a DtxmID that names no Dtxm row is not rejected. BillDataID is its own
        /// AutoIncrement key.
        /// </summary>
        private void InitPrjBillTable()
        {
            DataTable prjBillDataTable = null;
            DataColumnCollection prjBillDatacolumns = null;
            DataColumn column = null;
            prjBillDataTable = new System.Data.DataTable("PrjBill");
            prjBillDatacolumns = prjBillDataTable.Columns;
            column = prjBillDatacolumns.Add("PrjID",
                typeof(int));
            column = prjBillDatacolumns.Add("DtxmID",
                   typeof(int));
            column = prjBillDatacolumns.Add("BillDataID",
                typeof(int));
            column.AutoIncrement = true;

            column = prjBillDatacolumns.Add("BillDataName",
                 typeof(string));
            column.DefaultValue = "";
            column = prjBillDatacolumns.Add("BillDataCode",
                  typeof(string));
            column.DefaultValue = "";
            column = prjBillDatacolumns.Add("BillDataSum",
                typeof(double));
            column.DefaultValue = 0;
            column = prjBillDatacolumns.Add("BillDataDoc",
                typeof(string));
            column.DefaultValue = "";
            column = prjBillDatacolumns.Add("BillDataMemo",
                 typeof(string));
            column.DefaultValue = "";
            column = prjBillDatacolumns.Add("BillDataCreateDate",
                 typeof(System.DateTime));
            // This DateTime.Now default is likewise read once when the schema is built.
            column.DefaultValue = System.DateTime.Now;
            column = prjBillDatacolumns.Add("IsDistributed",
                 typeof(bool));
            column.DefaultValue = false;
            column = prjBillDatacolumns.Add("ManageNodeID",
                  typeof(string));
            column.DefaultValue = "";
            column = prjBillDatacolumns.Add("ParentID",
                typeof(string));
            column.DefaultValue = "";
            column = prjBillDatacolumns.Add("IdxCode",
            typeof(string));
            column.DefaultValue = "";
            column = prjBillDatacolumns.Add("SpecType",
            typeof(string));
            column.DefaultValue = "";
            column = prjBillDatacolumns.Add("GLFFeeRate",
           typeof(double));
            column.DefaultValue = 0;
            column = prjBillDatacolumns.Add("LRFeeRate",
            typeof(double));
            column.DefaultValue = 0;
            column = prjBillDatacolumns.Add("GF_GCPWFeeRate",
            typeof(double));
            column.DefaultValue = 0;
            column = prjBillDatacolumns.Add("GF_SHBZFeeRate",
            typeof(double));
            column.DefaultValue = 0;
            column = prjBillDatacolumns.Add("GF_SHBZ_GLFeeRate",
            typeof(double));
            column.DefaultValue = 0;
            column = prjBillDatacolumns.Add("GF_SHBZ_SCFeeRate",
            typeof(double));
            column.DefaultValue = 0;
            column = prjBillDatacolumns.Add("GF_GJJFeeRate",
            typeof(double));
            column.DefaultValue = 0;
            column = prjBillDatacolumns.Add("GF_HDGLFeeRate",
            typeof(double));
            column.DefaultValue = 0;
            column = prjBillDatacolumns.Add("SJFeeRate",
            typeof(double));
            column.DefaultValue = 0;
            column = prjBillDatacolumns.Add("BillRGF",
                 typeof(double));
            column.DefaultValue = 0;
            column = prjBillDatacolumns.Add("BillCLF",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjBillDatacolumns.Add("BillJXF",
                    typeof(double));
            column.DefaultValue = 0;
            Tables.Add(prjBillDataTable);
            System.Data.DataColumn parentColumn =
              prjInfo.Columns["PrjID"];
            System.Data.DataColumn childColumn =
                prjBillData.Columns["PrjID"];
            System.Data.DataRelation relation =
                Relations.Add("PrjBillRelation", parentColumn,
                childColumn);
            relation.Nested = true;
        }
        /// <summary>
        /// Creates PrjMethod. Its AutoIncrement PrjMethodID becomes the parent key for PrjMethodRCJ
        /// and PrjMethodDe, which makes it unique once those relations are added. DtxmID defaults
        /// to 0 here and, as in PrjBill, is not tied to Dtxm by any relation.
        /// </summary>
        private void InitPrjMethodTable()
        {
            DataTable prjMethodTable = null;
            DataColumnCollection prjMethodcolumns = null;
            DataColumn column = null;
            prjMethodTable = new System.Data.DataTable("PrjMethod");
            prjMethodcolumns = prjMethodTable.Columns;
            column = prjMethodcolumns.Add("PrjID",
                   typeof(int));
            column = prjMethodcolumns.Add("DtxmID",
                typeof(int));
            column.DefaultValue = 0;
            column = prjMethodcolumns.Add("PrjMethodID",
                typeof(int));
            column.AutoIncrement = true;
            column = prjMethodcolumns.Add("RowNum",
                typeof(string));
            column.DefaultValue = "";

            column = prjMethodcolumns.Add("BillCode",
                 typeof(string));
            column.DefaultValue = "";
            column = prjMethodcolumns.Add("Code",
                  typeof(string));
            column.DefaultValue = "";
            column = prjMethodcolumns.Add("OriginCode",
                  typeof(string));
            column.DefaultValue = "";
            column = prjMethodcolumns.Add("Name",
                typeof(string));
            column.DefaultValue = "";
            column = prjMethodcolumns.Add("Units",
            typeof(string));
            column.DefaultValue = "";
            column = prjMethodcolumns.Add("Price",
            typeof(double));
            column.DefaultValue = 0;
            column = prjMethodcolumns.Add("Amount",
            typeof(double));
            column.DefaultValue = 0;
            column = prjMethodcolumns.Add("Total",
            typeof(double));
            column.DefaultValue = 0;
            column = prjMethodcolumns.Add("Area",
            typeof(double));
            column.DefaultValue = 0;
            column = prjMethodcolumns.Add("Height",
            typeof(double));
            column.DefaultValue = 0;
            column = prjMethodcolumns.Add("Memos",
            typeof(string));
            column.DefaultValue = "";
            column = prjMethodcolumns.Add("Attrib",
                typeof(string));
            column.DefaultValue = "";
            column = prjMethodcolumns.Add("Levels",
                typeof(int));
            column.DefaultValue = 0;
            column = prjMethodcolumns.Add("bValueMX",
                typeof(bool));
            column.DefaultValue = false;
            column = prjMethodcolumns.Add("bNeedFx",
                typeof(bool));
            column.DefaultValue = false;
            column = prjMethodcolumns.Add("bBidAdd",
                typeof(bool));
            column.DefaultValue = false;
            column = prjMethodcolumns.Add("CalcBase",
                  typeof(string));
            column.DefaultValue = "";
            column = prjMethodcolumns.Add("FeeRate",
               typeof(double));
            column.DefaultValue = 0;
            column = prjMethodcolumns.Add("JobContent",
                  typeof(string));
            column.DefaultValue = "";
            column = prjMethodcolumns.Add("JobIdentity",
                typeof(string));
            column.DefaultValue = "";
            column = prjMethodcolumns.Add("CalcTotal",
            typeof(double));
            column.DefaultValue = 0;
            column = prjMethodcolumns.Add("GLF",
                typeof(double));
            column.DefaultValue = 0;
            column = prjMethodcolumns.Add("LR",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjMethodcolumns.Add("ManageNodeID",
                    typeof(string));
            column.DefaultValue = "";
            column = prjMethodcolumns.Add("MeasuresNodeID",
            typeof(string));
            column.DefaultValue = "";
            column = prjMethodcolumns.Add("ParentID",
                    typeof(string));
            column.DefaultValue = "";
            column = prjMethodcolumns.Add("IdxCode",
                  typeof(string));
            column.DefaultValue = "";
            column = prjMethodcolumns.Add("Type",
                  typeof(string));
            column.DefaultValue = "";
            column = prjMethodcolumns.Add("BudgetRelation",
                  typeof(string));
            column.DefaultValue = "";
            column = prjMethodcolumns.Add("RGF",
                typeof(double));
            column.DefaultValue = 0;
            column = prjMethodcolumns.Add("CLF",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjMethodcolumns.Add("JXF",
                    typeof(double));
            column.DefaultValue = 0;
            column = prjMethodcolumns.Add("calcBaseAmt",
                    typeof(double));
            column = prjMethodcolumns.Add("PrintFx", typeof(bool));
            column.DefaultValue = false;
            // PrjMethod is added to Tables before its relation is built, because the prjMethod
            // property used by InitPrjMethodRCJTable and InitPrjMethodDeTable looks the table up
            // by name.
            Tables.Add(prjMethodTable);
            System.Data.DataColumn parentColumn =
              prjInfo.Columns["PrjID"];
            System.Data.DataColumn childColumn =
                        prjMethod.Columns["PrjID"];
            System.Data.DataRelation relation =
                Relations.Add("PrjMethodRelation", parentColumn,
                childColumn);
            relation.Nested = true;

        }
        /// <summary>
        /// 材料机表
        /// </summary>
        public System.Data.DataTable PrjMethodRCJ
        {
            get
            {
                return this.Tables["PrjMethodRCJ"];
            }
        }
        /// <summary>
        /// Creates PrjMethodRCJ, whose rows belong to a PrjMethod row through PrjMethodID only.
        /// There is no PrjID column, so UpdatePrjID skips this table, and rows follow a project
        /// change only through their PrjMethod parent.
        /// </summary>
        private void InitPrjMethodRCJTable()
        {
            DataTable prjMethodRCJTable = null;
            DataColumnCollection prjMethodRCJcolumns = null;
            DataColumn column = null;
            prjMethodRCJTable = new System.Data.DataTable("PrjMethodRCJ");
            prjMethodRCJcolumns = prjMethodRCJTable.Columns;
            // The foreign key on PrjMethodID cascades. Changing a PrjMethod row's PrjMethodID
            // rewrites its PrjMethodRCJ rows, and deleting the PrjMethod row deletes them.
            column = prjMethodRCJcolumns.Add("PrjMethodID",
                typeof(int));
            column = prjMethodRCJcolumns.Add("RowNum",
                typeof(string));
            column.DefaultValue = "";
            column = prjMethodRCJcolumns.Add("MethodRCJID",
                   typeof(int));
            column.AutoIncrement = true;

            column = prjMethodRCJcolumns.Add("MethodRCJCode",
                 typeof(string));
            column.DefaultValue = "";
            column = prjMethodRCJcolumns.Add("MethodRCJName",
                  typeof(string));
            column.DefaultValue = "";
            column = prjMethodRCJcolumns.Add("MethodRCJSpecName",
                  typeof(string));
            column.DefaultValue = "";
            column = prjMethodRCJcolumns.Add("MethodRCJUnits",
                typeof(string));
            column.DefaultValue = "";
            column = prjMethodRCJcolumns.Add("MethodRCJAmount",
            typeof(double));
            column.DefaultValue = 0;
            column = prjMethodRCJcolumns.Add("MethodRCJPrice",
            typeof(double));
            column.DefaultValue = 0;
            column = prjMethodRCJcolumns.Add("MethodRCJZbrPrice",
            typeof(double));
            column.DefaultValue = 0;
            column = prjMethodRCJcolumns.Add("MethodRCJZbrAmount",
            typeof(double));
            column.DefaultValue = 0;
            column = prjMethodRCJcolumns.Add("MethodRCJAttrib",
                typeof(string));
            column.DefaultValue = "";
            column = prjMethodRCJcolumns.Add("MethodRCJFBPerson",
                typeof(string));
            column.DefaultValue = "";
            column = prjMethodRCJcolumns.Add("MethodRCJFBType",
                typeof(string));
            column.DefaultValue = "";
            column = prjMethodRCJcolumns.Add("MethodRCJSHAddr",
                  typeof(string));
            column.DefaultValue = "";
            column = prjMethodRCJcolumns.Add("MethodRCJTotal",
            typeof(double));
            column.DefaultValue = 0;
            column = prjMethodRCJcolumns.Add("MethodRCJSHMode",
                  typeof(string));
            column.DefaultValue = "";
            column = prjMethodRCJcolumns.Add("MethodRCJbMajor",
                typeof(bool));
            column.DefaultValue = false;
            column = prjMethodRCJcolumns.Add("bZbrAdd",
                typeof(bool));
            column.DefaultValue = false;
            column = prjMethodRCJcolumns.Add("bFixedPrice",
                typeof(bool));
            column.DefaultValue = false;
            column = prjMethodRCJcolumns.Add("bZC",
                typeof(bool));
            column.DefaultValue = false;
            column = prjMethodRCJcolumns.Add("BasicListID",
            typeof(string));
            column.DefaultValue = "";
            Tables.Add(prjMethodRCJTable);
            System.Data.DataColumn parentColumn =
              prjMethod.Columns["PrjMethodID"];
            System.Data.DataColumn childColumn =
                        PrjMethodRCJ.Columns["PrjMethodID"];
            System.Data.DataRelation relation =
                Relations.Add("PrjMethodRCJRelation", parentColumn,
                childColumn);
            relation.Nested = true;
        }
        public System.Data.DataTable PrjMethodDe
        {
            get
            {
                return this.Tables["PrjMethodDe"];
            }
        }

        /// <summary>
        /// Creates PrjMethodDe. It carries a PrjID, but only PrjMethodID is constrained, so PrjID
        /// here is plain data that UpdatePrjID still overwrites.
        /// </summary>
        private void InitPrjMethodDeTable()
        {
            DataTable prjMethodDETable = null;
            DataColumnCollection prjMethodDEcolumns = null;
            DataColumn column = null;
            prjMethodDETable = new System.Data.DataTable("PrjMethodDe");
            prjMethodDEcolumns = prjMethodDETable.Columns;
            column = prjMethodDEcolumns.Add("PrjID",
                typeof(int));
            column = prjMethodDEcolumns.Add("RowNum",
                typeof(string));
            column.DefaultValue = "";
            column = prjMethodDEcolumns.Add("PrjMethodID",
                typeof(int));
            column = prjMethodDEcolumns.Add("MethodDeID",
                   typeof(int));
            column.AutoIncrement = true;

            column = prjMethodDEcolumns.Add("MethodDeCode",
                 typeof(string));
            column.DefaultValue = "";
            column = prjMethodDEcolumns.Add("MethodDeName",
                  typeof(string));
            column.DefaultValue = "";
            column = prjMethodDEcolumns.Add("MethodDeUnit",
                  typeof(string));
            column.DefaultValue = "";
            column = prjMethodDEcolumns.Add("MethodDeAmount",
                typeof(double));
            column.DefaultValue = 0;
            column = prjMethodDEcolumns.Add("MethodDePrice",
            typeof(double));
            column.DefaultValue = 0;
            column = prjMethodDEcolumns.Add("MethodDeTotal",
            typeof(double));
            column.DefaultValue = 0;
            column = prjMethodDEcolumns.Add("MethodDeRGF",
            typeof(double));
            column.DefaultValue = 0;
            column = prjMethodDEcolumns.Add("MethodDeCLF",
                typeof(double));
            column.DefaultValue = 0;
            column = prjMethodDEcolumns.Add("MethodDeJXF",
                typeof(double));
            column.DefaultValue = 0;
            column = prjMethodDEcolumns.Add("MethodDeGLF",
                typeof(double));
            column.DefaultValue = 0;
            column = prjMethodDEcolumns.Add("MethodDeLR",
                typeof(double));
            column.DefaultValue = 0;
            column = prjMethodDEcolumns.Add("MethodDeFXF",
                typeof(double));
            column.DefaultValue = 0;
            Tables.Add(prjMethodDETable);
            System.Data.DataColumn parentColumn =
              prjMethod.Columns["PrjMethodID"];
            System.Data.DataColumn childColumn =
                        PrjMethodDe.Columns["PrjMethodID"];
            System.Data.DataRelation relation =
                Relations.Add("PrjMethodDeRelation", parentColumn,
                childColumn);
            relation.Nested = true;
        }
        /// <summary>
        /// Creates PrjOther with an AutoIncrement PrjOtherID and price, tree and type columns.
        /// Later, PrjOtherFXRelation puts a unique constraint on the pair (PrjID, PrjOtherID).
        /// </summary>
        private void InitPrjOtherTable()
        {
            DataTable prjOtherTable = null;
            DataColumnCollection prjOthercolumns = null;
            DataColumn column = null;
            prjOtherTable = new System.Data.DataTable("PrjOther");
            prjOthercolumns = prjOtherTable.Columns;
            column = prjOthercolumns.Add("PrjID",
                typeof(int));
            column = prjOthercolumns.Add("DtxmID",
                   typeof(int));
            column.DefaultValue = 0;
            column = prjOthercolumns.Add("PrjOtherID",
                typeof(int));
            column.AutoIncrement = true;

            column = prjOthercolumns.Add("PrjOtherCode",
                 typeof(string));
            column.DefaultValue = "";
            column = prjOthercolumns.Add("PrjOtherName",
                  typeof(string));
            column.DefaultValue = "";
            column = prjOthercolumns.Add("Price",
                typeof(double));
            column.DefaultValue = 0;
            column = prjOthercolumns.Add("TBPrice",
                typeof(double));
            column.DefaultValue = 0;
            column = prjOthercolumns.Add("PrjOtherMemo",
                  typeof(string));
            column.DefaultValue = "";
            column = prjOthercolumns.Add("ManageNodeID",
                    typeof(string));
            column.DefaultValue = "";
            column = prjOthercolumns.Add("OtherNodeID",
                    typeof(string));
            column.DefaultValue = "";
            column = prjOthercolumns.Add("ParentID",
                    typeof(string));
            column.DefaultValue = "";
            column = prjOthercolumns.Add("IdxCode",
                  typeof(string));
            column.DefaultValue = "";
            column = prjOthercolumns.Add("Type",
                  typeof(string));
            column.DefaultValue = "";
            Tables.Add(prjOtherTable);
            System.Data.DataColumn parentColumn =
              prjInfo.Columns["PrjID"];
            System.Data.DataColumn childColumn =
                        prjOther.Columns["PrjID"];
            System.Data.DataRelation relation =
                Relations.Add("PrjOtherRelation", parentColumn,
                childColumn);
            relation.Nested = true;
        }
        /// <summary>
        /// Creates PrjOtherFX. PrjID and PrjOtherID have no DefaultValue, so a new row starts with
        /// DBNull in both until the caller sets them. PrjOtherFXID is the table's own AutoIncrement
        /// key.
        /// </summary>
        private void InitPrjOtherFXTable()
        {
            DataTable prjOtherFXTable = null;
            DataColumnCollection prjOtherFXcolumns = null;
            DataColumn column = null;
            prjOtherFXTable = new System.Data.DataTable("PrjOtherFX");
            prjOtherFXcolumns = prjOtherFXTable.Columns;
            column = prjOtherFXcolumns.Add("PrjID",
                typeof(int));
            column = prjOtherFXcolumns.Add("PrjOtherID",
                typeof(int));
            column = prjOtherFXcolumns.Add("PrjOtherFXID",
                typeof(int));
            column.AutoIncrement = true;
            column = prjOtherFXcolumns.Add("PrjOtherFXCode",
                typeof(string));
            column.DefaultValue = "";
            column = prjOtherFXcolumns.Add("PrjOtherFXName",
                typeof(string));
            column.DefaultValue = "";
            column = prjOtherFXcolumns.Add("Price",
                typeof(double));
            column.DefaultValue = 0;
            column = prjOtherFXcolumns.Add("TBPrice",
                typeof(double));
            column.DefaultValue = 0;
            column = prjOtherFXcolumns.Add("PrjOtherFXMemo",
                typeof(string));
            column.DefaultValue = "";
            column = prjOtherFXcolumns.Add("bBidAdd",
                typeof(bool));
            column.DefaultValue = false;
            column = prjOtherFXcolumns.Add("bNeedFx",
                typeof(bool));
            column.DefaultValue = false;
            column = prjOtherFXcolumns.Add("PrjOtherFXFBType",
                typeof(string));
            column.DefaultValue = "";
            column = prjOtherFXcolumns.Add("PrjOtherFXFBPerson",
                typeof(string));
            column.DefaultValue = "";
            column = prjOtherFXcolumns.Add("ManageNodeID",
                typeof(string));
            column.DefaultValue = "";
            column = prjOtherFXcolumns.Add("OtherNodeID",
                typeof(string));
            column.DefaultValue = "";
            column = prjOtherFXcolumns.Add("ParentID",
                typeof(string));
            column.DefaultValue = "";
            column = prjOtherFXcolumns.Add("IdxCode",
                typeof(string));
            column.DefaultValue = "";
            column = prjOtherFXcolumns.Add("Type",
                typeof(string));
            column.DefaultValue = "";
            column = prjOtherFXcolumns.Add("ItemVal",
                typeof(double));
            column.DefaultValue = 0;
            column = prjOtherFXcolumns.Add("Rate",
                typeof(double));
            column.DefaultValue = 0;
            Tables.Add(prjOtherFXTable);
            // A two-column relation makes (PrjID, PrjOtherID) unique in PrjOther and requires a
            // child's pair to match one. Example: with PrjOther rows (1, 0) and (1, 1), a
            // PrjOtherFX row (1, 1) is accepted, while (2, 1) is refused while constraints are
            // enforced.
            System.Data.DataColumn[] parentColumns = new System.Data.DataColumn[2];
            parentColumns[0] = prjOther.Columns["PrjID"];
            parentColumns[1] = prjOther.Columns["PrjOtherID"];
            System.Data.DataColumn[] childColumns = new System.Data.DataColumn[2];
            childColumns[0] = prjOtherFX.Columns["PrjID"];
            childColumns[1] = prjOtherFX.Columns["PrjOtherID"];
            System.Data.DataRelation relation =
                Relations.Add("PrjOtherFXRelation", parentColumns,
                childColumns);
            relation.Nested = true;
        }
        public System.Data.DataTable prjOtherFX
        {
            get
            {
                return this.Tables["PrjOtherFX"];
            }
        }
        /// <summary>
        /// Creates LXXM, which has its own AutoIncrement LXXMID and line-item columns. It refers to
        /// its PrjOtherFX parent by all three of PrjID, PrjOtherID and PrjOtherFXID.
        /// </summary>
        private void InitLXXMTable()
        {
            DataTable prjLXXMTable = null;
            DataColumnCollection prjLXXMcolumns = null;
            DataColumn column = null;
            prjLXXMTable = new System.Data.DataTable("LXXM");
            prjLXXMcolumns = prjLXXMTable.Columns;
            column = prjLXXMcolumns.Add("PrjID",
                typeof(int));
            column = prjLXXMcolumns.Add("PrjOtherID",
                typeof(int));
            column = prjLXXMcolumns.Add("PrjOtherFXID",
                typeof(int));
            column = prjLXXMcolumns.Add("LXXMID",
                   typeof(int));
            column.AutoIncrement = true;

            column = prjLXXMcolumns.Add("Attrib",
                 typeof(string));
            column.DefaultValue = "";
            column = prjLXXMcolumns.Add("Name",
                  typeof(string));
            column.DefaultValue = "";
            column = prjLXXMcolumns.Add("Code",
                  typeof(string));
            column.DefaultValue = "";
            column = prjLXXMcolumns.Add("Units",
                  typeof(string));
            column.DefaultValue = "";
            column = prjLXXMcolumns.Add("Price",
                typeof(double));
            column.DefaultValue = 0;
            column = prjLXXMcolumns.Add("Amount",
            typeof(double));
            column.DefaultValue = 0;
            column = prjLXXMcolumns.Add("Total",
            typeof(double));
            column.DefaultValue = 0;
            column = prjLXXMcolumns.Add("bBidAdd",
                typeof(bool));
            column = prjLXXMcolumns.Add("ManageNodeID",
                typeof(string));
            column.DefaultValue = "";
            column = prjLXXMcolumns.Add("OtherNodeID",
                typeof(string));
            column.DefaultValue = "";
            column = prjLXXMcolumns.Add("ParentID",
                typeof(string));
            column.DefaultValue = "";
            column = prjLXXMcolumns.Add("IdxCode",
                typeof(string));
            column.DefaultValue = "";
            column = prjLXXMcolumns.Add("Type",
                typeof(string));
            column.DefaultValue = "";
            column = prjLXXMcolumns.Add("FBType",
                typeof(string));
            column.DefaultValue = "";
            column = prjLXXMcolumns.Add("FBPerson",
                typeof(string));
            column.DefaultValue = "";
            column = prjLXXMcolumns.Add("Spec",
                typeof(string));
            Tables.Add(prjLXXMTable);
            // The three-column relation makes (PrjID, PrjOtherID, PrjOtherFXID) unique in
            // PrjOtherFX. An LXXM row must match one such triple, for example (1, 0, 5), while
            // constraints are enforced.
            System.Data.DataColumn[] parentColumns = new System.Data.DataColumn[3];
            parentColumns[0] = prjOtherFX.Columns["PrjID"];
            parentColumns[1] = prjOtherFX.Columns["PrjOtherID"];
            parentColumns[2] = prjOtherFX.Columns["PrjOtherFXID"];
            System.Data.DataColumn[] childColumns = new System.Data.DataColumn[3];
            childColumns[0] = LXXM.Columns["PrjID"];
            childColumns[1] = LXXM.Columns["PrjOtherID"];
            childColumns[2] = LXXM.Columns["PrjOtherFXID"];
            System.Data.DataRelation relation =
                Relations.Add("LXXMRelation", parentColumns,
                childColumns);
            relation.Nested = true;
        }
        public System.Data.DataTable LXXM
        {
            get
            {
                return this.Tables["LXXM"];
            }
        }
        /// <summary>
        /// Creates PrjFee with an AutoIncrement PrjFeeID, a row number and name as strings, and a
        /// TotalVal double defaulting to 0, tied to PrjInfo by PrjID.
        /// </summary>
        private void InitPrjFeeTable()
        {
            DataTable prjFeeTable = null;
            DataColumnCollection prjFeecolumns = null;
            DataColumn column = null;
            prjFeeTable = new System.Data.DataTable("PrjFee");
            prjFeecolumns = prjFeeTable.Columns;
            column = prjFeecolumns.Add("PrjID",
                typeof(int));
            column = prjFeecolumns.Add("PrjFeeID",
                   typeof(int));
            column.AutoIncrement = true;
            column = prjFeecolumns.Add("PrjFeeRowNum",
                typeof(string));
            column.DefaultValue = "";

            column = prjFeecolumns.Add("PrjFeeName",
                  typeof(string));
            column.DefaultValue = "";
            column = prjFeecolumns.Add("TotalVal",
            typeof(double));
            column.DefaultValue = 0;
            Tables.Add(prjFeeTable);
            System.Data.DataColumn parentColumn =
              prjInfo.Columns["PrjID"];
            System.Data.DataColumn childColumn =
                        prjFee.Columns["PrjID"];
            System.Data.DataRelation relation =
                Relations.Add("PrjFeeRelation", parentColumn,
                childColumn);
            relation.Nested = true;
        }
        /// <summary>
        /// Creates PrjRCJPrice with an AutoIncrement PrjRCJPriceID and resource price columns, tied
        /// to PrjInfo by PrjID. Its Total is computed by the table itself.
        /// </summary>
        private void InitPrjRCJPriceTable()
        {
            DataTable prjRCJPriceTable = null;
            DataColumnCollection prjRCJPricecolumns = null;
            DataColumn column = null;
            prjRCJPriceTable = new System.Data.DataTable("PrjRCJPrice");
            prjRCJPricecolumns = prjRCJPriceTable.Columns;
            column = prjRCJPricecolumns.Add("PrjID",
            typeof(int));
            column = prjRCJPricecolumns.Add("PrjRCJPriceID",
            typeof(int));
            column.AutoIncrement = true;

            column = prjRCJPricecolumns.Add("BillCode",
            typeof(string));
            column.DefaultValue = "";
            column = prjRCJPricecolumns.Add("BillRowCode",
            typeof(string));
            column.DefaultValue = "";
            column = prjRCJPricecolumns.Add("RowNum",
            typeof(string));
            column.DefaultValue = "";
            column = prjRCJPricecolumns.Add("Code",
                typeof(string));
            column.DefaultValue = "";
            column = prjRCJPricecolumns.Add("Name",
                  typeof(string));
            column.DefaultValue = "";
            column = prjRCJPricecolumns.Add("SpecName",
                  typeof(string));
            column.DefaultValue = "";
            column = prjRCJPricecolumns.Add("Units",
                typeof(string));
            column.DefaultValue = "";
            column = prjRCJPricecolumns.Add("Price",
                typeof(double));
            column.DefaultValue = 0;
            column = prjRCJPricecolumns.Add("Amount",
                typeof(double));
            column.DefaultValue = 0;
            column = prjRCJPricecolumns.Add("Total",
                typeof(double));
            // Setting Expression makes Total a read-only computed column that tracks its row.
            // Example: Price 12.5 and Amount 4 give Total 50, and changing Amount to 2 makes it
            // 25. Assigning Total directly throws.
            column.Expression = "Price*Amount";
            column.DefaultValue = 0;
            column = prjRCJPricecolumns.Add("Attrib",
                typeof(string));
            // The integer 0 given as default is converted to the column type, so new rows start
            // with Attrib "0", not "".
            column.DefaultValue = 0;
            column = prjRCJPricecolumns.Add("BasicListID",
                typeof(string));
            column.DefaultValue = "";
            column = prjRCJPricecolumns.Add("SrcAttrib",
                typeof(string));
            column.DefaultValue = "";
            column = prjRCJPricecolumns.Add("bFixedPrice",
                typeof(bool));
            column.DefaultValue = false;
            column = prjRCJPricecolumns.Add("bDZCL",
                typeof(bool));
            column.DefaultValue = false;
            column = prjRCJPricecolumns.Add("FBType",
                typeof(string));
            column.DefaultValue = "";
            column = prjRCJPricecolumns.Add("FBPerson",
                typeof(string));
            column.DefaultValue = "";
            column = prjRCJPricecolumns.Add("SHAddr",
                typeof(string));
            column.DefaultValue = "";
            column = prjRCJPricecolumns.Add("SHMode",
                typeof(string));
            column.DefaultValue = "";
            Tables.Add(prjRCJPriceTable);
            System.Data.DataColumn parentColumn =
              prjInfo.Columns["PrjID"];
            System.Data.DataColumn childColumn =
                        prjRCJPrice.Columns["PrjID"];
            System.Data.DataRelation relation =
                Relations.Add("PrjRCJPriceRelation", parentColumn,
                childColumn);
            relation.Nested = true;
        }
        public System.Data.DataTable prjRCJPrice
        {
            get
            {
                return this.Tables["PrjRCJPrice"];
            }
        }
        /// <summary>
        /// 准备工程数据表
        /// </summary>
        /// <param name="prjid"></param>
        public void PreparePrjData(int prjid)
        {
            // Seeding happens only when the table holds fewer than five rows. Then every existing
            // row is dropped and exactly five are written. With five or more rows nothing changes.
            // Example: three rows are replaced by five rows with PrjOtherID 0 to 4; six rows are
            // left as they are.
            if (prjOther.Rows.Count < 5)
            {
                prjOther.Rows.Clear();
                // Each row starts from NewRow defaults, such as Price and TBPrice 0, DtxmID 0 and
                // "" for strings. The explicit PrjOtherID then replaces the value AutoIncrement
                // assigned. While constraints are enforced, prjid must name an existing PrjInfo
                // row, or Rows.Add throws.
                var drow = prjOther.NewRow();
                drow["PrjID"] = prjid;
                drow["PrjOtherID"] = 0;
                // ManageNodeID and OtherNodeID get the same name in each row. The five rows pair
                // PrjOtherID 0 to 4 with GLFName, LRName, GCPWFName, SHBXFName and HDGLFName in
                // that order.
                drow["ManageNodeID"] = PrjData.GLFName;
                drow["OtherNodeID"] = PrjData.GLFName;
                prjOther.Rows.Add(drow);

                drow = prjOther.NewRow();
                drow["PrjID"] = prjid;
                drow["PrjOtherID"] = 1;
                drow["ManageNodeID"] = PrjData.LRName;
                drow["OtherNodeID"] = PrjData.LRName;
                prjOther.Rows.Add(drow);

                drow = prjOther.NewRow();
                drow["PrjID"] = prjid;
                drow["PrjOtherID"] = 2;
                drow["ManageNodeID"] = PrjData.GCPWFName;
                drow["OtherNodeID"] = PrjData.GCPWFName;
                prjOther.Rows.Add(drow);

                drow = prjOther.NewRow();
                drow["PrjOtherID"] = 3;
                drow["PrjID"] = prjid;
                drow["ManageNodeID"] = PrjData.SHBXFName;
                drow["OtherNodeID"] = PrjData.SHBXFName;
                prjOther.Rows.Add(drow);

                drow = prjOther.NewRow();
                drow["PrjOtherID"] = 4;
                drow["PrjID"] = prjid;
                drow["ManageNodeID"] = PrjData.HDGLFName;
                drow["OtherNodeID"] = PrjData.HDGLFName;
                prjOther.Rows.Add(drow);

            }
        }
        /// <summary>
        /// Creates PrjMajorRCJ with an AutoIncrement PrjMajorRCJID, tied to PrjInfo by PrjID. The
        /// layout follows PrjRCJPrice without bDZCL.
        /// </summary>
        private void InitPrjMajorRCJTable()
        {
            DataTable prjMajorRCJTable = null;
            DataColumnCollection prjMajorRCJcolumns = null;
            DataColumn column = null;
            prjMajorRCJTable = new System.Data.DataTable("PrjMajorRCJ");
            prjMajorRCJcolumns = prjMajorRCJTable.Columns;
            column = prjMajorRCJcolumns.Add("PrjID",
            typeof(int));
            column = prjMajorRCJcolumns.Add("PrjMajorRCJID",
            typeof(int));
            column.AutoIncrement = true;

            column = prjMajorRCJcolumns.Add("BillCode",
            typeof(string));
            column.DefaultValue = "";
            column = prjMajorRCJcolumns.Add("BillRowCode",
            typeof(string));
            column.DefaultValue = "";
            column = prjMajorRCJcolumns.Add("RowNum",
            typeof(string));
            column.DefaultValue = "";
            column = prjMajorRCJcolumns.Add("Code",
            typeof(string));
            column.DefaultValue = "";
            column = prjMajorRCJcolumns.Add("Name",
                  typeof(string));
            column.DefaultValue = "";
            column = prjMajorRCJcolumns.Add("SpecName",
                  typeof(string));
            column.DefaultValue = "";
            column = prjMajorRCJcolumns.Add("Units",
                typeof(string));
            column.DefaultValue = "";
            column = prjMajorRCJcolumns.Add("Price",
                typeof(double));
            column.DefaultValue = 0;
            column = prjMajorRCJcolumns.Add("Amount",
                typeof(double));
            column.DefaultValue = 0;
            column = prjMajorRCJcolumns.Add("Total",
                typeof(double));
            // Total is computed as Price*Amount, exactly as in PrjRCJPrice, and is read-only for
            // the same reason.
            column.Expression = "Price*Amount";
            column = prjMajorRCJcolumns.Add("Attrib",
                typeof(string));
            // As in PrjRCJPrice, the default 0 becomes the string "0" in this string column.
            column.DefaultValue = 0;
            column = prjMajorRCJcolumns.Add("SrcAttrib",
                typeof(string));
            column.DefaultValue = "";
            column = prjMajorRCJcolumns.Add("bFixedPrice",
                typeof(bool));
            column.DefaultValue = false;
            column = prjMajorRCJcolumns.Add("FBType",
                typeof(string));
            column.DefaultValue = "";
            column = prjMajorRCJcolumns.Add("FBPerson",
                typeof(string));
            column.DefaultValue = "";
            column = prjMajorRCJcolumns.Add("SHAddr",
                  typeof(string));
            column.DefaultValue = "";
            column = prjMajorRCJcolumns.Add("SHMode",
                  typeof(string));
            column.DefaultValue = "";
            column = prjMajorRCJcolumns.Add("BasicListID",
                typeof(string));
            column.DefaultValue = "";
            Tables.Add(prjMajorRCJTable);
            System.Data.DataColumn parentColumn =
              prjInfo.Columns["PrjID"];
            System.Data.DataColumn childColumn =
                        prjMajorRCJ.Columns["PrjID"];
            System.Data.DataRelation relation =
                Relations.Add("PrjMajorRCJRelation", parentColumn,
                childColumn);
            relation.Nested = true;
        }
        public System.Data.DataTable prjMajorRCJ
        {
            get
            {
                return this.Tables["PrjMajorRCJ"];
            }
        }
        /// <summary>
        /// Creates PrjCortrolParam, which has only PrjID as a link and no key of its own, so the
        /// schema permits several rows per project. All its numbers are doubles defaulting to 0.
        /// </summary>
        private void InitPrjCortrolParamTable()
        {
            DataTable prjCortrolParamTable = null;
            DataColumnCollection prjCortrolParamcolumns = null;
            DataColumn column = null;
            prjCortrolParamTable = new System.Data.DataTable("PrjCortrolParam");
            prjCortrolParamcolumns = prjCortrolParamTable.Columns;
            column = prjCortrolParamcolumns.Add("PrjID",
            typeof(int));

            column = prjCortrolParamcolumns.Add("SteelA",
            typeof(double));
            column.DefaultValue = 0;
            column = prjCortrolParamcolumns.Add("SteelB",
                  typeof(double));
            column.DefaultValue = 0;
            column = prjCortrolParamcolumns.Add("SteelC",
                  typeof(double));
            column.DefaultValue = 0;
            column = prjCortrolParamcolumns.Add("BetonA",
                typeof(double));
            column.DefaultValue = 0;
            column = prjCortrolParamcolumns.Add("BetonB",
                typeof(double));
            column.DefaultValue = 0;
            column = prjCortrolParamcolumns.Add("BetonC",
                typeof(double));
            column.DefaultValue = 0;
            column = prjCortrolParamcolumns.Add("MethodRate",
                typeof(double));
            column.DefaultValue = 0;
            column = prjCortrolParamcolumns.Add("MethodMemo",
                typeof(string));
            column.DefaultValue = "";
            column = prjCortrolParamcolumns.Add("UpperMethodRate",
                typeof(double));
            column.DefaultValue = 0;
            Tables.Add(prjCortrolParamTable);
            System.Data.DataColumn parentColumn =
              prjInfo.Columns["PrjID"];
            System.Data.DataColumn childColumn =
                        PrjCortrolParam.Columns["PrjID"];
            System.Data.DataRelation relation =
                Relations.Add("PrjCortrolParamRelation", parentColumn,
                childColumn);
            relation.Nested = true;
        }
        public System.Data.DataTable PrjCortrolParam
        {
            get
            {
                return this.Tables["PrjCortrolParam"];
            }
        }
        /// <summary>
        /// Creates PrjMaterialPara with four columns and no DefaultValue or AutoIncrement, so every
        /// cell of a new row starts as DBNull until set. It is the last table that InitClass adds.
        /// </summary>
        private void InitPrjMaterialParaTable()
        {
            DataTable prjMaterialParaTable = null;
            DataColumnCollection prjMaterialParacolumns = null;
            prjMaterialParaTable = new System.Data.DataTable("PrjMaterialPara");
            prjMaterialParacolumns = prjMaterialParaTable.Columns;
            prjMaterialParacolumns.Add("PrjID",
            typeof(int));
            prjMaterialParacolumns.Add("PrjParaID",
            typeof(int));
            prjMaterialParacolumns.Add("paraName",
            typeof(string));
            prjMaterialParacolumns.Add("paraValue",
            typeof(string));
            Tables.Add(prjMaterialParaTable);
            System.Data.DataColumn parentColumn =
              prjInfo.Columns["PrjID"];
            System.Data.DataColumn childColumn =
                        PrjMaterialPara.Columns["PrjID"];
            System.Data.DataRelation relation =
                Relations.Add("PrjMaterialParaRelation", parentColumn,
                childColumn);
            relation.Nested = true;
        }
        public System.Data.DataTable PrjMaterialPara
        {
            get
            {
                return this.Tables["PrjMaterialPara"];
            }
        }
        /// <summary>
        /// Creates PrjOtherCost. BillDataID and DtxmID are plain ints with no relation, and
        /// OtherCostID is a string the caller must fill. Only PrjID ties its rows to PrjInfo.
        /// </summary>
        private void InitPrjOtherCostTable()
        {
            DataTable prjOtherCostTable = null;
            DataColumnCollection prjOtherCostcolumns = null;
            DataColumn column = null;
            prjOtherCostTable = new System.Data.DataTable("PrjOtherCost");
            prjOtherCostcolumns = prjOtherCostTable.Columns;
            column = prjOtherCostcolumns.Add("PrjID",
            typeof(int));
            column = prjOtherCostcolumns.Add("BillDataID",
            typeof(int));
            column = prjOtherCostcolumns.Add("DtxmID",
            typeof(int));
            column = prjOtherCostcolumns.Add("OtherCostID",
            typeof(string));
            column.DefaultValue = "";
            column = prjOtherCostcolumns.Add("OtherCostCode",
            typeof(string));
            column.DefaultValue = "";
            column = prjOtherCostcolumns.Add("OtherCostIdx",
            typeof(int));
            column.DefaultValue = 0;
            column = prjOtherCostcolumns.Add("OtherCostIdxCode",
                typeof(string));
            column.DefaultValue = "";
            column = prjOtherCostcolumns.Add("OtherCostName",
                  typeof(string));
            column.DefaultValue = "";
            column = prjOtherCostcolumns.Add("OtherCostTotal",
                typeof(double));
            column.DefaultValue = 0;
            column = prjOtherCostcolumns.Add("OtherCostCostType",
                typeof(string));
            column.DefaultValue = "";
            column = prjOtherCostcolumns.Add("OtherCostFeeRate",
                typeof(double));
            column.DefaultValue = 0;
            column = prjOtherCostcolumns.Add("OtherCostCalcBase",
                typeof(string));
            column.DefaultValue = "";
            column = prjOtherCostcolumns.Add("OtherCostCalcTotal",
                typeof(double));
            column.DefaultValue = 0;
            column = prjOtherCostcolumns.Add("ManageNodeID",
                typeof(string));
            column.DefaultValue = "";
            Tables.Add(prjOtherCostTable);
            System.Data.DataColumn parentColumn =
                prjInfo.Columns["PrjID"];
            System.Data.DataColumn childColumn1 =
                        PrjOtherCost.Columns["PrjID"];
            System.Data.DataRelation relation =
                Relations.Add("PrjOtherCostRelation", parentColumn,
                childColumn1);
            relation.Nested = true;
        }
        public System.Data.DataTable PrjOtherCost
        {
            get
            {
                return this.Tables["PrjOtherCost"];
            }
        }
        /// <summary>
        /// Creates PrjOtherCostSum, holding per-node totals keyed by the ints BillDataID, DtxmID
        /// and NodeType. None of these has a default, and only PrjID is constrained.
        /// </summary>
        private void InitPrjOtherCostSumTable()
        {
            DataTable prjOtherCostSumTable = null;
            DataColumnCollection prjOtherCostSumcolumns = null;
            DataColumn column = null;
            prjOtherCostSumTable = new System.Data.DataTable("PrjOtherCostSum");
            prjOtherCostSumcolumns = prjOtherCostSumTable.Columns;
            column = prjOtherCostSumcolumns.Add("PrjID",
            typeof(int));
            column = prjOtherCostSumcolumns.Add("BillDataID",
            typeof(int));
            column = prjOtherCostSumcolumns.Add("DtxmID",
            typeof(int));
            column = prjOtherCostSumcolumns.Add("NodeType",
            typeof(int));
            column = prjOtherCostSumcolumns.Add("OtherCostCode",
                typeof(string));
            column.DefaultValue = "";
            column = prjOtherCostSumcolumns.Add("OtherCostTotal",
              typeof(double));
            column.DefaultValue = 0;
            column = prjOtherCostSumcolumns.Add("OtherCostCostType",
              typeof(string));
            column.DefaultValue = "";
            Tables.Add(prjOtherCostSumTable);
            System.Data.DataColumn parentColumn =
                prjInfo.Columns["PrjID"];
            System.Data.DataColumn childColumn1 =
                        PrjOtherCostSum.Columns["PrjID"];
            System.Data.DataRelation relation =
                Relations.Add("PrjOtherCostSumRelation", parentColumn,
                childColumn1);
            relation.Nested = true;
        }
        public System.Data.DataTable PrjOtherCostSum
        {
            get{
                return this.Tables["PrjOtherCostSum"];
            }
        }

        /// <summary>
        /// Creates PrjSGJX. PrjSGJXID has no AutoIncrement, so the caller supplies it. Once
        /// PrjSGJXCostRelation makes the column unique, a duplicate value throws
        /// ConstraintException while constraints are enforced.
        /// </summary>
        private void InitPrjSGJXTable()
        {
            DataTable prjSGJXTable = null;
            DataColumnCollection prjSGJXcolumns = null;
            DataColumn column = null;
            prjSGJXTable = new System.Data.DataTable("PrjSGJX");
            prjSGJXcolumns = prjSGJXTable.Columns;
            column = prjSGJXcolumns.Add("RowNum",
            typeof(string));
            column.DefaultValue = "";
            column = prjSGJXcolumns.Add("PrjID",
            typeof(int));
            column = prjSGJXcolumns.Add("PrjSGJXID",
            typeof(int));
            column = prjSGJXcolumns.Add("Code",
            typeof(string));
            column.DefaultValue = "";
            column = prjSGJXcolumns.Add("Name",
                typeof(string));
            column.DefaultValue = "";
            column = prjSGJXcolumns.Add("Spec",
                  typeof(string));
            column.DefaultValue = "";
            column = prjSGJXcolumns.Add("Units",
                typeof(string));
            column.DefaultValue = "";
            column = prjSGJXcolumns.Add("Price",
                typeof(double));
            column.DefaultValue = 0;
            column = prjSGJXcolumns.Add("Amount",
                typeof(double));
            column.DefaultValue = 0;
            column = prjSGJXcolumns.Add("Total",
                typeof(double));
            column.DefaultValue = 0;
            column = prjSGJXcolumns.Add("PrjSGJNodeID",
                typeof(string));
            column.DefaultValue = "";
            Tables.Add(prjSGJXTable);
            FillPrjSGJXIndex();
            System.Data.DataColumn parentColumn =
              prjInfo.Columns["PrjID"];
            System.Data.DataColumn childColumn =
                        PrjSGJX.Columns["PrjID"];
            System.Data.DataRelation relation =
                Relations.Add("PrjSGJXRelation", parentColumn,
                childColumn);
            relation.Nested = true;
        }

        public System.Data.DataTable PrjSGJX
        {
            get{
                return this.Tables["PrjSGJX"];
            }
        }

        /// <summary>
        /// Writes each row's position, counted from zero, into RowNum as text. Three rows get "0",
        /// "1" and "2" in their current order in Rows. A row marked Deleted still sits in Rows
        /// until AcceptChanges, and writing to it throws.
        /// </summary>
        private void FillPrjSGJXIndex(){
            for (int i = 0; i < PrjSGJX.Rows.Count; i++)
            {
                PrjSGJX.Rows[i]["RowNum"] = i.ToString();
            }
        }
        /// <summary>
        /// Creates PrjSGJXCost with an AutoIncrement PrjSGJXCostOneID and an int CostType with no
        /// default. Its PrjID column is not constrained; only PrjSGJXID links it to PrjSGJX.
        /// </summary>
        private void InitPrjSGJXCostTable()
        {
            DataTable prjSGJXcostTable = null;
            DataColumnCollection prjSGJXcostcolumns = null;
            DataColumn column = null;
            prjSGJXcostTable = new System.Data.DataTable("PrjSGJXCost");
            prjSGJXcostcolumns = prjSGJXcostTable.Columns;
            column = prjSGJXcostcolumns.Add("PrjID",
            typeof(int));
            column = prjSGJXcostcolumns.Add("PrjSGJXID",
            typeof(int));
            column = prjSGJXcostcolumns.Add("PrjSGJXCostOneID",
            typeof(int));
            column.AutoIncrement = true;
            column = prjSGJXcostcolumns.Add("CostType",
             typeof(int));
            column = prjSGJXcostcolumns.Add("Code",
            typeof(string));
            column.DefaultValue = "";
            column = prjSGJXcostcolumns.Add("Name",
                typeof(string));
            column.DefaultValue = "";
            column = prjSGJXcostcolumns.Add("Spec",
                typeof(string));
            column.DefaultValue = "";

            column = prjSGJXcostcolumns.Add("Units",
                typeof(string));
            column.DefaultValue = "";
            column = prjSGJXcostcolumns.Add("Price",
                typeof(double));
            column.DefaultValue = 0;
            column = prjSGJXcostcolumns.Add("Amount",
                typeof(double));
            column.DefaultValue = 0;
            column = prjSGJXcostcolumns.Add("Total",
                typeof(double));
            column.DefaultValue = 0;
            Tables.Add(prjSGJXcostTable);
            System.Data.DataColumn parentColumn =
              PrjSGJX.Columns["PrjSGJXID"];
            System.Data.DataColumn childColumn =
                        PrjSGJXCost.Columns["PrjSGJXID"];
            System.Data.DataRelation relation =
                Relations.Add("PrjSGJXCostRelation", parentColumn,
                childColumn);
            relation.Nested = true;
        }

        public System.Data.DataTable PrjSGJXCost
        {
            get
            {
                return this.Tables["PrjSGJXCost"];
            }
        }

        /// <summary>
        /// Creates PrjEQBill with an AutoIncrement PrjEQBillID and bill, price and job columns,
        /// tied to PrjInfo by PrjID.
        /// </summary>
        private void InitPrjEQBillTable()
        {
            DataTable prjEQBillTable = null;
            DataColumnCollection prjEQBillcolumns = null;
            DataColumn column = null;
            prjEQBillTable = new System.Data.DataTable("PrjEQBill");
            prjEQBillcolumns = prjEQBillTable.Columns;
            column = prjEQBillcolumns.Add("PrjID",
            typeof(int));
            column = prjEQBillcolumns.Add("PrjEQBillID",
            typeof(int));
            column.AutoIncrement = true;
            column = prjEQBillcolumns.Add("OrderCode",
            typeof(string));
            column.DefaultValue = "";
            column = prjEQBillcolumns.Add("PrjEQBillCode",
                    typeof(string));
            column.DefaultValue = "";
            column = prjEQBillcolumns.Add("PrjEQBillName",
                  typeof(string));
            column.DefaultValue = "";
            column = prjEQBillcolumns.Add("Spec",
                typeof(string));
            column.DefaultValue = "";
            column = prjEQBillcolumns.Add("Brand",
                typeof(string));
            column.DefaultValue = "";
            column = prjEQBillcolumns.Add("Units",
                 typeof(string));
            column.DefaultValue = "";
            column = prjEQBillcolumns.Add("Price",
              typeof(double));
            column.DefaultValue = 0;
            column = prjEQBillcolumns.Add("Amount",
                 typeof(double));
            column.DefaultValue = 0;
            column = prjEQBillcolumns.Add("Total",
              typeof(double));
            column.DefaultValue = 0;
            column = prjEQBillcolumns.Add("JobContent",
                typeof(string));
            column.DefaultValue = "";
            column = prjEQBillcolumns.Add("JobIdentity",
                typeof(string));
            column.DefaultValue = "";
            column = prjEQBillcolumns.Add("bBidAdd",
                typeof(bool));
            column.DefaultValue = false;
            column = prjEQBillcolumns.Add("PrjEQBillNodeID",
                typeof(string));
            column.DefaultValue = "";
            Tables.Add(prjEQBillTable);
            System.Data.DataColumn parentColumn =
              prjInfo.Columns["PrjID"];
            System.Data.DataColumn childColumn =
                        PrjEQBill.Columns["PrjID"];
            System.Data.DataRelation relation =
                Relations.Add("PrjEQBillRelation", parentColumn,
                childColumn);
            relation.Nested = true;
        }
        public System.Data.DataTable PrjEQBill
        {
            get
            {
                return this.Tables["PrjEQBill"];
            }
        }
        /// <summary>
        /// The call order matters. Each relation looks up its parent through a property that
        /// returns Tables[name], which is null until that table has been added. PrjInfo must
        /// precede every table related by PrjID. PrjMethod must precede PrjMethodRCJ and
        /// PrjMethodDe. PrjOther must precede PrjOtherFX, which must precede LXXM. PrjSGJX must
        /// precede PrjSGJXCost. The order also fixes the sequence of Tables that UpdatePrjID walks,
        /// and PrjMaterialPara is added last.
        /// </summary>
        private void InitClass()
        {
            // DataSetName is the name of the root data element in WriteXml output. The DiffGram
            // from XmlData wraps its rows in a PrjData element, and ReadXml matches that name
            // against this dataset.
            this.DataSetName = "PrjData";
            this.InitFileInfoTable();
            this.InitPrjInfoTable();
            this.InitBNCHTable();
            this.InitDtxmTable();
            this.InitPrjBillTable();
            this.InitPrjMethodTable();
            this.InitPrjMethodRCJTable();
            this.InitPrjMethodDeTable();
            this.InitPrjOtherTable();
            this.InitPrjOtherFXTable();
            this.InitLXXMTable();
            this.InitPrjFeeTable();
            this.InitPrjRCJPriceTable();
            this.InitPrjMajorRCJTable();
            this.InitPrjCortrolParamTable();
            this.InitPrjOtherCostTable();
            this.InitPrjOtherCostSumTable();
            this.InitPrjSGJXTable();
            this.InitPrjSGJXCostTable();
            this.InitPrjEQBillTable();
            this.InitPrjMaterialParaTable();
        }

        /// <summary>
        /// Builds the full schema through InitClass. The only row it adds is the FileInfo row
        /// seeded there.
        /// </summary>
        public PrjData()
        {
            InitClass();
        }

        /// <summary>
        /// The base constructor restores tables, relations and rows from the serialized data.
        /// InitClass does not run, so the schema is whatever was serialized.
        /// </summary>
        public PrjData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public System.Data.DataTable prjBNCH
        {
            get
            {
                return this.Tables["BNCH"];
            }
        }
        public System.Data.DataTable prjInfo
        {
            get
            {
                return this.Tables["PrjInfo"];
            }
        }
        public System.Data.DataTable Dtxm
        {
            get
            {
                return this.Tables["Dtxm"];
            }
        }
        public System.Data.DataTable prjBillData
        {
            get
            {
                return this.Tables["PrjBill"];
            }
        }
        public System.Data.DataTable prjMethod
        {
            get
            {
                return this.Tables["PrjMethod"];
            }
        }
        public System.Data.DataTable prjOther
        {
            get
            {
                return this.Tables["PrjOther"];
            }
        }
        public System.Data.DataTable prjFee
        {
            get
            {
                return this.Tables["PrjFee"];
            }
        }

        #region 一些flag 更快捷的取工程信息
        /// <summary>
        /// PrjName reads the first PrjInfo row and returns "" when there is none. A DBNull cell
        /// also yields "", since DBNull.ToString returns an empty string.
        /// </summary>
        public string PrjName
        {
            get
            {
                string s = "";
                if (this.prjInfo.Rows.Count > 0)
                {
                    s = prjInfo.Rows[0]["PrjName"].ToString();
                }
                return s;
            }
        }
        /// <summary>
        /// PrjMode reads the "prjMode" string column of the first PrjInfo row, with the same ""
        /// results for a missing row or DBNull.
        /// </summary>
        public string PrjMode
        {
            get
            {
                string s = "";
                if (this.prjInfo.Rows.Count > 0)
                {
                    s = prjInfo.Rows[0]["prjMode"].ToString();
                }
                return s;
            }
        }
        /// <summary>
        /// The getter reads the last FileInfo row, and the setter writes row 0. With the single row
        /// seeded by InitFileInfoTable, both refer to the same row.
        /// </summary>
        public string ZbFileDate
        {
            get
            {
                string s = "";
                if (this.prjFileInfo.Rows.Count > 0)
                {
                    s = prjFileInfo.Rows[prjFileInfo.Rows.Count - 1]["ZBFileDate"].ToString();
                }
                return s;
            }
            set
            {

                // After XmlData has been set to "", FileInfo has no rows. This setter then adds
                // one from NewRow, with FileVersion "1.0", before writing, so the write never
                // fails on an empty table.
                if (this.prjFileInfo.Rows.Count <= 0)
                {
                    this.prjFileInfo.Rows.Add(this.prjFileInfo.NewRow());
                }
                prjFileInfo.Rows[0]["ZBFileDate"] = value;
            }
        }
        /// <summary>
        /// ZbfName reads and writes ZBFName of row 0 only. Like ZbFileDate, its setter first adds a
        /// row when FileInfo is empty.
        /// </summary>
        public string ZbfName
        {
            get
            {
                string s = "";
                if (this.prjFileInfo.Rows.Count > 0)
                {
                    s = prjFileInfo.Rows[0]["ZBFName"].ToString();
                }
                return s;
            }
            set
            {

                if (this.prjFileInfo.Rows.Count <= 0)
                {
                    this.prjFileInfo.Rows.Add(this.prjFileInfo.NewRow());
                }
                prjFileInfo.Rows[0]["ZBFName"] = value;
            }
        }
        /// <summary>
        /// The result is 0 both when PrjInfo has no row and when the first row holds the
        /// AutoIncrement seed 0. The unboxing cast needs an int in the cell; DBNull there throws
        /// InvalidCastException.
        /// </summary>
        public int PrjID
        {
            get
            {
                int s = 0;
                if (this.prjInfo.Rows.Count > 0)
                {
                    s = (int)(prjInfo.Rows[0]["PrjID"]);
                }
                return s;
            }
        }

        /// <summary>
        /// 使用新的ID替换PrjID 防止冲突
        /// </summary>
        /// <param name="NewID"></param>
        public void UpdatePrjID(int NewID)
        {

            // Walks every table and overwrites PrjID in each row of any table that has the column.
            // Tables without one, such as FileInfo, BNCH and PrjMethodRCJ, are skipped.
            foreach (DataTable tdt in Tables)
            {
                if (tdt.Columns.IndexOf("PrjID") != -1)
                {
                    foreach (DataRow row in tdt.Rows)
                    {
                        // Changing PrjInfo's key cascades through the relations. Example: PrjInfo
                        // goes from 0 to 7, its Dtxm, PrjOther and other child rows follow, and
                        // the later passes write 7 again. With two PrjInfo rows, the second write
                        // breaks PrjID's unique constraint while constraints are enforced. A row
                        // marked Deleted throws when written.
                        row["PrjID"] = NewID;
                    }
                }

            }
        }
        #endregion

        /// <summary>
        /// The DiffGram holds current and original row values and row states but no schema. Reading
        /// it back needs a PrjData with the same tables, which the setter below provides, since
        /// Clear keeps the schema.
        /// </summary>
        public string XmlData
        {
            get
            {
                System.IO.StringWriter w = new System.IO.StringWriter();
                this.WriteXml(w, System.Data.XmlWriteMode.DiffGram);
                string str = w.ToString();
                w.Close();
                return str;
            }
            set
            {
                // EndInit runs in the finally block, so the dataset leaves initialization mode
                // even when reading throws.
                this.BeginInit();
                try
                {
                    // Clear empties every table but keeps the schema, and this includes the
                    // FileInfo row seeded in InitFileInfoTable. After an empty string the dataset
                    // has no rows at all; the ZbFileDate and ZbfName setters re-add a FileInfo row
                    // when needed. A null value passes the check below and makes StringReader throw
                    // ArgumentNullException, after the tables were already cleared.
                    Clear();
                    // An empty string leaves the dataset cleared.
                    if (value != "")
                    {
                        System.IO.StringReader r =
                            new System.IO.StringReader(value);
                        // Any exception while reading reaches the caller, so a string that
                        // doesn't parse or fit is not taken for an empty project. DTDs are refused
                        // and no resolver is set, so the text cannot pull in external entities. A
                        // string that contains a DTD makes the reader throw.
                        var settings = new System.Xml.XmlReaderSettings();
                        settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                        settings.XmlResolver = null;
                        using (var xr = System.Xml.XmlReader.Create(r, settings))
                        {
                            // DiffGram mode loads rows into the existing tables with the row
                            // states recorded in the string. Added or Modified rows keep those
                            // states, with their original values, until AcceptChanges is called.
                            this.ReadXml(xr, System.Data.XmlReadMode.DiffGram);
                        }
                        r.Close();
                    }
                }
                finally
                {
                    this.EndInit();
                }
            }
        }

        /// <summary>
        /// Returns a new table that summarizes the resource rows of one bill item. Rows of BillDe
        /// where keyFieldName equals key provide item quantities. Matching DeRCJ rows are scaled by
        /// those quantities and grouped, with one result row per group carrying its summed, or for
        /// "CaclValue" rows its largest, amount and the total. The BillRCJ argument is not read.
        /// The given tables must have every column that the filters and copies below name.
        /// </summary>
        public static System.Data.DataTable CollectBillRCJ(
            string DtxmID, string BillDataID,
            string keyFieldName, string key,
            System.Data.DataTable BillDe, System.Data.DataTable BillRCJ,
            System.Data.DataTable DeRCJ)
        {
            // Clone copies DeRCJ's schema without rows. RCJMethod_Temp collects the scaled rows
            // and is emptied group by group in the loop below.
            var RCJMethod_Temp = DeRCJ.Clone();
            string filter = keyFieldName + "='" + key + "'";
            var DemethodRows = BillDe.Select(filter, "");
            // The BillDe rows for this key are copied into a detached clone, so the BillRowCode
            // lookup below searches only this item's rows.
            var keyDe = BillDe.Clone();
            foreach (var trow in DemethodRows)
            {
                keyDe.Rows.Add(trow.ItemArray);
            }
            // Filter values are written as quoted literals, so DtxmID and BillDataID are compared
            // as text with DeRCJ's own columns. Only resource rows of the same Dtxm, bill and key
            // are selected.
            filter = "DtxmID='" + DtxmID
            + "' and BillDataID='" + BillDataID
            + "' and " + keyFieldName + "='" + key + "'";
            var SameDtxmDeRows = DeRCJ.Select(filter);
            foreach (var dder in SameDtxmDeRows)
            {
                var fidx = "BillRowCode='"
                    + dder["BillRowCode"].ToString() + "'";
                var billDeRows = keyDe.Select(fidx);
                // Each selected DeRCJ row needs a keyDe row with the same BillRowCode, because the
                // first match is read without a check. That row's Amount must be a non-null double
                // for the cast to succeed.
                var BillAmo = (double)billDeRows[0]["Amount"];
                // When MethodDeAmount is 0, a factor of 1 is used instead. That keeps the product
                // from becoming 0 for items that have no unit amount.
                double DeAmo = 1;
                if ((double)dder["MethodDeAmount"] != 0)
                {
                    DeAmo = (double)dder["MethodDeAmount"];
                }
                // The scaled amount is written back into the caller's DeRCJ row before the copy.
                // Example: MethodDeAmount 0.5, ZbrAmount 2 and item Amount 10 give 0.5 × 2 × 10 =
                // 10; with MethodDeAmount 0, the same row gives 1 × 2 × 10 = 20.
                dder["MethodRCJAmount"] =
                    DeAmo * (double)dder["ZbrAmount"] * BillAmo;
                RCJMethod_Temp.Rows.Add(dder.ItemArray);
            }
            // The result schema is DeRCJ's plus a string GLJ column.
            DataTable RCJMethodview = RCJMethod_Temp.Clone();
            RCJMethodview.Columns.Add(
                     new DataColumn("GLJ", typeof(String)));
            // Each pass takes row 0 as the head of a group, writes one summary row, and deletes
            // every row that matches the group filter. The loop ends only because the head row
            // matches its own filter, so each pass shrinks the table. Example: five rows in two
            // groups take two passes.
            while (RCJMethod_Temp.Rows.Count != 0)
            {
                DataRow nrow = RCJMethodview.NewRow();
                if (RCJMethod_Temp.Rows[0]["MethodRCJCode"].ToString()
                        != "CaclValue")
                {
                    // Ordinary rows are grouped on five values. The filter compares Code,
                    // AppNodeID, GLJType, Units and Price with the head row's MethodRCJCode,
                    // MethodRCJName, MethodRCJSpecName, MethodRCJUnits and formatted
                    // MethodRCJPrice. DeRCJ must therefore carry both sets of columns, and for
                    // each row the pairs must agree.
                    filter = "Code='"
                        + RCJMethod_Temp.Rows[0]["MethodRCJCode"].ToString()
                        + "' and AppNodeID='"
                        + RCJMethod_Temp.Rows[0]["MethodRCJName"].ToString()
                        + "' and GLJType='"
                        + RCJMethod_Temp.Rows[0]["MethodRCJSpecName"].ToString()
                        + "' and Units='"
                        + RCJMethod_Temp.Rows[0]["MethodRCJUnits"].ToString()
                        + "' and Price="
                        + ConvertType.Convert2Double(
                                RCJMethod_Temp.Rows[0]["MethodRCJPrice"])
                            .ToString(CfgData.FloatRdotWDigits);
                }
                else
                {
                    // Rows whose MethodRCJCode is "CaclValue" are grouped only by Code equal to
                    // the head row's MethodRCJName.
                    filter = "Code='"
                        + RCJMethod_Temp.Rows[0]["MethodRCJName"].ToString() + "'";
                }
                // The descriptive fields are taken from the group's head row only. If other rows
                // in the group hold a different MethodDeID, BillRowCode or the like, those values
                // do not appear in the result.
                nrow["MethodDeID"] = RCJMethod_Temp.Rows[0]["MethodDeID"];
                nrow["PrjID"] = RCJMethod_Temp.Rows[0]["PrjID"];
                nrow["DtxmID"] = RCJMethod_Temp.Rows[0]["DtxmID"];
                nrow["BillCode"] = RCJMethod_Temp.Rows[0]["BillCode"];
                nrow["BillRowCode"] = RCJMethod_Temp.Rows[0]["BillRowCode"];
                nrow["PrjMethodID"] = RCJMethod_Temp.Rows[0]["PrjMethodID"];
                nrow["MethodRCJID"] = RCJMethod_Temp.Rows[0]["MethodRCJID"];
                nrow["MethodRCJCode"] = RCJMethod_Temp.Rows[0]["MethodRCJCode"];
                nrow["MethodRCJName"] = RCJMethod_Temp.Rows[0]["MethodRCJName"];
                nrow["MethodRCJSpecName"]
                    = RCJMethod_Temp.Rows[0]["MethodRCJSpecName"];
                nrow["MethodRCJUnits"] = RCJMethod_Temp.Rows[0]["MethodRCJUnits"];
                nrow["MethodRCJFBType"] = RCJMethod_Temp.Rows[0]["MethodRCJFBType"];
                nrow["MethodRCJFBPerson"] =
                     RCJMethod_Temp.Rows[0]["MethodRCJFBPerson"];
                nrow["MethodRCJSHAddr"] =
                  RCJMethod_Temp.Rows[0]["MethodRCJSHAddr"];
                nrow["MethodRCJSHMode"] = RCJMethod_Temp.Rows[0]["MethodRCJSHMode"];
                nrow["MethodRCJbMajor"] =
                  RCJMethod_Temp.Rows[0]["MethodRCJbMajor"];
                nrow["bZC"] =
                  ConvertType.ConvertGLJ2Chs(RCJMethod_Temp.Rows[0]["bZC"].ToString());

                nrow["MethodRCJZbrPrice"] = RCJMethod_Temp.Rows[0]["MethodRCJZbrPrice"];
                // Ordinary groups add up their amounts and keep the head row's price. "CaclValue"
                // groups take the largest amount with a price of 1. Example: amounts 2 and 3 at
                // price 10 give amount 5 and total 50, while the same amounts in a "CaclValue"
                // group give amount 3 and total 3.
                if (RCJMethod_Temp.Rows[0]["MethodRCJCode"].ToString() != "CaclValue")
                {
                    nrow["MethodRCJPrice"] = RCJMethod_Temp.Rows[0]["MethodRCJPrice"];
                    nrow["MethodRCJAmount"] =
                    RCJMethod_Temp.Compute("SUM(MethodRCJAmount)",
                   filter);
                }
                else
                {
                    nrow["MethodRCJAmount"] =
                    RCJMethod_Temp.Compute("MAX(MethodRCJAmount)",
                   filter);
                    nrow["MethodRCJPrice"] = 1;
                }
                nrow["MethodRCJTotal"] =
                    (ConvertType.Convert2Double(nrow["MethodRCJAmount"])
                  * ConvertType.Convert2Double(nrow["MethodRCJPrice"]));
                RCJMethodview.Rows.Add(nrow);
                // The group rows were added by Rows.Add and are still in the Added state, so
                // Delete removes them from the table at once instead of marking them. That is what
                // lets Rows.Count reach zero.
                var groupRows = RCJMethod_Temp.Select(filter);
                foreach (var groupRow in groupRows)
                {
                    groupRow.Delete();
                }
            }
            // The returned table stands alone. Only DeRCJ has been changed, by the amounts written
            // back in the first loop.
            return RCJMethodview;
        }
    }
}

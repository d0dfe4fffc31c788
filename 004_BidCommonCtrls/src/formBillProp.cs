/*
 * Edits one bill row's properties in a modal dialog, using a single shared form instance. A static
 * EditBillProp call loads the row into that instance, lets the two controllers refresh their parts
 * of the view, shows the dialog and, only on OK, writes everything back through SaveModifyro.
 * Saving keeps only the working rows of _Char and _WorkInfo flagged Added. It then replaces the
 * bill's child rows under the "WHERE" and "INCLUDINGWORKINTERIOR" relations with copies stamped
 * with the bill's CATEGORYID. Combo boxes over the two FlexGrids set those flags and names, with
 * choices drawn from SpecialData lookup tables or from m_cwBillData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using C1.Win.C1FlexGrid;
using DevExpress.XtraEditors.Repository;

using Bid.Common;
using Bid.Common.Ctrls.GUI;
using Bid.Common.Ctrls.cw;
using Bid.Common.Data;

namespace Bid.Common.Ctrls
{
    /// <summary>
    /// 单据属性界面
    /// </summary>
    public partial class formBillProp
        : Form
        , IRcjView
        , IBillFxView
    {
        #region  定义控件变量
        private PersistentRepository persistentRepository1;
        private RepositoryItemMemoExEdit memoEditList;
        private PersistentRepository persistentRepository2;
        private RepositoryItemMemoExEdit memoEditZJ;
        private Label Unitlbl;
        private Label TenderProjectlbl;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private TextBox TENDERPROJECTtxt;
        private GroupBox IDGroup;
        private GroupBox UnitGroup;
        private GridColumn hhh21;
        private GridColumn hhh20;
        private Label UNITRESPONSIBLELbl;
        private Label UNITPEOPLELbl;
        private TabPage tpDet;
        private TextBox bDescription;
        private Panel pnlProjectControl;
        private SimpleButton Btncancel;
        private SimpleButton BtnOk;
        private RepositoryItemComboBox repositoryItemComboBox2;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private SimpleButton BrowseBtn;
        private SimpleButton SaveBtn;
        private SaveFileDialog saveFileDialog1;
        private OpenFileDialog dlgFile;
        private Button BidManageBtn;
        private Button SaveBidBtn;
        private CheckBox MainBillCb;
        private TabPage tpChar;
        private DevExpress.XtraGrid.GridControl grdChar;
        private PersistentRepository persry;
        private RepositoryItemTextEdit texteditTime;
        private DevExpress.XtraGrid.Views.Grid.GridView grdCharView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnUnit;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCount;
        private Label lbWorker;
        private Label lbTender;
        private CheckEdit chkQualified;
        private Label label2;
        private TextEdit textEditStaffNameB;
        private Label lbUserOrg;
        private Label lbBZZBZ;
        private GroupBox groupBox2;
        private RadioButton rbBuilder;
        private RadioButton rbJWWYH;
        private RadioButton rbGS;
        private Button btnGetProjectInfo;
        private TextEdit textEditUnit;
        private GroupBox groupBox3;
        private RadioButton rbBidder;
        private RadioButton rbConstruction;
        private RadioButton rbQZJL;
        private Button btnGetProjectInfo2;
        private Button btnSaveProjectInfo;
        private Label label3;
        private TabPage tbRcjZbr;
        private DevExpress.XtraEditors.PanelControl panelProjectRcj;
        private GridColumn colAddRcj;
        private RepositoryItemCheckEdit repositoryItemCheckList;
        private GridColumn colRcjName;
        private GridColumn colRcjDw;
        private GridColumn colRcjCount;
        private GridColumn colRcjPrice;
        private Label label5;
        private GridColumn colWorkType;
        private GridColumn colWorkName;
        private GridColumn colWorkValue;
        private PersistentRepository persistentRepository3;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewWork;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private GridColumn gridColumn7;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewRcj;
        private GridColumn gridColumn8;
        private GridColumn gridColumn9;
        private GridColumn gridColumn10;
        private GridColumn gridColumn11;
        private GridColumn gridColumn12;
        private GridColumn gridColumn13;
        private GridColumn gridColumn14;
        private Panel panel2;
        private Splitter splitter1;
        private Splitter splitter2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewZbr;
        private GridColumn gridColumn15;
        private GridColumn gridColumn16;
        private DevExpress.XtraGrid.GridControl grdWork;
        private DevExpress.XtraGrid.GridControl grdRcj;
        private DevExpress.XtraGrid.GridControl grdZbr;
        private Label label6;
        private TextEdit textEdit1;
        private Label label1;
        private TextEdit textEdit2;
        private Label label9;
        private TextEdit textEdit3;
        private GridColumn gridColumn17;
        private GridColumn gridColumn18;
        private GridColumn gridColumn19;
        private Panel panel3;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private Label label10;
        private Label label11;
        private Label label14;
        private Label label15;
        private PanelControl panelProjectCodeEditor;
        private GridColumn gridColumn1;
        private TabPage tpProjectCode;
        private RepositoryItemTextEdit repositoryItemTextEditPrice;
        private RepositoryItemTextEdit repositoryItemTextEditCount;
        private RepositoryItemTextEdit repositoryItemTextEdit13;
        private CheckBox chkSeal;
        private GroupBox groupBox4;
        private Panel panel1;
        private Label label12;
        private Label label13;
        private Label label4;
        private SimpleButton gridCtrlButton1;
        private TabControl tabControlProjectDE;
        private SimpleButton sbSetBillTemplateCategory;
        private IContainer components;
        /// <summary>
        /// Backing value for BillCode; it starts empty so the group caption is only set once
        /// BillCode is assigned.
        /// </summary>
        private string _billCode = "";
        private ContextMenu contextMenuRcj;
        private MenuItem mnuAppendRcj;
        private MenuItem mnuInsertRcj;
        private MenuItem mnuDeleteRcj;
        private MenuItem mnuAutoSave;
        private TextBox txtFindShortKeyWord;
        private TextBox textEditCode;
        private FlexGridEx.FlexGridEx gridEx1;
        private FlexGridEx.FlexGridEx gridEx2;
        private TextBox textEditCharCode;
        private Label label8;
        private Label label7;
        private TextBox textEditRcjCount;
        private TextBox textEditPosition;
        private TextBox textEditDesigner;
        private TextBox textEditCodeLineCount;
        private TextEdit textEditAuditer;
        private CheckBox chkIsWriteCodeLineCount;
        private TextBox textEditApprover;
        private ComboBox cbProjectRcjUser;
        private CheckBox checkBox1;
        private TextBox textEditReviewerRegNo;
        private ComboBox cbUser;
        /// <summary>
        /// The one form shared by all static EditBillProp calls; it is built when the class is
        /// first used, so its constructor runs once.
        /// </summary>
        private static formBillProp m_This = new formBillProp();
        /// <summary>
        /// Set by SaveBillPropData from MainBillCb on each save.
        /// </summary>
        private bool bSealed = false;
        /// <summary>
        /// Static, so every instance and every edit reads choice lists from the same cwData.
        /// </summary>
        private static cwData m_cwBillData = new cwData();
        private bool bIsNewlyAddedProject = false;
        /// <summary>
        /// Drives the RCJ part of the dialog; built in the constructor with this form as its view.
        /// </summary>
        private actRcjProp ctrlRcjPropController = null;
        /// <summary>
        /// Drives the bill fx (Zbr) part; it receives the form both at construction and in
        /// UpdateZCRow.
        /// </summary>
        private actBillFx ctrlZbrFxController = null;
        private BillData m_BillData = null;
        private string vBillUID = null;
        #endregion
        #region 单据内部保存数据变量
        //当前项目：类
        private DataRow _CurDataRowBill = null;
        /// <summary>
        /// Working copy of the bill's characteristic rows with an extra boolean "Added" column;
        /// rows without Added set are dropped on save.
        /// </summary>
        private DataTable _Char = null;
        /// <summary>
        /// Working copy of the work-info rows, using the same "Added" rule but keyed on TYPE
        /// instead of CHARACTERNAME.
        /// </summary>
        private DataTable _WorkInfo = null;
        #endregion

        #region 构造，析构函数
        /// <summary>
        /// InitializeComponent must run first so the grid editors and event handlers have controls
        /// to attach to; the controllers are created last and get the form through the IRcjView and
        /// IBillFxView interfaces.
        /// </summary>
        public formBillProp()
        {
            InitializeComponent();
            InitializeGridEditors();
            InitializeEventHandlers();
            m_BillData = new BillData();
            this.ctrlRcjPropController = new actRcjProp(this);
            this.ctrlZbrFxController = new actBillFx(this);
        }
        /// <summary>
        /// Standard designer disposal of the components container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion


        #region 静态接口(编辑单据属性)
        // 此方法根据传进来的行数据编辑其属性值，
        // 如果成功修改属性则返回真否则返回假。
        /// <summary>
        /// 显示单据属性
        /// </summary>
        /// <param name="dr">数据</param>
        /// <returns></returns>
        public static bool EditBillProp(DataRow dr)
        {
            // m_This is the one static instance, created with the class. All callers share one
            // form, so values from a previous edit stay unless LoadRowData overwrites them.
            m_This.TENDERPROJECTtxt.Focus();
            m_This.TENDERPROJECTtxt.SelectAll();
            //编辑开始，填写数据
            m_This.LoadRowData(dr);
            //
            m_This.MainBillCb.Visible = false;
            //
            RCJInfoParam rj = new RCJInfoParam(dr);
            // The RCJ controller gets a parameter object built from the row, while the fx
            // controller takes the raw row.
            m_This.ctrlRcjPropController.UpdateUI(rj);
            m_This.ctrlZbrFxController.UpdateUI(dr);


            //  新建项目没有分项的时候
            //  界面做相应变化
            bool p = !m_This.IsNewFxProject() || m_This.textEditCharCode.Text.Trim() == "";

            // p is true unless this is a new fx project whose characteristic code is filled in.
            // For example, a new fx project with code "A1" gives p false, which disables the save
            // button and hides grdChar and label3.
            m_This.btnSaveProjectInfo.Enabled = p;

            // These edits are re-enabled on every call because the shared instance keeps whatever
            // state an earlier dialog left.
            m_This.textEditCharCode.Enabled = true;
            m_This.textEditUnit.Enabled = true;
            m_This.textEditCode.Enabled = true;
            m_This.grdChar.Visible = p;
            m_This.label3.Visible = p;


            //显示界面
            if (m_This.ShowDialog() == DialogResult.OK)
            {
                // Write-back happens only on OK; on Cancel this method writes nothing to the row
                // and returns false.
                m_This.SaveModifyro();
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 显示单据属性
        /// </summary>
        /// <param name="dr">数据</param>
        /// <param name="bHasMb"></param>
        /// <returns></returns>
        public static bool EditBillProp(DataRow dr, ref bool bHasMb)
        {
            // Unlike the first overload, this one leaves MainBillCb and the p-dependent controls
            // as they are, and it passes bHasMb in and out.
            m_This.TENDERPROJECTtxt.Focus();
            m_This.TENDERPROJECTtxt.SelectAll();
            //编辑开始，填写数据
            m_This.LoadRowData(dr);
            // The caller's flag seeds the form; it is copied back only on OK, so on Cancel the
            // caller's variable keeps the value it passed.
            m_This.bHasMb = bHasMb;
            //
            RCJInfoParam rj = new RCJInfoParam(dr);
            m_This.ctrlRcjPropController.UpdateUI(rj);
            m_This.ctrlZbrFxController.UpdateUI(dr);

            //显示界面
            if (m_This.ShowDialog() == DialogResult.OK)
            {
                m_This.SaveModifyro();
                bHasMb = m_This.bHasMb;
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Selects the tab page first, so the dialog opens on page pgidx, then runs the ordinary
        /// single-argument edit.
        /// </summary>
        public static bool EditBillProp(DataRow dr, int pgidx)
        {
            m_This.tabControlProjectDE.SelectedIndex = pgidx;
            return EditBillProp(dr);
        }
        #endregion

        #region 接口 IRcjView

        /// <summary>
        /// Setting the code also rewrites groupBox4's caption; for example, "B01" shows
        /// "分项(B01)自动提取单位、项目经理、项目金额".
        /// </summary>
        public string BillCode
        {
            get
            {
                return _billCode;
            }
            set
            {
                _billCode = value;
                groupBox4.Text = string.Format("分项({0})自动提取单位、项目经理、项目金额", value);
            }
        }
        #endregion



        #region 私有方法
        /// <summary>
        /// Bill fields and child rows are saved first, then the RCJ data, then the fx data, each
        /// through its own step below.
        /// </summary>
        private void SaveModifyro()
        {
            // 数据填写在此
            SaveBillPropData();
            SaveRcjForCurProject();
            SaveZbrFxData();
        }
        private void SaveZbrFxData()
        {
            ctrlZbrFxController.Save();
        }
        private void SaveBillPropData()
        {
            int index;
            // Walks backwards so removing a row does not shift the rows still to be visited. A row
            // is dropped when it has no name or its Added flag is false.
            for (index = _Char.Rows.Count - 1; index >= 0; index--)
            {
                DataRow row = _Char.Rows[index];
                if (row["CHARACTERNAME"] == System.DBNull.Value || (!(bool)row["Added"])) _Char.Rows.Remove(row);
            }

            // The flag column is removed once filtering is done, so the ItemArray copied into
            // dtChar below no longer carries it; this step requires the column to exist, so each
            // save needs a freshly loaded table.
            _Char.Columns.Remove("Added");

            int index2;
            for (index2 = _WorkInfo.Rows.Count - 1; index2 >= 0; index2--)
            {
                DataRow row = _WorkInfo.Rows[index2];
                if (row["TYPE"] == System.DBNull.Value || (!(bool)row["Added"])) _WorkInfo.Rows.Remove(row);
            }
            // Same removal for the work-info copy before its rows are copied into dtWork.
            _WorkInfo.Columns.Remove("Added");

            CurDataRowBill["TENDERPROJECT"] = TENDERPROJECTtxt.Text;
            CurDataRowBill["BasicCusOutlays"] = txtFindShortKeyWord.Text;
            // Empty or non-numeric text counts as 0, as the rate fields do.
            CurDataRowBill["PRICE"] = ConvertType.Convert2Double(textEditCodeLineCount.Text);
            CurDataRowBill["NEED_FX"] = bNeedFx;

            // The cast requires CATEGORYID to hold an int; that value is stamped on every copied
            // child row.
            int categoryId = (int)CurDataRowBill["CATEGORYID"];
            //
            DataRow[] conWhereIdls = CurDataRowBill.GetChildRows("WHERE");
            // The bill row must belong to a BillData dataset; otherwise this cast throws.
            BillData ddata = (BillData)CurDataRowBill.Table.DataSet;
            DataTable dtChar = ddata.CharacterTable;
            for (int i = conWhereIdls.Length - 1; i >= 0; i--)
            {
                dtChar.Rows.Remove(conWhereIdls[i]);
            }
            //

            conWhereIdls = CurDataRowBill.GetChildRows("INCLUDINGWORKINTERIOR");
            DataTable dtWork = ddata.WorkInfoTable;
            for (int i = conWhereIdls.Length - 1; i >= 0; i--)
            {
                dtWork.Rows.Remove(conWhereIdls[i]);
            }

            //
            foreach (DataRow row in _Char.Rows)
            {
                // Each kept row is copied with a new row, and its CATEGORYID is overwritten with
                // the bill's. For example, with bill category 12, every copy gets 12 whatever the
                // working row held.
                DataRow rowCopy = dtChar.NewRow();
                rowCopy.ItemArray = row.ItemArray;
                rowCopy["CATEGORYID"] = categoryId;
                dtChar.Rows.Add(rowCopy);
            }


            foreach (DataRow dr in _WorkInfo.Rows)
            {
                DataRow drCopy = dtWork.NewRow();
                drCopy.ItemArray = dr.ItemArray;
                drCopy["CATEGORYID"] = categoryId;
                dtWork.Rows.Add(drCopy);
            }
            {
                // The description is recomputed last, after all field and child-row updates on the
                // bill.
                string fn = BillData.GetBillDescription(CurDataRowBill);
                CurDataRowBill["DESCRIPTION"] = fn;

                // bSealed ends up true only when MainBillCb is checked.
                bSealed = MainBillCb.Checked && MainBillCb.Checked;


            }
        }

        /// <summary>
        /// Current row of gridEx1 through its CurrencyManager; null when the grid has no data
        /// source or no current position.
        /// </summary>
        private DataRow CurProjectRow
        {
            get
            {
                if (gridEx1.DataSource == null) return null;
                CurrencyManager cm = (CurrencyManager)gridEx1.BindingContext[gridEx1.DataSource, gridEx1.DataMember];
                if (cm.Position == -1) return null;
                return (cm.Current as DataRowView).Row;
            }
        }
        /// <summary>
        /// Same lookup for gridEx2, which holds the registration-number rows edited through cbUser.
        /// </summary>
        private DataRow RegNoRow
        {
            get
            {
                if (gridEx2.DataSource == null) return null;
                CurrencyManager cm = (CurrencyManager)gridEx2.BindingContext[gridEx2.DataSource, gridEx2.DataMember];
                if (cm.Position == -1) return null;
                return (cm.Current as DataRowView).Row;

            }
        }

        /// <summary>
        /// An empty user choice clears Added, so SaveBillPropData drops that characteristic row on
        /// save; a chosen name becomes the row's name.
        /// </summary>
        private void comboBoxUser_TextChanged(object sender, EventArgs e)
        {
            DataRow dr = CurProjectRow;
            if (dr == null) return;
            string txt = cbProjectRcjUser.Text;
            if (txt != "")
            {
                dr["CHARACTERNAME"] = txt;
                dr["Added"] = true;
            }
            else
            {
                dr["Added"] = false;
            }
        }
        /// <summary>
        /// Two-level lookup. The code finds its condition group; a _Char row in that group whose
        /// CONDITIONCODE matches one of the group's conditions returns that condition's
        /// STOCKLIMITVALUE. Otherwise the first ISDEFAULT condition's limit is used, and otherwise
        /// 0. For example, code "C1" in group "G", with no matching _Char row, returns G's default
        /// limit.
        /// </summary>
        private int GetStockLimitWithRCJ(string rcjCode)
        {
            int rLimit = 0;

            // Single quotes are doubled so the value stays a literal inside the DataTable.Select
            // expression.
            DataRow[] drs = SpData.ConditionGroup.Select(string.Format("{0}='{1}'", SpData.CHARACTER_KEY, rcjCode.Replace("'", "''")));
            if (drs == null) return rLimit;
            if (drs.Length <= 0) return rLimit;
            // Only the first matching group row is used.
            string chGCode = drs[0][SpData.CONDITIONGROUP_KEY_FIELD].ToString();
            drs = SpData.Condition.Select(string.Format("{0}='{1}'", SpData.CONDITIONGROUP_KEY_FIELD, chGCode.Replace("'", "''")));
            if (drs == null) return rLimit;
            if (drs.Length <= 0) return rLimit;
            // The first _Char row, in table order, that matches a condition decides the limit.
            foreach (DataRow drLog in _Char.Rows)
            {
                if (drLog["CONDITIONGROUPCODE"].ToString() == chGCode)
                {
                    foreach (DataRow drCon in drs)
                    {
                        if (drLog["CONDITIONCODE"].ToString() == drCon["CONDITIONCODE"].ToString())
                        {
                            rLimit = (int)drCon["STOCKLIMITVALUE"];
                            return rLimit;
                        }
                    }
                }

            }
            // Reached only when no selected condition matched; the first default in the condition
            // order wins.
            foreach (DataRow dr in drs)
            {
                if ((bool)dr["ISDEFAULT"])
                {
                    rLimit = (int)dr["STOCKLIMITVALUE"];
                    return rLimit;
                }
            }
            return rLimit;
        }
        /// <summary>
        /// Every read goes through the formBrowse instance, so lookups see that form's current
        /// spData.
        /// </summary>
        private SpecialData SpData
        {
            get
            {
                return formBrowse.GetInstance().spData;
            }
        }

        /// <summary>
        /// Returns true when the list is handled, including when there is no current row. It
        /// returns false to ask for the m_cwBillData fallback when CHARACTERID is empty or no
        /// character matches both the id and the stock limit.
        /// </summary>
        private bool GetProjectCharBaseInfos(object sender, EventArgs e)
        {
            DataRow drRcj = CurProjectRow;
            if (drRcj == null) return true;

            string rcjType = drRcj["CHARACTERID"].ToString();
            if (rcjType == "") return false;
            int limit = GetStockLimitWithRCJ(rcjType);
            // 此处可以添加过滤条件
            DataTable dtChar = SpData.Character;
            // The limit is an int, so it is left unquoted; for example, this gives
            // CHARACTERID='C1' and STOCKLIMITVALUE=3.
            string filter = "{0}='{1}' and {2}={3}";
            DataRow[] drsOld = dtChar.Select(string.Format(filter, "CHARACTERID", rcjType.Replace("'", "''"), "STOCKLIMITVALUE", limit));
            if (drsOld == null) return false;
            if (drsOld.Length <= 0) return false;


            string selItem = drRcj["CHARACTERNAME"].ToString();
            // Rebuilt on each drop-down, so the list always reflects the current row's character
            // and limit.
            cbProjectRcjUser.Items.Clear();
            foreach (DataRow dr in drsOld)
            {
                cbProjectRcjUser.Items.Add(dr["PERSON_NAME"].ToString());
            }

            // Reselects the row's stored name if it is among the new items; otherwise this loop
            // selects nothing.
            for (int i = 0; i < cbProjectRcjUser.Items.Count; i++)
            {
                if (cbProjectRcjUser.Items[i].ToString() == selItem)
                {
                    cbProjectRcjUser.SelectedIndex = i;
                    break;
                }
            }
            return true;
        }
        /// <summary>
        /// Switches cbProjectRcjUser to the editable style so free text can be typed; the event
        /// arguments are not read.
        /// </summary>
        private void cmbUnitCode_TextChanged(object sender, RangeEventArgs e)
        {

            if (cbProjectRcjUser != null)
            {
                if (cbProjectRcjUser.DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    cbProjectRcjUser.DropDownStyle = ComboBoxStyle.DropDown;
                }
            }
        }

        /// <summary>
        /// Same Added rule as comboBoxUser_TextChanged, applied to the registration-number grid and
        /// cbUser; a chosen name becomes the row's TYPE.
        /// </summary>
        private void textEditRcjOrder_TextChanged(object sender, EventArgs e)
        {
            DataRow dr = RegNoRow;
            if (dr == null) return;
            string txt = cbUser.Text;
            if (txt != "")
            {
                dr["TYPE"] = txt;
                dr["Added"] = true;
            }
            else
            {
                dr["Added"] = false;
            }
        }
        private void cbProjectRcjUser_DropDown(object sender, EventArgs e)
        {
            // When the lookup succeeds, the list it built stays and the combo's style is not
            // changed here.
            if (GetProjectCharBaseInfos(sender, e))
            {
                return;
            }

            // Fallback path: free text is allowed and the list comes from m_cwBillData.
            cbProjectRcjUser.DropDownStyle = ComboBoxStyle.DropDown;

            DataRow drRcj = CurProjectRow;
            if (drRcj == null) return;

            string rcjType = drRcj["CHARACTERID"].ToString();
            cbProjectRcjUser.Items.Clear();
            // Items are cleared before this check, so an empty CHARACTERID leaves the drop-down
            // empty.
            if (rcjType == "") return;
            string[] sItems = m_cwBillData.GetValues(rcjType);
            if (sItems == null) return;
            cbProjectRcjUser.Items.AddRange(sItems);
        }
        /// <summary>
        /// Fills cbUser for the current gridEx2 row from m_cwBillData only, without the SpecialData
        /// stock-limit lookup.
        /// </summary>
        private void GetCharBaseInfos(object sender, EventArgs e)
        {
            DataRow drRcj = RegNoRow;
            if (drRcj == null) return;

            string rcjType = drRcj["CHARACTERID"].ToString();
            cbUser.Items.Clear();
            if (rcjType == "") return;
            string[] sItems = m_cwBillData.GetValues(rcjType);
            if (sItems == null) return;
            cbUser.Items.AddRange(sItems);
        }
        /// <summary>
        /// 保存项目分项信息
        /// </summary>
        private void SaveRcjForCurProject()
        {
            // Save RCJ and Rcjzbr Data
            RCJInfoParam rcjInfo = new RCJInfoParam(CurDataRowBill);
            // Passed by ref so the controller may fill or replace it; whatever it holds afterwards
            // is written into the bill row.
            this.ctrlRcjPropController.Save(ref rcjInfo);
            rcjInfo.UpdateRow(CurDataRowBill);
            // Runs after the RCJ values are in the bill row, handing the form itself to the fx
            // controller.
            this.ctrlZbrFxController.UpdateZCRow(this);
        }
        #endregion
    }
}

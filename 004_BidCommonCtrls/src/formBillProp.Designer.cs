using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Bid.Common.Data;

namespace Bid.Common.Ctrls
{
    /// <summary>
    /// The dialog's controls, the loading of a bill row, and the views formBillProp is for
    /// actRcjProp (IRcjView) and actBillFx (IBillFxView).
    /// </summary>
    public partial class formBillProp
    {
        private TabControl tabControlFx;
        private GridControl gridRg;
        private GridControl gridCl;
        private GridControl gridJx;
        private GridControl gridSb;
        private GridControl gridDe;
        private TextBox textEditSgff;
        private CheckBox chkModiRgf;
        private bool bHasMb;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControlProjectDE = new TabControl();
            this.tpDet = new TabPage("属性");
            this.tpChar = new TabPage("特征");
            this.tbRcjZbr = new TabPage("分项");
            this.TENDERPROJECTtxt = new TextBox();
            this.txtFindShortKeyWord = new TextBox();
            this.textEditCodeLineCount = new TextBox();
            this.textEditCode = new TextBox();
            this.textEditCharCode = new TextBox();
            this.textEditUnit = new TextEdit();
            this.checkBox1 = new CheckBox();
            this.MainBillCb = new CheckBox();
            this.groupBox4 = new GroupBox();
            this.bDescription = new TextBox();
            this.btnSaveProjectInfo = new Button();
            this.label3 = new Label();
            this.grdChar = new GridControl();
            this.gridEx1 = new FlexGridEx.FlexGridEx();
            this.gridEx2 = new FlexGridEx.FlexGridEx();
            this.cbProjectRcjUser = new ComboBox();
            this.cbUser = new ComboBox();
            this.tabControlFx = new TabControl();
            this.gridRg = new GridControl();
            this.gridCl = new GridControl();
            this.gridJx = new GridControl();
            this.gridSb = new GridControl();
            this.gridDe = new GridControl();
            this.simpleButton1 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            this.textEdit1 = new TextEdit();
            this.textEdit2 = new TextEdit();
            this.textEdit3 = new TextEdit();
            this.textEditSgff = new TextBox();
            this.chkModiRgf = new CheckBox();
            this.label10 = new Label();
            this.label11 = new Label();
            this.BtnOk = new SimpleButton();
            this.Btncancel = new SimpleButton();
            this.SuspendLayout();
            // 
            // tpDet
            // 
            Place(tpDet, new Label { Text = "招标项目" }, 12, 15, 80);
            Place(tpDet, TENDERPROJECTtxt, 100, 12, 480);
            Place(tpDet, new Label { Text = "关键字" }, 12, 45, 80);
            Place(tpDet, txtFindShortKeyWord, 100, 42, 480);
            Place(tpDet, new Label { Text = "单价" }, 12, 75, 80);
            Place(tpDet, textEditCodeLineCount, 100, 72, 160);
            Place(tpDet, new Label { Text = "特征编号" }, 300, 75, 80);
            Place(tpDet, textEditCharCode, 390, 72, 190);
            this.textEditCharCode.ReadOnly = true;
            this.checkBox1.Text = "需要分项";
            Place(tpDet, checkBox1, 100, 100, 160);
            this.MainBillCb.Text = "主单据";
            Place(tpDet, MainBillCb, 300, 100, 160);
            this.groupBox4.Text = "分项";
            Place(tpDet, groupBox4, 12, 130, 568);
            this.groupBox4.Height = 60;
            Place(groupBox4, new Label { Text = "编号" }, 10, 25, 50);
            Place(groupBox4, textEditCode, 60, 22, 200);
            this.textEditCode.ReadOnly = true;
            Place(groupBox4, new Label { Text = "单位" }, 290, 25, 50);
            Place(groupBox4, textEditUnit, 340, 22, 200);
            Place(tpDet, new Label { Text = "描述" }, 12, 203, 80);
            this.bDescription.Multiline = true;
            this.bDescription.ReadOnly = true;
            this.bDescription.ScrollBars = ScrollBars.Vertical;
            Place(tpDet, bDescription, 100, 200, 480);
            this.bDescription.Height = 120;
            this.btnSaveProjectInfo.Text = "保存项目信息";
            Place(tpDet, btnSaveProjectInfo, 460, 330, 120);
            // 
            // tpChar
            // 
            this.label3.Text = "已存特征";
            Place(tpChar, label3, 12, 8, 200);
            Place(tpChar, grdChar, 12, 28, 568);
            this.grdChar.Height = 90;
            this.grdChar.ReadOnly = true;
            Place(tpChar, new Label { Text = "特征" }, 12, 128, 200);
            Place(tpChar, gridEx1, 12, 148, 400);
            this.gridEx1.Height = 90;
            Place(tpChar, cbProjectRcjUser, 420, 148, 160);
            Place(tpChar, new Label { Text = "工作信息" }, 12, 248, 200);
            Place(tpChar, gridEx2, 12, 268, 400);
            this.gridEx2.Height = 90;
            Place(tpChar, cbUser, 420, 268, 160);
            // 
            // tbRcjZbr
            // 
            Place(tbRcjZbr, tabControlFx, 12, 8, 568);
            this.tabControlFx.Height = 250;
            AddFxPage("人工", "rg", gridRg);
            AddFxPage("材料", "cl", gridCl);
            AddFxPage("机械", "jx", gridJx);
            AddFxPage("设备", "sb", gridSb);
            AddFxPage("定额", "dmsf", gridDe);
            this.simpleButton1.Text = "添加";
            Place(tbRcjZbr, simpleButton1, 12, 265, 75);
            this.simpleButton2.Text = "删除";
            Place(tbRcjZbr, simpleButton2, 95, 265, 75);
            this.chkModiRgf.Text = "调整人工";
            Place(tbRcjZbr, chkModiRgf, 190, 265, 100);
            Place(tbRcjZbr, new Label { Text = "施工方法" }, 300, 268, 70);
            Place(tbRcjZbr, textEditSgff, 375, 265, 205);
            Place(tbRcjZbr, new Label { Text = "管理费" }, 12, 298, 50);
            Place(tbRcjZbr, textEdit1, 65, 295, 90);
            Place(tbRcjZbr, new Label { Text = "利润" }, 170, 298, 50);
            Place(tbRcjZbr, textEdit2, 220, 295, 90);
            Place(tbRcjZbr, new Label { Text = "税金" }, 325, 298, 50);
            Place(tbRcjZbr, textEdit3, 375, 295, 90);
            Place(tbRcjZbr, new Label { Text = "合价" }, 12, 330, 50);
            Place(tbRcjZbr, label10, 65, 330, 120);
            Place(tbRcjZbr, new Label { Text = "单价" }, 200, 330, 50);
            Place(tbRcjZbr, label11, 255, 330, 120);
            // 
            // tabControlProjectDE
            // 
            this.tabControlProjectDE.Controls.AddRange(new Control[] { tpDet, tpChar, tbRcjZbr });
            this.tabControlProjectDE.Location = new Point(0, 0);
            this.tabControlProjectDE.Size = new Size(604, 400);
            // 
            // BtnOk, Btncancel
            // 
            this.BtnOk.Text = "确定";
            this.BtnOk.DialogResult = DialogResult.OK;
            Place(this, BtnOk, 420, 410, 80);
            this.Btncancel.Text = "取消";
            this.Btncancel.DialogResult = DialogResult.Cancel;
            Place(this, Btncancel, 510, 410, 80);
            // 
            // formBillProp
            // 
            this.AcceptButton = this.BtnOk;
            this.CancelButton = this.Btncancel;
            this.ClientSize = new Size(604, 445);
            this.Controls.Add(this.tabControlProjectDE);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "单据属性";
            this.ResumeLayout(false);
        }

        private static void Place(Control parent, Control c, int x, int y, int width)
        {
            c.Location = new Point(x, y);
            c.Width = width;
            parent.Controls.Add(c);
        }

        private void AddFxPage(string text, string attrib, GridControl grid)
        {
            TabPage page = new TabPage(text);
            page.Tag = attrib;
            grid.Dock = DockStyle.Fill;
            page.Controls.Add(grid);
            this.tabControlFx.TabPages.Add(page);
        }

        /// <summary>
        /// Names are picked in the grids' editors: cbProjectRcjUser for a characteristic,
        /// cbUser for a work info.
        /// </summary>
        private void InitializeGridEditors()
        {
            this.cbProjectRcjUser.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbUser.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private void InitializeEventHandlers()
        {
            this.cbProjectRcjUser.TextChanged += new System.EventHandler(this.comboBoxUser_TextChanged);
            this.cbProjectRcjUser.DropDown += new System.EventHandler(this.cbProjectRcjUser_DropDown);
            this.cbUser.TextChanged += new System.EventHandler(this.textEditRcjOrder_TextChanged);
            this.cbUser.DropDown += new System.EventHandler(this.GetCharBaseInfos);
            this.gridEx1.AfterSelChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.cmbUnitCode_TextChanged);
            this.simpleButton1.Click += delegate { ctrlZbrFxController.Add(); };
            this.simpleButton2.Click += delegate { ctrlZbrFxController.Remove(); };
            foreach (TextEdit rate in new[] { textEdit1, textEdit2, textEdit3 })
            {
                rate.TextChanged += delegate { ctrlZbrFxController.UpdatePrice(); };
            }
            foreach (GridControl grid in new[] { gridRg, gridCl, gridJx, gridSb, gridDe })
            {
                grid.CellValueChanged += delegate { ctrlZbrFxController.UpdatePrice(); };
            }
        }

        /// <summary>
        /// Shows the bill row's values and copies its characteristic (WHERE) and work info
        /// (INCLUDINGWORKINTERIOR) rows into the tables the grids edit.
        /// </summary>
        private void LoadRowData(DataRow dr)
        {
            _CurDataRowBill = dr;
            bIsNewlyAddedProject = dr.RowState == DataRowState.Added;
            TENDERPROJECTtxt.Text = dr["TENDERPROJECT"].ToString();
            txtFindShortKeyWord.Text = dr["BasicCusOutlays"].ToString();
            textEditCodeLineCount.Text = dr["PRICE"].ToString();
            textEditCode.Text = dr["CODE"].ToString();
            textEditCharCode.Text = dr["CATEGORYID"].ToString();
            bDescription.Text = dr["DESCRIPTION"].ToString();
            BillData ddata = (BillData)dr.Table.DataSet;
            _Char = CopyChildRows(dr, "WHERE", ddata.CharacterTable);
            _WorkInfo = CopyChildRows(dr, "INCLUDINGWORKINTERIOR", ddata.WorkInfoTable);
            gridEx1.DataSource = _Char;
            gridEx2.DataSource = _WorkInfo;
            grdChar.DataSource = new DataView(ddata.CharacterTable, "CATEGORYID=" + dr["CATEGORYID"], "", DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// A copy of the row's children with an "Added" column: true for the rows that are
        /// there, false for new ones until they get a name.
        /// </summary>
        private static DataTable CopyChildRows(DataRow dr, string relation, DataTable table)
        {
            DataTable copy = table.Clone();
            copy.Columns.Add("Added", typeof(bool)).DefaultValue = false;
            foreach (DataRow row in dr.GetChildRows(relation))
            {
                DataRow rowCopy = copy.NewRow();
                rowCopy.ItemArray = row.ItemArray;
                rowCopy["Added"] = true;
                copy.Rows.Add(rowCopy);
            }
            return copy;
        }

        /// <summary>
        /// A bill row not yet accepted into its dataset is a new project.
        /// </summary>
        private bool IsNewFxProject()
        {
            return bIsNewlyAddedProject;
        }

        private DataRow CurDataRowBill
        {
            get { return _CurDataRowBill; }
        }

        #region IRcjView
        public string Unit
        {
            get { return textEditUnit.Text; }
            set { textEditUnit.Text = value; }
        }
        #endregion

        #region IBillFxView
        public DataRow BillRow { get; set; }
        public DataRow BillRowEditing { get; set; }
        public BillData bd { get { return m_BillData; } }
        public GridControl gcRg { get { return gridRg; } }
        public GridControl gcCl { get { return gridCl; } }
        public GridControl gcJx { get { return gridJx; } }
        public GridControl gcSb { get { return gridSb; } }
        public GridControl gcDe { get { return gridDe; } }
        public string GLF { get { return textEdit1.Text; } set { textEdit1.Text = value; } }
        public string LR { get { return textEdit2.Text; } set { textEdit2.Text = value; } }
        public string SJ { get { return textEdit3.Text; } set { textEdit3.Text = value; } }
        public bool bNeedFx { get { return checkBox1.Checked; } set { checkBox1.Checked = value; } }
        public string Sgff { get { return textEditSgff.Text; } set { textEditSgff.Text = value; } }
        public string Attrib { get { return (string)tabControlFx.SelectedTab.Tag; } }
        public bool ModiRgf { get { return chkModiRgf.Checked; } }
        public double TotalPrice { get { return ConvertType.Convert2Double(Sum); } }
        public string Sum { get { return label10.Text; } set { label10.Text = value; } }
        public string Price { get { return label11.Text; } set { label11.Text = value; } }
        #endregion
    }
}

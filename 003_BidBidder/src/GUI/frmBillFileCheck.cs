/*
 * A modal dialog that checks a user-chosen bid-related XML file, appending every finding to a
 * StringBuilder the caller supplies. BillFileCheck reuses one cached form, resets it and shows it.
 * On confirmation btnOk_Click takes the file to check (for the second and third combo entries, the
 * first file extracted from a zip), copies it into tmpfs and writes the matching embedded XSD
 * under ECSDIR\bin. It then runs schema validation and, if the file loads, a chain of version,
 * totals, GUID, material, schedule and signature checks chosen by the combo index. On success it
 * splits the file and loads the result into the public static doc and projectData, which keep the
 * outcome after the dialog closes.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Bid.Common;
using Bid.Common.Helper;
using Bid.Common.Data;
using Bid.Bidder.Helper;
using Bid.Bidder.Data;
using Bid.Bidder.FileHelper;
using System.Linq;
using System.Xml.Schema;
using Bid.Common.Ctrls;
using log4net;
using log4net.Config;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Reflection;
using Loader;

namespace Bid.Bidder.GUI
{
    /// <summary>
    /// Holds the designer layout, the check pipeline and the streaming XML walkers in one class.
    /// Each check method reports only by appending lines to sbCheckInfo and returning a bool, so a
    /// new check needs both a message here and a call in the chain inside btnOk_Click.
    /// </summary>
    public class frmBillFileCheck : Form
    {
        /// <summary>
        /// Designer container: InitializeComponent never assigns it, so the Dispose override
        /// reaches only the base cleanup unless other code sets it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnFileDir;
        private DevExpress.XtraEditors.TextEdit txtChkFilePath;
        private DevExpress.XtraEditors.LabelControl lblChkFilePath;
        private DevExpress.XtraEditors.LabelControl lblCheckType;
        /// <summary>
        /// Its SelectedIndex (0, 1 or 2) picks the schema resource, the file dialog filters,
        /// whether the second path is required and which checks run; DropDownList style keeps the
        /// value to one of the three items.
        /// </summary>
        private System.Windows.Forms.ComboBox cmboxCheckType;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.Label lblTipDetail;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Laid out but hidden, as are btnReadTest, btnGuidTest and btnRefreshGuid, whose Visible
        /// is set to false below.
        /// </summary>
        private System.Windows.Forms.TextBox txtTest;
        private System.Windows.Forms.OpenFileDialog OpenFileCheckDialog;
        private System.Windows.Forms.Button btnReadTest;
        private System.Windows.Forms.Button btnGuidTest;
        private DevExpress.XtraEditors.SimpleButton btnOldBillFile;
        private DevExpress.XtraEditors.TextEdit txtOldBillFilePath;
        private DevExpress.XtraEditors.LabelControl lblOldBillFilePath;
        private System.Windows.Forms.Button btnRefreshGuid;
        /// <summary>
        /// The designer maximum of 3 is not what a run uses: btnOk_Click hands this bar and
        /// lblStepBar to a ProgressAdapter and calls SetMax with 5 or 7 before the checks start.
        /// </summary>
        private System.Windows.Forms.ProgressBar ProgressBar;
        private System.Windows.Forms.Label lblStepBar;

        /// <summary>
        /// Standard designer dispose: components is released only on an explicit dispose (disposing
        /// true) and only when it was created, then the base Form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, wires the click and selection handlers and sets the layout; names,
        /// captions, the three combo items and the dialog filter come from
        /// MemoryPatcher.DecryptResourceString by numeric id. SuspendLayout and ResumeLayout batch
        /// the layout work, and BeginInit/EndInit bracket setup of the two DevExpress editor
        /// property objects.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBillFileCheck));
            this.btnFileDir = new DevExpress.XtraEditors.SimpleButton();
            this.txtChkFilePath = new DevExpress.XtraEditors.TextEdit();
            this.lblChkFilePath = new DevExpress.XtraEditors.LabelControl();
            this.lblCheckType = new DevExpress.XtraEditors.LabelControl();
            this.cmboxCheckType = new System.Windows.Forms.ComboBox();
            this.lblTip = new System.Windows.Forms.Label();
            this.lblTipDetail = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtTest = new System.Windows.Forms.TextBox();
            this.OpenFileCheckDialog = new System.Windows.Forms.OpenFileDialog();
            this.btnReadTest = new System.Windows.Forms.Button();
            this.btnGuidTest = new System.Windows.Forms.Button();
            this.btnOldBillFile = new DevExpress.XtraEditors.SimpleButton();
            this.txtOldBillFilePath = new DevExpress.XtraEditors.TextEdit();
            this.lblOldBillFilePath = new DevExpress.XtraEditors.LabelControl();
            this.btnRefreshGuid = new System.Windows.Forms.Button();
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.lblStepBar = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtChkFilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldBillFilePath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnFileDir
            // 
            this.btnFileDir.Location = new System.Drawing.Point(456, 139);
            this.btnFileDir.Name = MemoryPatcher.DecryptResourceString(23328);
            this.btnFileDir.Size = new System.Drawing.Size(72, 23);
            this.btnFileDir.TabIndex = 6;
            this.btnFileDir.Text = MemoryPatcher.DecryptResourceString(23354);
            this.btnFileDir.Click += new System.EventHandler(this.btnFileDir_Click);
            // 
            // txtChkFilePath
            // 
            this.txtChkFilePath.EditValue = "";
            this.txtChkFilePath.Location = new System.Drawing.Point(42, 141);
            this.txtChkFilePath.Name = MemoryPatcher.DecryptResourceString(23366);
            this.txtChkFilePath.Size = new System.Drawing.Size(410, 21);
            this.txtChkFilePath.TabIndex = 5;
            // 
            // lblChkFilePath
            // 
            this.lblChkFilePath.Location = new System.Drawing.Point(42, 115);
            this.lblChkFilePath.Name = MemoryPatcher.DecryptResourceString(23388);
            this.lblChkFilePath.Size = new System.Drawing.Size(204, 14);
            this.lblChkFilePath.TabIndex = 4;
            this.lblChkFilePath.Text = MemoryPatcher.DecryptResourceString(23418);
            // 
            // lblCheckType
            // 
            this.lblCheckType.Location = new System.Drawing.Point(42, 80);
            this.lblCheckType.Name = MemoryPatcher.DecryptResourceString(23456);
            this.lblCheckType.Size = new System.Drawing.Size(120, 14);
            this.lblCheckType.TabIndex = 7;
            this.lblCheckType.Text = MemoryPatcher.DecryptResourceString(23486);
            // 
            // cmboxCheckType
            // 
            this.cmboxCheckType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboxCheckType.FormattingEnabled = true;
            this.cmboxCheckType.Items.AddRange(new object[] {
            MemoryPatcher.DecryptResourceString(23510),
            MemoryPatcher.DecryptResourceString(23536),
            MemoryPatcher.DecryptResourceString(23570)});
            this.cmboxCheckType.Location = new System.Drawing.Point(168, 77);
            this.cmboxCheckType.Name = MemoryPatcher.DecryptResourceString(23596);
            this.cmboxCheckType.Size = new System.Drawing.Size(360, 20);
            this.cmboxCheckType.TabIndex = 8;
            this.cmboxCheckType.SelectedIndexChanged += new System.EventHandler(this.cmboxCheckType_SelectedIndexChanged);
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Font = new System.Drawing.Font(MemoryPatcher.DecryptResourceString(23618), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(42, 13);
            this.lblTip.Name = MemoryPatcher.DecryptResourceString(23634);
            this.lblTip.Size = new System.Drawing.Size(49, 14);
            this.lblTip.TabIndex = 9;
            this.lblTip.Text = MemoryPatcher.DecryptResourceString(23650);
            // 
            // lblTipDetail
            // 
            this.lblTipDetail.Font = new System.Drawing.Font(MemoryPatcher.DecryptResourceString(23660), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTipDetail.ForeColor = System.Drawing.Color.Red;
            this.lblTipDetail.Location = new System.Drawing.Point(42, 29);
            this.lblTipDetail.Name = MemoryPatcher.DecryptResourceString(23676);
            this.lblTipDetail.Size = new System.Drawing.Size(486, 45);
            this.lblTipDetail.TabIndex = 10;
            this.lblTipDetail.Text = MemoryPatcher.DecryptResourceString(23692);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(456, 231);
            this.btnOk.Name = MemoryPatcher.DecryptResourceString(23838);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = MemoryPatcher.DecryptResourceString(23858);
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(365, 231);
            this.btnCancel.Name = MemoryPatcher.DecryptResourceString(23870);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = MemoryPatcher.DecryptResourceString(23892);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtTest
            // 
            this.txtTest.Location = new System.Drawing.Point(48, 5);
            this.txtTest.Name = MemoryPatcher.DecryptResourceString(23904);
            this.txtTest.Size = new System.Drawing.Size(489, 21);
            this.txtTest.TabIndex = 13;
            this.txtTest.Text = MemoryPatcher.DecryptResourceString(23926);
            this.txtTest.Visible = false;
            // 
            // OpenFileCheckDialog
            // 
            this.OpenFileCheckDialog.DefaultExt = MemoryPatcher.DecryptResourceString(24042);
            this.OpenFileCheckDialog.Filter = MemoryPatcher.DecryptResourceString(24052);
            this.OpenFileCheckDialog.Title = MemoryPatcher.DecryptResourceString(24092);
            // 
            // btnReadTest
            // 
            this.btnReadTest.Location = new System.Drawing.Point(265, 231);
            this.btnReadTest.Name = MemoryPatcher.DecryptResourceString(24106);
            this.btnReadTest.Size = new System.Drawing.Size(75, 23);
            this.btnReadTest.TabIndex = 14;
            this.btnReadTest.Text = MemoryPatcher.DecryptResourceString(24124);
            this.btnReadTest.UseVisualStyleBackColor = true;
            this.btnReadTest.Visible = false;
            this.btnReadTest.Click += new System.EventHandler(this.btnReadTest_Click);
            // 
            // btnGuidTest
            // 
            this.btnGuidTest.Location = new System.Drawing.Point(171, 231);
            this.btnGuidTest.Name = MemoryPatcher.DecryptResourceString(24132);
            this.btnGuidTest.Size = new System.Drawing.Size(75, 23);
            this.btnGuidTest.TabIndex = 15;
            this.btnGuidTest.Text = MemoryPatcher.DecryptResourceString(24150);
            this.btnGuidTest.UseVisualStyleBackColor = true;
            this.btnGuidTest.Visible = false;
            this.btnGuidTest.Click += new System.EventHandler(this.btnGuidTest_Click);
            // 
            // btnOldBillFile
            // 
            this.btnOldBillFile.Location = new System.Drawing.Point(456, 193);
            this.btnOldBillFile.Name = MemoryPatcher.DecryptResourceString(24168);
            this.btnOldBillFile.Size = new System.Drawing.Size(72, 23);
            this.btnOldBillFile.TabIndex = 18;
            this.btnOldBillFile.Text = MemoryPatcher.DecryptResourceString(24194);
            this.btnOldBillFile.Click += new System.EventHandler(this.btnOldBillFile_Click);
            // 
            // txtOldBillFilePath
            // 
            this.txtOldBillFilePath.EditValue = "";
            this.txtOldBillFilePath.Location = new System.Drawing.Point(42, 195);
            this.txtOldBillFilePath.Name = MemoryPatcher.DecryptResourceString(24206);
            this.txtOldBillFilePath.Size = new System.Drawing.Size(410, 21);
            this.txtOldBillFilePath.TabIndex = 17;
            // 
            // lblOldBillFilePath
            // 
            this.lblOldBillFilePath.Location = new System.Drawing.Point(42, 169);
            this.lblOldBillFilePath.Name = MemoryPatcher.DecryptResourceString(24228);
            this.lblOldBillFilePath.Size = new System.Drawing.Size(264, 14);
            this.lblOldBillFilePath.TabIndex = 16;
            this.lblOldBillFilePath.Text = MemoryPatcher.DecryptResourceString(24258);
            // 
            // btnRefreshGuid
            // 
            this.btnRefreshGuid.Location = new System.Drawing.Point(68, 231);
            this.btnRefreshGuid.Name = MemoryPatcher.DecryptResourceString(24306);
            this.btnRefreshGuid.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshGuid.TabIndex = 19;
            this.btnRefreshGuid.Text = MemoryPatcher.DecryptResourceString(24324);
            this.btnRefreshGuid.UseVisualStyleBackColor = true;
            this.btnRefreshGuid.Visible = false;
            this.btnRefreshGuid.Click += new System.EventHandler(this.btnRefreshGuid_Click);
            // 
            // ProgressBar
            // 
            this.ProgressBar.Location = new System.Drawing.Point(0, 278);
            this.ProgressBar.Maximum = 3;
            this.ProgressBar.Name = MemoryPatcher.DecryptResourceString(24336);
            this.ProgressBar.Size = new System.Drawing.Size(568, 10);
            this.ProgressBar.Step = 1;
            this.ProgressBar.TabIndex = 20;
            // 
            // lblStepBar
            // 
            this.lblStepBar.AutoSize = true;
            this.lblStepBar.Location = new System.Drawing.Point(3, 262);
            this.lblStepBar.Name = MemoryPatcher.DecryptResourceString(24350);
            this.lblStepBar.Size = new System.Drawing.Size(77, 12);
            this.lblStepBar.TabIndex = 21;
            this.lblStepBar.Text = MemoryPatcher.DecryptResourceString(24368);
            // 
            // frmBillFileCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(567, 288);
            this.Controls.Add(this.lblTipDetail);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.txtTest);
            this.Controls.Add(this.ProgressBar);
            this.Controls.Add(this.lblStepBar);
            this.Controls.Add(this.btnRefreshGuid);
            this.Controls.Add(this.btnOldBillFile);
            this.Controls.Add(this.txtOldBillFilePath);
            this.Controls.Add(this.lblOldBillFilePath);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnGuidTest);
            this.Controls.Add(this.btnReadTest);
            this.Controls.Add(this.cmboxCheckType);
            this.Controls.Add(this.lblCheckType);
            this.Controls.Add(this.btnFileDir);
            this.Controls.Add(this.txtChkFilePath);
            this.Controls.Add(this.lblChkFilePath);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(MemoryPatcher.DecryptResourceString(24384))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = MemoryPatcher.DecryptResourceString(24408);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = MemoryPatcher.DecryptResourceString(24444);
            ((System.ComponentModel.ISupportInitialize)(this.txtChkFilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldBillFilePath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Only builds the controls; BillFileCheck sets the combo index and clears the paths before
        /// each showing.
        /// </summary>
        public frmBillFileCheck()
        {
            InitializeComponent();
        }

        //校验用的xsd文件
        private string xsdFile = "";
        //校验文件
        private string chkFile = "";
        /// <summary>
        /// File that the version check and VerifyClientSignature read: the text box path for index
        /// 0, or the first file unzipped from that path for indexes 1 and 2.
        /// </summary>
        private string newBillFile = "";
        /// <summary>
        /// Second path typed or picked by the user; for indexes 1 and 2 it is the file copied into
        /// tmpfs and checked against the schema, so chkFile ends up pointing at its copy.
        /// </summary>
        private string oldBillFile = "";
        /// <summary>
        /// Shared across calls: ECSValueValidation loads and then nulls it, a passing run reloads
        /// it from the split output, and a failing or cancelled run leaves it null.
        /// </summary>
        public static XmlDocument doc = new XmlDocument();
        /// <summary>
        /// Its XmlData receives the text of one split output file after a run passes every check.
        /// </summary>
        public static PrjData projectData = new PrjData();
        /// <summary>
        /// Caller's buffer, rebound on every BillFileCheck call; every check, schema error and
        /// summary line is appended here.
        /// </summary>
        private StringBuilder sbCheckInfo;
        /// <summary>
        /// Copied from the combo index just before a run whose file loaded closes the dialog; a
        /// load failure or a cancel leaves the earlier value.
        /// </summary>
        public static int checkType = 0;
        /// <summary>
        /// Assigned the final checkresult at the end of btnOk_Click, so true here means the checks
        /// passed and false means one failed or the file did not load.
        /// </summary>
        public static bool boolError = false;
        /// <summary>
        /// Full path of the tmpfs copy made by CopyFile; rebuilt from the startup folder on each
        /// call, so repeated calls do not stack folder names.
        /// </summary>
        public static string temporaryFile = string.Empty;
        /// <summary>
        /// File name only, without folder, of the last file CopyFile copied.
        /// </summary>
        public static string userFileName = string.Empty;
        /// <summary>
        /// Single cached form: because it is reused, instance fields such as chkFile, xsdFile and
        /// the two bill paths keep their last values until the next run overwrites them.
        /// </summary>
        private static frmBillFileCheck frmFileCheck = null;

        /// <summary>
        /// 弹出界面
        /// </summary>
        /// <param name="sbCheckInfo">校验信息</param>
        public static void BillFileCheck(StringBuilder sbCheckInfo)
        {            
            // Created on first use and kept; the same form and its controls are shown on every
            // later call.
            if (frmFileCheck == null)
            {
                frmFileCheck = new frmBillFileCheck();                
            }
            // Rebinding here means messages from this showing go to the new buffer, not to the one
            // from an earlier call.
            frmFileCheck.sbCheckInfo = sbCheckInfo;
            // On first use the index moves from -1 to 0 and SelectedIndexChanged disables the
            // second path; when it is already 0 no event fires, but the second path is already
            // disabled, and the two lines below clear both text boxes either way.
            frmFileCheck.cmboxCheckType.SelectedIndex = 0;
            frmFileCheck.txtChkFilePath.Text = "";
            frmFileCheck.txtOldBillFilePath.Text = "";
            // Blocks until a handler sets DialogResult; btnOk_Click and btnCancel_Click both set
            // OK, so the null or loaded doc is what tells them apart.
            frmFileCheck.ShowDialog();
        }

        /// <summary>
        /// 拷贝文件路径
        /// </summary>
        /// <param name="copyFileName"></param>
        public void CopyFile(string copyFileName)
        {
            // Copies the chosen file into a tmpfs folder under the application start path,
            // creating the folder when missing, so later checks read a private copy instead of the
            // user's file.
            FileInfo fileInfo = new FileInfo(copyFileName);
            // Reassigned from scratch here, so the static value from the previous call does not
            // leak into this path.
            temporaryFile = Application.StartupPath + @"\tmpfs\";
            if (!Directory.Exists(temporaryFile))
            {
                Directory.CreateDirectory(temporaryFile);
            }
            // Example: copying D:\bids\a.BillRepResp gives <startup>\tmpfs\a.BillRepResp; two
            // source files with the same name from different folders land on the same copy.
            temporaryFile = temporaryFile + fileInfo.Name;
            userFileName = fileInfo.Name;
            // Overwrite is true, so a leftover copy from an earlier run is replaced instead of
            // making File.Copy throw.
            File.Copy(copyFileName, temporaryFile, true);
        }

        /// <summary>
        /// ecs, model巡视
        /// </summary>
        /// <returns>成功与否</returns>
        public bool ECSValueValidation(out bool Err)
        {
            string error = "";
            int errorCount = 0;            
            // Starts true and flips to false on the first error event; it doubles as the guard
            // that appends the heading only once.
            bool bolErr = true;
            try
            {
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // refers to.
                doc.XmlResolver = null;
                doc.Load(chkFile);
            }
            catch (Exception e)
            {
                sbCheckInfo.AppendLine(@"模板文件无效!");
                sbCheckInfo.AppendLine(e.Message);
                // A load failure reports through both channels: Err false and a false return,
                // which sends btnOk_Click down its no-checks path.
                Err = false;
                return false;
            }
            // The schema is added with an empty target namespace argument, and the reader is
            // closed by the using block before validation starts.
            XmlSchemaSet xssSchema = new XmlSchemaSet();
            // Closed once read, so that the next check can write the schema file again.
            using (XmlReader xsd = XmlReader.Create(xsdFile))
            {
                xssSchema.Add("", xsd);
            }
            // The handler captures bolErr and errorCount, so numbering runs 1, 2, 3... across the
            // whole document; warnings are counted nowhere and add no text.
            ValidationEventHandler veh = delegate(object sender, ValidationEventArgs e)
            {
                switch (e.Severity)
                {
                    case XmlSeverityType.Error:
                        if (bolErr)
                        {
                            bolErr = false;
                            sbCheckInfo.AppendLine(@"XML校验出错!");
                        }
                        errorCount++;
                        error += e.Message;                       
                        // Example: the second schema error in a file appends "2 -- " followed by
                        // the validator's message.
                        sbCheckInfo.AppendLine(errorCount.ToString() + @" -- " + e.Message);                        
                        break;
                    case XmlSeverityType.Warning:
                        break;
                }
            };
            doc.Schemas = xssSchema;            
            // Because a handler is passed, schema errors arrive as events instead of an exception,
            // so every error in the file is reported rather than only the first.
            doc.Validate(veh);
            // The document is emptied and the static field nulled, so btnOk_Click must assign a
            // new XmlDocument before anything reads doc again.
            doc.RemoveAll();
            doc = null;
            // Err is true only when no Error-severity event fired during Validate.
            Err = bolErr;
            xssSchema = null;
            return true;
             
        }

        /// <summary>
        /// Drives one whole check run. It requires the first path and, for indexes 1 and 2, the
        /// second path; it then resolves the file to check, writes the schema, validates, and runs
        /// the remaining checks inside a delegate that also fills doc, projectData and checkType
        /// and closes the dialog. Every check stops the chain on its first failure, and the last
        /// value of checkresult becomes boolError.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            System.Reflection.Assembly assembly;
            Stream stream;
            string[] files;
            byte[] Bytes;
            bool checkresult = false;
            MethodInvoker method = null;
            // Missing input returns silently: no message, no dialog close, so the user can fill
            // the path and press again.
            if (txtChkFilePath.Text == "")
            {
                return;
            }
            if (cmboxCheckType.SelectedIndex > 0)
            {
                if (txtOldBillFilePath.Text == "")
                {
                    return;
                }
            }
            // Created once per process and reused; it is bound to this form's label and bar, which
            // stay the same because the form is cached.
            if (@global.pg == null)
            {
                @global.pg = new ProgressAdapter(lblStepBar, ProgressBar);
            }

            // If ECSDIR is not set, GetEnvironmentVariable returns null and the concatenation
            // yields just "\bin"; with ECSDIR=D:\ecs the schema for index 0 is written to
            // D:\ecs\bin\BillRepResp.xsd.
            string exechm = System.Environment.GetEnvironmentVariable("ECSDIR") + "\\bin";
            assembly = System.Reflection.Assembly.GetExecutingAssembly();
            stream = null;

            // Never reassigned in this method, so the branch below always picks Bid.Common.ECS and
            // resources resolve as e.g. Bid.Common.ECS.BEBeansVfy.xsd.
            String sNewBillSign = "";

            // For indexes 1 and 2 the first path is a zip archive that holds the bid XML, so it is
            // extracted before anything reads it.
            if (cmboxCheckType.SelectedIndex > 0)
            {
                //解压
                string TmpFolder = Application.StartupPath + @"\tzip1";
                // The folder is deleted first, so files from an earlier extraction cannot be taken
                // as this archive's content.
                if (Directory.Exists(TmpFolder))
                {
                    Directory.Delete(TmpFolder, true);
                }
                // A false result stops the run with a message box; the dialog stays open.
                if (ZipHelper.UnZipFiles(txtChkFilePath.Text, TmpFolder) == true)
                {
                    // Only top-level files are listed; a file in a subfolder of the archive counts
                    // as not found.
                    files = Directory.GetFiles(TmpFolder);
                    if (files.Length < 1)
                    {
                        MessageBox.Show("投标文件压缩包中未找到投标文件XML数据,请重新输入");
                        return;
                    }
                    else
                    {
                        // When the archive holds several files, the first one GetFiles returns is
                        // used.
                        newBillFile = files[0];
                    }
                }
                else
                {
                    MessageBox.Show("投标文件压缩包解压失败!");
                    return;
                }
            }
            else
            {
                // Index 0 checks the chosen file directly, with no extraction.
                newBillFile = txtChkFilePath.Text;
            }
            // Read for every index; for index 0 the box is disabled and cleared, so this is empty
            // there.
            oldBillFile = txtOldBillFilePath.Text;

            string resourceNamespace;
            if (string.IsNullOrEmpty(sNewBillSign))
            {
                resourceNamespace = "Bid.Common.ECS";
            }
            else
            {
                resourceNamespace = "Bid.Common." + sNewBillSign;
            }
            // Index 0 validates a copy of the first file; indexes 1 and 2 validate a copy of the
            // second file, each against its own schema resource.
            if (cmboxCheckType.SelectedIndex == 0)
            {
                CopyFile(newBillFile);
                stream = assembly.GetManifestResourceStream(resourceNamespace + "." + "BillRepResp.xsd");
                xsdFile = exechm + "\\BillRepResp.xsd";
                chkFile = temporaryFile;
                if (chkFile == "")
                {

                    return;
                }
            }
            if (cmboxCheckType.SelectedIndex == 1)
            {
                // chkFile becomes the tmpfs copy of the second file, while newBillFile still
                // points at the unzipped first file that the version and signature checks read.
                CopyFile(oldBillFile);

                stream = assembly.GetManifestResourceStream(resourceNamespace + "." + "BEBeansVfy.xsd");
                xsdFile = exechm + "\\BEBeansVfy.xsd";
                chkFile = temporaryFile;
            }
            if (cmboxCheckType.SelectedIndex == 2)
            {
                CopyFile(oldBillFile);
                stream = assembly.GetManifestResourceStream(resourceNamespace + "." + "BEBDCVfy.xsd");
                xsdFile = exechm + "\\BEBDCVfy.xsd";
                chkFile = temporaryFile;
            }

            // Requires the named resource to exist for the chosen index, because stream is used
            // here without a null test.
            Bytes = new byte[stream.Length];

            stream.Read(Bytes, 0, (Int32)stream.Length);
            stream.Close();



            // The resource bytes are decoded as UTF-8 and written back as UTF-8 text at xsdFile,
            // so ECSValueValidation can read the schema from disk by path.
            Encoding utf8 = new UTF8Encoding();
            string fileStr = utf8.GetString(Bytes);
            // append is false, so each run replaces the schema written by the previous run; the
            // writer is closed before validation reads the file.
            StreamWriter objSW = new StreamWriter(xsdFile, false, System.Text.Encoding.GetEncoding("UTF-8"));
            objSW.Write(fileStr);
            objSW.Close();
            objSW.Dispose();


            // Indexes 1 and 2 use 7 steps, the number of Step calls made when every one of their
            // checks passes: schema, version, totals, GUID, schedule, client identity and preview.
            if (cmboxCheckType.SelectedIndex != 0)
            {
                @global.pg.SetMax(7, "正在进行schema有效性及文件重放检验");
            }
            else
            {
                @global.pg.SetMax(5, "正在进行schema有效性及文件重放检验");
            }

            checkresult = true;
            // A new document is needed because a previous run may have left the static field null.
            doc = new XmlDocument();
            @global.pg.Step("开始进行schema有效性检验。.");

            // False here means only that the file could not be loaded; schema errors are carried
            // in checkresult and stop the chain inside the delegate.
            if (ECSValueValidation(out checkresult))
            {
                if (method == null)
                {
                    // The chain order matters: each check runs only while checkresult is still
                    // true, so the first failing check ends the run with just its own message.
                    // Index 0 runs GUID uniqueness and the material benchmark; indexes 1 and 2 run
                    // the version check, the totals check, GUID uniqueness, the schedule check and
                    // the client signature check.
                    method =
                        delegate()
                        {
                            if (checkresult == true)
                            {
                                // The version check compares the unzipped first file with the
                                // second file, so it is skipped for index 0, which has no second
                                // file.
                                if (cmboxCheckType.SelectedIndex != 0)
                                {
                                    @global.pg.Step("开始进行版本一致性检查.....");
                                    checkresult = CheckVersionConsistency();
                                }
                                if (checkresult == true)
                                {
                                    if (cmboxCheckType.SelectedIndex != 0)
                                    {
                                        @global.pg.Step("开始进行签名一致性检查.....");
                                        // CheckTotals works on the tmpfs copy of the second file,
                                        // recomputing its sums and comparing them with the totals
                                        // it declares.
                                        checkresult = CheckTotals(chkFile);
                                    }
                                }
                                // Reached by every index after the earlier checks pass; GUID
                                // uniqueness is the one check shared by all three.
                                if (checkresult == true)
                                {
                                    @global.pg.Step("开始进行GUID唯一性检查.....");
                                    checkresult = CheckGuidUnique(chkFile);
                                    // The material benchmark check is only for index 0, the
                                    // schedule check only for indexes 1 and 2.
                                    if (checkresult == true && cmboxCheckType.SelectedIndex == 0)
                                    {
                                        @global.pg.Step("开始进行gljgf GUID唯一性检查.....");
                                        checkresult = CheckMaterialBenchmark(chkFile);
                                    }
                                    if (checkresult == true && (cmboxCheckType.SelectedIndex != 0))
                                    {
                                        @global.pg.Step("开始进行清标投标文件日程计划GUID唯一性检查.....");
                                        checkresult = CheckScheduleData(chkFile);
                                    }
                                }
                                if (checkresult == true)
                                {
                                    if (cmboxCheckType.SelectedIndex != 0)
                                    {
                                        string ss = string.Empty;
                                        @global.pg.Step("开始进行清标客户端身份检验.....");
                                        // ss receives the signature failure text or an exception
                                        // message, and is appended only when non-empty.
                                        checkresult = VerifyClientSignature(out ss);
                                        if (ss.Length > 0) sbCheckInfo.AppendLine(ss);

                                    }
                                }
                                // Appended whenever the file passed the schema check, even if a
                                // later check failed.
                                sbCheckInfo.AppendLine("文件校验结束，如果文件可用，请点击确定按钮！");
                            }
                            // Only a fully passing run produces preview output; otherwise doc is
                            // nulled, which signals failure after the dialog closes.
                            if (checkresult == true)
                            {
                                @global.pg.Step("开始进行预览文件生成.....");
                                // FileSplit writes its pieces under BidderFileOpr.dstPath; the two
                                // fixed file names read next must be among its outputs.
                                BidderFileOpr.FileSplit(chkFile, BidderFileOpr.dstPath);
                                projectData.XmlData = File.ReadAllText(BidderFileOpr.dstPath + "\\fsgOujfIa.xml");
                                doc = new XmlDocument();
                                doc.Load(BidderFileOpr.dstPath + "\\DHaS5Lfoh.xml");
                            }
                            else
                            {
                                doc = null;
                            }
                            // Recorded only on this path; a load failure leaves checkType from an
                            // earlier run.
                            checkType = cmboxCheckType.SelectedIndex;
                            @global.pg.HideStep();
                            // Setting DialogResult on a modal form closes it and returns from
                            // ShowDialog in BillFileCheck.
                            DialogResult = DialogResult.OK;
                        };
                }
                // The click handler already runs on the UI thread, so Invoke runs the delegate at
                // once and checkresult is final before the next line reads it.
                this.Invoke(method);
            }
            else
            {
                // File could not be loaded: the dialog still closes with OK, with the load error
                // already in sbCheckInfo and doc null.
                doc = null;
                @global.pg.HideStep();
                DialogResult = DialogResult.OK;
            }
            // Set after the delegate has run, so it holds the result of the last check executed.
            boolError = checkresult;
        }

        #region 选择校验文件
        /// <summary>
        /// The filter follows the combo: index 0 looks for .BillRepResp files, indexes 1 and 2 for
        /// .BEBeansVfy archives.
        /// </summary>
        private void btnFileDir_Click(object sender, EventArgs e)
        {
            if (cmboxCheckType.SelectedIndex == 0)
            {
                OpenFileCheckDialog.Filter = "清标答疑(*.BillRepResp)|*.BillRepResp";
            }
            else
            {
                OpenFileCheckDialog.Filter = "清标文件(*.BEBeansVfy)|*.BEBeansVfy";
            }
            if (OpenFileCheckDialog.ShowDialog() == DialogResult.OK)
            {
                txtChkFilePath.Text = OpenFileCheckDialog.FileName;
            }
        }
        #endregion

        /// <summary>
        /// Closes with DialogResult.OK just like a finished run; the null doc is what separates a
        /// cancel from a passing run.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            doc = null;
            DialogResult = DialogResult.OK;
        }
            
        #region 标段GUID重复检验
        private bool CheckSectionGuid(string filePath)
        {
            int errorCnt = 0;
            string lstr = System.IO.File.ReadAllText(filePath);

            string resultStr = "<ownerDoc[^>]*? name=\"(.*?)\"[^>]*?>";

            string guidStr = "";
            string regStr = "<guid[\\s](.*?)>";
            Regex rx = new Regex(resultStr);

            Regex rx1 = new Regex(regStr);
            Match m = rx.Match(resultStr);
            while (m.Success)
            {
                m = rx.Match(lstr, m.Index + m.Length);
                Match m2 = rx1.Match(lstr, m.Index + m.Length);
                guidStr = lstr.Substring((m2.Index + m2.Length), 36);//guid的字符
                errorCnt = CheckRepeatStr(lstr, guidStr);
                if (errorCnt > 1)
                {
                    sbCheckInfo.AppendLine("异常：标段【" +
                                           "anme【title】" +
                                           "】内存在相同GUID!");
                    return false;

                }
                
            }
            return true;
        }
        #endregion
        #region GUID唯一性
        /// <summary>
        /// Streams the file and fails on the first repeated GUID. Values come from two sources that
        /// share one dictionary: the inner XML of elements named
        /// BidderHelperDataDefine.oldIdxEleName and non-empty IdxGuid attributes. So a value seen
        /// once as element text and once as an attribute also counts as a repeat. Example: two
        /// elements with IdxGuid="A" make the second one append the section-item message and return
        /// false.
        /// </summary>
        private bool CheckGuidUnique(string filePath)
        {
            IDictionary<string, int> dic
                = new Dictionary<string, int>();

            string strIdxAttName = "IdxGuid";
            // The element name comes from the helper's definition, so changing it there changes
            // what this check reads.
            string strIdxNodeName = BidderHelperDataDefine.oldIdxEleName;

            // The reader and stream are closed in finally, so the tmpfs copy is released even when
            // a duplicate returns early.
            StreamReader read = new StreamReader(filePath);
            XmlTextReader XTxtReader = new XmlTextReader(read);
            // Same as in ECSValueValidation: no external resources are fetched while streaming.
            XTxtReader.XmlResolver = null;
            try
            {
                XTxtReader.ResetState();
                while (XTxtReader.Read())
                {
                    switch (XTxtReader.NodeType)
                    {
                        case XmlNodeType.Element: //元素
                            // ownerDoc elements are skipped before the attribute test, so an
                            // IdxGuid on them is never collected.
                            if (XTxtReader.LocalName == "ownerDoc")
                            {
                                continue;
                            }
                            else if (XTxtReader.LocalName == strIdxNodeName)
                            {
                                // The whole inner XML is the key, so an empty element gives "" and
                                // two empty index elements count as a repeat; the call also moves
                                // the reader past the element.
                                string strNodeVal = XTxtReader.ReadInnerXml();
                                if (dic.ContainsKey(strNodeVal))
                                {
                                    dic[strNodeVal] += 1;
                                    sbCheckInfo.AppendLine("异常：项目特征GUID重复");
                                    if (Bid.Bidder.Helper.Common.SpecEdition)
                                        sbCheckInfo.AppendLine("异常：GUID = " + strNodeVal);

                                    return false;
                                }
                                else
                                {
                                    dic.Add(strNodeVal, 1);
                                }
                            }

                            // Elements without attributes go straight to the next node.
                            if (XTxtReader.HasAttributes == false)
                            {
                                continue;
                            }

                            // Empty or missing IdxGuid values are ignored, unlike empty index
                            // element text above.
                            if (!string.IsNullOrEmpty(XTxtReader.GetAttribute(strIdxAttName)))
                            {
                                string strNodeVal = XTxtReader.GetAttribute(strIdxAttName);
                                if (dic.ContainsKey(strNodeVal))
                                {
                                    dic[strNodeVal] += 1;
                                    sbCheckInfo.AppendLine("异常：分部分项GUID重复");
                                    if (Bid.Bidder.Helper.Common.SpecEdition)
                                        sbCheckInfo.AppendLine("异常：GUID = " + strNodeVal);
                                    return false;
                                }
                                else
                                {
                                    dic.Add(strNodeVal, 1);
                                    continue;
                                }
                            }

                            // Elements with attributes but no IdxGuid fall through here; the
                            // remaining node types are read past without action.
                            break;
                        case XmlNodeType.Attribute: //属性
                            break;
                        case XmlNodeType.Text: //文本
                            break;
                        case XmlNodeType.CDATA:
                            break;
                        case XmlNodeType.EntityReference:
                            break;
                        case XmlNodeType.Entity:
                            break;
                        case XmlNodeType.ProcessingInstruction:
                            break;
                        case XmlNodeType.Comment: //注释
                            break;
                        case XmlNodeType.Document:
                            break;
                        case XmlNodeType.DocumentType:
                            break;
                        case XmlNodeType.DocumentFragment:
                            break;
                        case XmlNodeType.Notation:
                            break;
                        case XmlNodeType.Whitespace: //空白
                            break;
                        case XmlNodeType.SignificantWhitespace:
                            break;
                        case XmlNodeType.EndElement: //元素结束
                            break;
                        case XmlNodeType.EndEntity:
                            break;
                        case XmlNodeType.XmlDeclaration:
                            //XML定义
                            break;
                    }
                }
            }
            finally
            {
                XTxtReader.Close();
                read.Close();
                read.Dispose();
                dic.Clear();
            }

		    return true;
        }
        #endregion

        #region 标段GUID重复检验（按所属段落）
        private bool CheckSectionGuidRepeat(string filePath)
        {
            int errorCnt = 0;
            string lstr = System.IO.File.ReadAllText(filePath);
            string resultStr = MemoryPatcher.DecryptResourceString(25302);
            string sectionName = "";
            string guidTag = "";
            string allGuids = "";
            Regex rx = new Regex(resultStr);
            Regex rx1 = new Regex(MemoryPatcher.DecryptResourceString(25318));
            Match m = rx.Match(resultStr);
            while (m.Success)
            {
                m = rx.Match(lstr, m.Index + m.Length);
                Match m2 = rx1.Match(lstr, m.Index + m.Length);
                guidTag = MemoryPatcher.DecryptResourceString(25324) + lstr.Substring(m2.Index + m2.Length, 36) + MemoryPatcher.DecryptResourceString(25330);
                sectionName = GetEnclosingText(m2.Index + m2.Length, lstr);
                if (sectionName != MemoryPatcher.DecryptResourceString(25336))
                {
                    allGuids += guidTag;
                    errorCnt = CheckRepeatStr(allGuids, guidTag);
                    if (errorCnt > 1)
                    {
                        sbCheckInfo.AppendLine(MemoryPatcher.DecryptResourceString(25362));
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region 字符串辅助
        /// <summary>
        /// Counts matches of findStr, treated as a regex pattern, with each search starting where
        /// the last match ended, so matches never overlap. Example: "a-b a-b" with "a-b" gives 2;
        /// characters such as '.' or '(' in findStr act as regex syntax, not literal text.
        /// </summary>
        public int CheckRepeatStr(string sourceStr, string findStr)
        {
            Regex rx = new Regex(findStr);
            Match m = rx.Match(sourceStr);
            int count = 0;
            while (m.Success)
            {
                // Resuming at Index + Length stops a match from being counted twice.
                m = rx.Match(sourceStr, m.Index + m.Length);
                count++;
            }
            return count;
        }

        private int CountOccurrences(string sourceStr, string findStr)
        {
            if (sourceStr.Contains(findStr))
            {
                string rest = sourceStr.Replace(findStr, "");
                return (sourceStr.Length - rest.Length) / findStr.Length;
            }
            return 0;
        }

        private string GetEnclosingText(int position, string text)
        {
            int start = 0;
            int end = 0;
            start = text.LastIndexOf(MemoryPatcher.DecryptResourceString(25398), position);
            end = text.IndexOf(MemoryPatcher.DecryptResourceString(25404), start);
            if (start > 0 && end > 0 && start < end)
            {
                return text.Substring(start + 1, end - start - 1);
            }
            return "";
        }
        #endregion

        #region 投标文件计算结果校验
        /// <summary>
        /// Reads a single item fragment and returns its total. The last opened element name stays
        /// current until another element opens, so text is filed under the most recently opened
        /// element, and a later text node under the same name overwrites the earlier one. Missing
        /// values stay 0. The declared total is compared with the product of price and quantity
        /// passed through CalcHlp.Dot2.
        /// </summary>
        private double GetItemTotal(string strXml)
        {
            double calcTotal = 0;
            double quantity = 0;
            double price = 0;
            double total = 0;
            string nodeName = "";
            XmlTextReader reader = new XmlTextReader(new StringReader(strXml));
            // Streams the fragment from a string; CheckTotals passes the outer XML of one item
            // element here.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    nodeName = reader.LocalName;
                }
                if (reader.NodeType == XmlNodeType.Text && nodeName == MemoryPatcher.DecryptResourceString(25410))
                {
                    quantity = ConvertType.Convert2Double(reader.Value);
                }
                if (reader.NodeType == XmlNodeType.Text && nodeName == MemoryPatcher.DecryptResourceString(25422))
                {
                    price = ConvertType.Convert2Double(reader.Value);
                }
                if (reader.NodeType == XmlNodeType.Text && nodeName == MemoryPatcher.DecryptResourceString(25432))
                {
                    total = ConvertType.Convert2Double(reader.Value);
                }
            }
            // Example: price 12.5 and quantity 4 give Dot2(50); when the declared total is also 50
            // the two values agree.
            calcTotal = CalcHlp.Dot2(price * quantity);
            if (calcTotal != total)
            {
                return total;
            }
            return calcTotal;
        }

        /// <summary>
        /// Sums values across one fee block: for each element of the two matched names,
        /// GetNestedTotal gives its value, which is added to total and, while inside the part
        /// element, also to partTotal. The part flag is set only for a non-empty start tag and
        /// cleared on a named end tag.
        /// </summary>
        private void SumFeeTotals(string strXml, out double total, out double partTotal)
        {
            total = 0;
            partTotal = 0;
            double value = 0;
            bool inPart = false;
            XmlTextReader reader = new XmlTextReader(new StringReader(strXml));
            while (reader.Read())
            {
                // An empty part element has no end tag event, so setting the flag for it would
                // leave every later value counted as part of it.
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == MemoryPatcher.DecryptResourceString(25440) && !reader.IsEmptyElement)
                {
                    inPart = true;
                }
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.LocalName == MemoryPatcher.DecryptResourceString(25468) || reader.LocalName == MemoryPatcher.DecryptResourceString(25488))
                    {
                        // ReadOuterXml consumes the whole subtree, so nested matching elements
                        // reach GetNestedTotal and are not counted a second time by this loop.
                        value = GetNestedTotal(reader.ReadOuterXml());
                        total = total + value;
                        if (inPart)
                        {
                            partTotal = partTotal + value;
                        }
                    }
                }
                // The end tag of the part element is matched by name, so the flag clears when that
                // element closes.
                if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == MemoryPatcher.DecryptResourceString(25504))
                {
                    inPart = false;
                }
            }
        }

        /// <summary>
        /// Gives the value of one fee element: if it contains nested elements of the two matched
        /// names, its value is the sum of theirs, taken recursively, and its own value text is
        /// ignored; otherwise it is the last value text found. Example: a root with value 99 and
        /// two children with 30 and 70 returns 100.
        /// </summary>
        private double GetNestedTotal(string strXml)
        {
            double value = 0;
            double childTotal = 0;
            bool hasChild = false;
            string firstName = "";
            string nodeName = "";
            XmlTextReader reader = new XmlTextReader(new StringReader(strXml));
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    nodeName = reader.LocalName;
                }
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.LocalName == MemoryPatcher.DecryptResourceString(25532) || reader.LocalName == MemoryPatcher.DecryptResourceString(25552))
                    {
                        // The first matched element is the fragment's own root; only later matches
                        // are treated as children.
                        if (firstName == "")
                        {
                            firstName = reader.LocalName;
                        }
                        else
                        {
                            // Reading the child's outer XML moves the reader past it, so the
                            // child's own value text never reaches this level's value.
                            hasChild = true;
                            childTotal += GetNestedTotal(reader.ReadOuterXml());
                        }
                    }
                }
                if (reader.NodeType == XmlNodeType.Text && nodeName == MemoryPatcher.DecryptResourceString(25568))
                {
                    value = ConvertType.Convert2Double(reader.Value);
                }
            }
            // A leaf returns its value; a parent returns only the sum of its children.
            if (hasChild)
            {
                return childTotal;
            }
            return value;
        }

        /// <summary>
        /// Recomputes the file's totals and compares them with the totals it declares. dicOrgTotal
        /// holds eight declared values read from element text or attributes; dicTotal holds eight
        /// recomputed sums plus per-unit and per-section keys added during the walk. Flags set on
        /// start tags and cleared on end tags decide which sums an item joins. After the walk one
        /// key is set to the sum of five others, then eight CompareTotal calls run in a fixed order
        /// and the first mismatch returns false with its message.
        /// </summary>
        private bool CheckTotals(string filePath)
        {
            // Declared totals, each starting at 0, so a value the file never states is compared as
            // 0.
            IDictionary<string, double> dicOrgTotal = new Dictionary<string, double>();
            dicOrgTotal.Add(MemoryPatcher.DecryptResourceString(25592), 0);
            dicOrgTotal.Add(MemoryPatcher.DecryptResourceString(25608), 0);
            dicOrgTotal.Add(MemoryPatcher.DecryptResourceString(25624), 0);
            dicOrgTotal.Add(MemoryPatcher.DecryptResourceString(25662), 0);
            dicOrgTotal.Add(MemoryPatcher.DecryptResourceString(25678), 0);
            dicOrgTotal.Add(MemoryPatcher.DecryptResourceString(25694), 0);
            dicOrgTotal.Add(MemoryPatcher.DecryptResourceString(25710), 0);
            dicOrgTotal.Add(MemoryPatcher.DecryptResourceString(25720), 0);
            // Recomputed sums; the indexer below adds missing keys on write, but reading a key
            // that was never added throws.
            IDictionary<string, double> dicTotal = new Dictionary<string, double>();
            dicTotal.Add(MemoryPatcher.DecryptResourceString(25732), 0);
            dicTotal.Add(MemoryPatcher.DecryptResourceString(25748), 0);
            dicTotal.Add(MemoryPatcher.DecryptResourceString(25764), 0);
            dicTotal.Add(MemoryPatcher.DecryptResourceString(25802), 0);
            dicTotal.Add(MemoryPatcher.DecryptResourceString(25818), 0);
            dicTotal.Add(MemoryPatcher.DecryptResourceString(25834), 0);
            dicTotal.Add(MemoryPatcher.DecryptResourceString(25850), 0);
            dicTotal.Add(MemoryPatcher.DecryptResourceString(25866), 0);
            // Position flags for the item being read; the inUnit and inSection pairs also carry
            // the current name used to key per-unit and per-section sums.
            bool inSummary = false;
            bool inBill = false;
            bool inSection = false;
            bool inUnit = false;
            string sectionName = "";
            string unitName = "";
            StreamReader read = new StreamReader(filePath);
            XmlTextReader XTxtReader = new XmlTextReader(read);
            XTxtReader.XmlResolver = null;
            try
            {
                // The switch handles start and end tags; subtrees consumed by ReadOuterXml,
                // ReadString or AddChildValues never reach it, so their inner tags cannot set or
                // clear flags.
                XTxtReader.ResetState();
                while (XTxtReader.Read())
                {
                    switch (XTxtReader.NodeType)
                    {
                        case XmlNodeType.Element: //元素
                            // The else-if chain is ordered, so an element name matching an earlier
                            // branch never reaches a later one.
                            if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(25876))
                            {
                                dicOrgTotal[MemoryPatcher.DecryptResourceString(25894)] = ConvertType.Convert2Double(XTxtReader.ReadString());
                            }
                            else if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(25906))
                            {
                                dicOrgTotal[MemoryPatcher.DecryptResourceString(25936)] = ConvertType.Convert2Double(XTxtReader.ReadString());
                            }
                            else if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(25948))
                            {
                                // One element carries seven declared totals as attributes;
                                // Convert2Double turns each attribute text, or a missing one, into
                                // a number.
                                dicOrgTotal[MemoryPatcher.DecryptResourceString(25962)] = ConvertType.Convert2Double(XTxtReader.GetAttribute(MemoryPatcher.DecryptResourceString(25978)));
                                dicOrgTotal[MemoryPatcher.DecryptResourceString(25994)] = ConvertType.Convert2Double(XTxtReader.GetAttribute(MemoryPatcher.DecryptResourceString(26010)));
                                dicOrgTotal[MemoryPatcher.DecryptResourceString(26026)] = ConvertType.Convert2Double(XTxtReader.GetAttribute(MemoryPatcher.DecryptResourceString(26064)));
                                dicOrgTotal[MemoryPatcher.DecryptResourceString(26102)] = ConvertType.Convert2Double(XTxtReader.GetAttribute(MemoryPatcher.DecryptResourceString(26118)));
                                dicOrgTotal[MemoryPatcher.DecryptResourceString(26134)] = ConvertType.Convert2Double(XTxtReader.GetAttribute(MemoryPatcher.DecryptResourceString(26150)));
                                dicOrgTotal[MemoryPatcher.DecryptResourceString(26166)] = ConvertType.Convert2Double(XTxtReader.GetAttribute(MemoryPatcher.DecryptResourceString(26182)));
                                dicOrgTotal[MemoryPatcher.DecryptResourceString(26198)] = ConvertType.Convert2Double(XTxtReader.GetAttribute(MemoryPatcher.DecryptResourceString(26208)));
                            }
                            else if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(26218))
                            {
                                // The section and unit flags stay set until the matching end tags,
                                // where their names are also cleared.
                                inSection = true;
                            }
                            else if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(26230))
                            {
                                inUnit = true;
                            }
                            else if (inSection && XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(26242))
                            {
                                sectionName = XTxtReader.ReadString();
                            }
                            else if (inUnit && XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(26258))
                            {
                                unitName = XTxtReader.ReadString();
                            }
                            else if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(26274))
                            {
                                inSummary = true;
                            }
                            else if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(26286))
                            {
                                double partTotal = 0;
                                double feeTotal = 0;
                                // The fee block is summed by SumFeeTotals; its two results are
                                // added to two running keys, so several blocks accumulate.
                                SumFeeTotals(XTxtReader.ReadOuterXml(), out feeTotal, out partTotal);
                                dicTotal[MemoryPatcher.DecryptResourceString(26302)] = dicTotal[MemoryPatcher.DecryptResourceString(26340)] + partTotal;
                                dicTotal[MemoryPatcher.DecryptResourceString(26378)] = dicTotal[MemoryPatcher.DecryptResourceString(26394)] + feeTotal;
                            }
                            else if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(26410))
                            {
                                // Only a non-empty bill element sets the flag, since an empty one
                                // has no end tag to clear it.
                                if (!XTxtReader.IsEmptyElement)
                                {
                                    inBill = true;
                                }
                            }
                            else if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(26426))
                            {
                                // Each group element is read whole by AddChildValues and its
                                // matching child values are added under the given key.
                                AddChildValues(XTxtReader, dicTotal, MemoryPatcher.DecryptResourceString(26460), MemoryPatcher.DecryptResourceString(26438), MemoryPatcher.DecryptResourceString(26492));
                            }
                            else if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(26514))
                            {
                                AddChildValues(XTxtReader, dicTotal, MemoryPatcher.DecryptResourceString(26562), MemoryPatcher.DecryptResourceString(26532), MemoryPatcher.DecryptResourceString(26594));
                            }
                            else if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(26624))
                            {
                                AddChildValues(XTxtReader, dicTotal, MemoryPatcher.DecryptResourceString(26658), MemoryPatcher.DecryptResourceString(26634), MemoryPatcher.DecryptResourceString(26690));
                            }
                            else if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(26714))
                            {
                                AddChildValues(XTxtReader, dicTotal, MemoryPatcher.DecryptResourceString(26758), MemoryPatcher.DecryptResourceString(26730), MemoryPatcher.DecryptResourceString(26790));
                            }
                            else if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(26818) || XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(26840) || XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(26862))
                            {
                                AddChildValues(XTxtReader, dicTotal, MemoryPatcher.DecryptResourceString(26906), MemoryPatcher.DecryptResourceString(26884), MemoryPatcher.DecryptResourceString(26938));
                            }
                            else if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(26960) || XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(26982) || XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(27004))
                            {
                                AddChildValues(XTxtReader, dicTotal, MemoryPatcher.DecryptResourceString(27048), MemoryPatcher.DecryptResourceString(27026), MemoryPatcher.DecryptResourceString(27080));
                            }
                            else if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(27102))
                            {
                                // The item's value from GetItemTotal can be added to several sums
                                // at once, depending on the flags currently set.
                                double itemTotal = GetItemTotal(XTxtReader.ReadOuterXml());
                                if (inSummary)
                                {
                                    dicTotal[MemoryPatcher.DecryptResourceString(27116)] = dicTotal[MemoryPatcher.DecryptResourceString(27132)] + itemTotal;
                                }
                                if (inBill)
                                {
                                    dicTotal[MemoryPatcher.DecryptResourceString(27148)] = dicTotal[MemoryPatcher.DecryptResourceString(27164)] + itemTotal;
                                    dicTotal[MemoryPatcher.DecryptResourceString(27180)] = dicTotal[MemoryPatcher.DecryptResourceString(27196)] + itemTotal;
                                }
                                // Per-unit keys are the unit name plus a fixed suffix, created at
                                // 0 on first use.
                                if (inUnit && inBill)
                                {
                                    string unitKey = unitName + MemoryPatcher.DecryptResourceString(27212);
                                    if (!dicTotal.ContainsKey(unitKey))
                                    {
                                        dicTotal[unitKey] = 0;
                                    }
                                    dicTotal[unitKey] = dicTotal[unitKey] + itemTotal;
                                }
                                // Items inside a section but outside a unit go to a per-section
                                // key instead, so an item is never counted in both.
                                if (inSection && !inUnit && inBill)
                                {
                                    string sectionKey = sectionName + MemoryPatcher.DecryptResourceString(27242);
                                    if (!dicTotal.ContainsKey(sectionKey))
                                    {
                                        dicTotal[sectionKey] = 0;
                                    }
                                    dicTotal[sectionKey] = dicTotal[sectionKey] + itemTotal;
                                }
                            }
                            break;
                        case XmlNodeType.EndElement: //元素结束
                            // An end tag clears the section or unit flag and name; the summary and
                            // bill flags are handled in a separate chain, so one end tag can clear
                            // one flag from each chain.
                            if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(27272))
                            {
                                inSection = false;
                                sectionName = "";
                            }
                            else if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(27284))
                            {
                                inUnit = false;
                                unitName = "";
                            }
                            if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(27296))
                            {
                                inSummary = false;
                            }
                            else if (XTxtReader.LocalName == MemoryPatcher.DecryptResourceString(27308))
                            {
                                inBill = false;
                            }
                            break;
                    }
                }
                // Computed after the walk, because the five parts are complete only once every
                // item has been read.
                dicTotal[MemoryPatcher.DecryptResourceString(27324)] = dicTotal[MemoryPatcher.DecryptResourceString(27334)]
                    + dicTotal[MemoryPatcher.DecryptResourceString(27350)]
                    + dicTotal[MemoryPatcher.DecryptResourceString(27366)]
                    + dicTotal[MemoryPatcher.DecryptResourceString(27382)]
                    + dicTotal[MemoryPatcher.DecryptResourceString(27398)];
                // The comparison order decides which mismatch is reported when several totals
                // disagree.
                if (!CompareTotal(dicTotal, dicOrgTotal, MemoryPatcher.DecryptResourceString(27414), MemoryPatcher.DecryptResourceString(27430), MemoryPatcher.DecryptResourceString(27446)))
                {
                    return false;
                }
                if (!CompareTotal(dicTotal, dicOrgTotal, MemoryPatcher.DecryptResourceString(27506), MemoryPatcher.DecryptResourceString(27522), MemoryPatcher.DecryptResourceString(27538)))
                {
                    return false;
                }
                if (!CompareTotal(dicTotal, dicOrgTotal, MemoryPatcher.DecryptResourceString(27598), MemoryPatcher.DecryptResourceString(27614), MemoryPatcher.DecryptResourceString(27630)))
                {
                    return false;
                }
                if (!CompareTotal(dicTotal, dicOrgTotal, MemoryPatcher.DecryptResourceString(27690), MemoryPatcher.DecryptResourceString(27706), MemoryPatcher.DecryptResourceString(27722)))
                {
                    return false;
                }
                if (!CompareTotal(dicTotal, dicOrgTotal, MemoryPatcher.DecryptResourceString(27782), MemoryPatcher.DecryptResourceString(27798), MemoryPatcher.DecryptResourceString(27814)))
                {
                    return false;
                }
                if (!CompareTotal(dicTotal, dicOrgTotal, MemoryPatcher.DecryptResourceString(27874), MemoryPatcher.DecryptResourceString(27912), MemoryPatcher.DecryptResourceString(27950)))
                {
                    return false;
                }
                if (!CompareTotal(dicTotal, dicOrgTotal, MemoryPatcher.DecryptResourceString(28032), MemoryPatcher.DecryptResourceString(28042), MemoryPatcher.DecryptResourceString(28052)))
                {
                    return false;
                }
                if (!CompareTotal(dicTotal, dicOrgTotal, MemoryPatcher.DecryptResourceString(28106), MemoryPatcher.DecryptResourceString(28116), MemoryPatcher.DecryptResourceString(28128)))
                {
                    return false;
                }
            }
            finally
            {
                XTxtReader.Close();
                read.Close();
                read.Dispose();
                dicOrgTotal.Clear();
                dicTotal.Clear();
            }
            return true;
        }

        /// <summary>
        /// Reads the element at the reader into an XElement, which moves the reader past it, then
        /// adds the valueName value of every direct child that has a checkName child. Names are
        /// plain strings, so only elements without a namespace match. A child that has checkName
        /// but lacks valueName makes the lookup return null.
        /// </summary>
        private void AddChildValues(XmlReader reader, IDictionary<string, double> dicTotal, string key, string checkName, string valueName)
        {
            // An empty group is left unread and adds nothing.
            if (reader.IsEmptyElement)
            {
                return;
            }
            XElement group = XNode.ReadFrom(reader) as XElement;
            foreach (XElement item in group.Elements())
            {
                if (item.Element(checkName) != null)
                {
                    dicTotal[key] = dicTotal[key] + ConvertType.Convert2Double(item.Element(valueName).Value);
                }
            }
        }

        private bool CompareTotal(IDictionary<string, double> dicTotal, IDictionary<string, double> dicOrgTotal, string totalKey, string orgKey, string message)
        {
            // Both sides pass through CalcHlp.Dot2 before the equality test, so only differences
            // that survive it count as mismatches.
            if (CalcHlp.Dot2(dicTotal[totalKey]) != CalcHlp.Dot2(dicOrgTotal[orgKey]))
            {
                sbCheckInfo.AppendLine(message);
                if (Bid.Bidder.Helper.Common.SpecEdition)
                {
                    // The full dump of both dictionaries is written only in the SpecEdition build.
                    PrintTotals(dicTotal, dicOrgTotal);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes a header, then every declared total, then a second header and every recomputed
        /// total, including the per-unit and per-section keys.
        /// </summary>
        private void PrintTotals(IDictionary<string, double> dicTotal, IDictionary<string, double> dicOrgTotal)
        {
            sbCheckInfo.AppendLine(MemoryPatcher.DecryptResourceString(28180));
            foreach (KeyValuePair<string, double> item in dicOrgTotal)
            {
                sbCheckInfo.AppendLine(item.Key + MemoryPatcher.DecryptResourceString(28196) + item.Value);
            }
            sbCheckInfo.AppendLine(MemoryPatcher.DecryptResourceString(28202));
            foreach (KeyValuePair<string, double> item in dicTotal)
            {
                sbCheckInfo.AppendLine(item.Key + MemoryPatcher.DecryptResourceString(28218) + item.Value);
            }
        }
        #endregion

        #region 六种文件类别校验
        /// <summary>
        /// Builds two lists of material records and checks that they agree. lstLgx holds each rcj
        /// inside a CLGrpRec, tagged with the group's jiaogxRef GUID, index and prjCode, with
        /// quantities and totals scaled by the group amount. lstLgx2 holds each zgcl entry as
        /// written. It fails if any rcj's own price or total differs from its zg values, or if
        /// either list has records with no equal in the other under ZgclListEquality.
        /// </summary>
        private bool CheckMaterialBenchmark(string filePath)
        {
            List<BillRecord> lstLgx = new List<BillRecord>();
            List<BillRecord> lstLgx2 = new List<BillRecord>();
            BillRecord rw = null, rw2 = null;
            // Set while inside a non-empty CLGrpRec; all group and rcj branches below need it.
            bool QD = false;
            string jgxPrjCode = "", jgxGUID = "", jgxIdx = "";
            double jgxamount = 0.0;

            string strIdxAttName = "IdxGuid";
            bool boolsame = true;
            StreamReader read = new StreamReader(filePath);
            XmlTextReader XTxtReader = new XmlTextReader(read);
            XTxtReader.XmlResolver = null;
            try
            {
                XTxtReader.ResetState();
                while (XTxtReader.Read())
                {
                    switch (XTxtReader.NodeType)
                    {
                        case XmlNodeType.Element: //元素
                            // The else-if chain is ordered: inside a group, the group and rcj
                            // branches come before the zgcl branches, so a name shared by both,
                            // such as name or price, goes to the open rcj record when there is
                            // one.
                            if (XTxtReader.LocalName == "CLGrpRec")
                            {
                                if (XTxtReader.IsEmptyElement == false)
                                {
                                    QD = true;
                                }
                            }
                            else if (QD == true && (XTxtReader.LocalName == "jiaogxRef"))
                            {
                                // The group's reference, code and amount must come before its rcj
                                // elements, because each rcj copies them when its start tag is
                                // read.
                                jgxGUID = XTxtReader.GetAttribute(strIdxAttName);
                                jgxIdx = ReadElementValue(XTxtReader);
                            }
                            else if (QD == true && (XTxtReader.LocalName == "prjCode"))
                            {
                                jgxPrjCode = ReadElementValue(XTxtReader);
                            }
                            else if (QD == true && (XTxtReader.LocalName == "amount"))
                            {
                                // Inside a group any amount element updates the multiplier, since
                                // this branch comes before the rcj fields; a later rcjCount or
                                // total uses the value current at that moment.
                                jgxamount = ConvertType.Convert2Double(ReadElementValue(XTxtReader));
                            }
                            else if (QD == true && (XTxtReader.LocalName == "rcj"))
                            {
                                // A record is made only for non-empty rcj elements, which are also
                                // the only ones with an end tag, where the record is checked.
                                if (XTxtReader.IsEmptyElement == false)
                                {
                                    rw = new BillRecord();
                                    rw.BillCode = jgxPrjCode;
                                    rw.BillGuid = jgxGUID;
                                    rw.BillIdx = jgxIdx;
                                    lstLgx.Add(rw);
                                }
                            }
                            else if (QD == true && rw != null && (XTxtReader.LocalName == "name"))
                            {
                                rw.RCJName = ReadElementValue(XTxtReader);
                            }
                            else if (QD == true && rw != null && (XTxtReader.LocalName == "spec"))
                            {
                                rw.RCJSpec = ReadElementValue(XTxtReader);
                            }
                            else if (QD == true && rw != null && (XTxtReader.LocalName == "unit"))
                            {
                                rw.RCJUnit = ReadElementValue(XTxtReader);
                            }
                            else if (QD == true && rw != null && (XTxtReader.LocalName == "price"))
                            {
                                rw.RCJPrice = ConvertType.Convert2Double(ReadElementValue(XTxtReader));
                            }
                            else if (QD == true && rw != null && (XTxtReader.LocalName == "rcjCount"))
                            {
                                // Example: rcjCount 2.5 in a group with amount 4 gives Dot3(10);
                                // total and zgTotal are scaled the same way and passed through
                                // Dot2.
                                rw.RCJAmount = CalcHlp.Dot3(ConvertType.Convert2Double(ReadElementValue(XTxtReader)) * jgxamount);
                            }
                            else if (QD == true && rw != null && (XTxtReader.LocalName == "total"))
                            {
                                rw.RCJTotal = CalcHlp.Dot2(ConvertType.Convert2Double(ReadElementValue(XTxtReader)) * jgxamount);
                            }
                            else if (QD == true && rw != null && (XTxtReader.LocalName == "zgPrice"))
                            {
                                rw.ZGPrice = ConvertType.Convert2Double(ReadElementValue(XTxtReader));

                            }
                            else if (QD == true && rw != null && (XTxtReader.LocalName == "zgTotal"))
                            {
                                rw.ZGTotal = CalcHlp.Dot2(ConvertType.Convert2Double(ReadElementValue(XTxtReader)) * jgxamount);
                            }
                            else if (XTxtReader.LocalName == "zgcl")
                            {
                                // zgcl records start with empty reference fields that later child
                                // elements fill in.
                                if (XTxtReader.IsEmptyElement == false)
                                {
                                    rw2 = new BillRecord();
                                    rw2.BillGuid = "";
                                    rw2.BillIdx = "";
                                    rw2.BillCode = "";
                                    lstLgx2.Add(rw2);
                                }
                            }
                            else if (rw2 != null && (XTxtReader.LocalName == "name"))
                            {
                                rw2.RCJName = ReadElementValue(XTxtReader);
                            }
                            else if (rw2 != null && (XTxtReader.LocalName == "spec"))
                            {
                                rw2.RCJSpec = ReadElementValue(XTxtReader);
                            }
                            else if (rw2 != null && (XTxtReader.LocalName == "unit"))
                            {
                                rw2.RCJUnit = ReadElementValue(XTxtReader);
                            }
                            else if (rw2 != null && (XTxtReader.LocalName == "price"))
                            {
                                rw2.RCJPrice = ConvertType.Convert2Double(ReadElementValue(XTxtReader));
                            }
                            else if (rw2 != null && (XTxtReader.LocalName == "amount"))
                            {
                                rw2.RCJAmount = ConvertType.Convert2Double(ReadElementValue(XTxtReader));
                            }
                            else if (rw2 != null && (XTxtReader.LocalName == "total"))
                            {                               
                                rw2.RCJTotal = ConvertType.Convert2Double(ReadElementValue(XTxtReader));
                            }
                            else if (rw2 != null && (XTxtReader.LocalName == "jiaogxRef"))
                            {
                                rw2.BillGuid = XTxtReader.GetAttribute(strIdxAttName);
                                rw2.BillIdx= ReadElementValue(XTxtReader);
                            }
                            else if (rw2 != null && (XTxtReader.LocalName == "prjCode"))
                            {
                                rw2.BillCode = ReadElementValue(XTxtReader);
                            }
                            break;
                        case XmlNodeType.EndElement: //元素结束
                            // Closing zgcl detaches its record so later name or price elements are
                            // not written into it.
                            if (XTxtReader.LocalName == "zgcl")
                            {
                                rw2 = null;
                            }
                            else if (XTxtReader.LocalName == "rcj")
                            {
                                //计算结果校验
                                if ( rw.RCJPrice != rw.ZGPrice ||  rw.RCJTotal!= rw.ZGTotal )
                                {
                                    // Any rcj whose price differs from its zg price, or whose
                                    // scaled total differs from its scaled zg total, fails the
                                    // check after the walk.
                                    boolsame = false;
                                }

                                rw = null;
                           }
                            else if (XTxtReader.LocalName == "CLGrpRec")
                            {
                                // Group values are reset so the next CLGrpRec starts with empty
                                // reference fields.
                                jgxGUID = "";
                                jgxIdx = "";
                                jgxPrjCode = "";
                                QD = false;
                            }
                            break;
                    }
                }
            }
            finally
            {
                XTxtReader.Close();
                read.Close();
                read.Dispose();
            }
            // The price and total test is reported before the list comparison, so a file failing
            // both shows only this message.
            if ( boolsame == false)
            {
                sbCheckInfo.AppendLine("异常：清标工料机费用重复设置");
                if (Bid.Bidder.Helper.Common.SpecEdition)
                {
                    foreach (BillRecord zcl in lstLgx)
                    {
                        if (zcl.ZGPrice != zcl.RCJPrice || zcl.ZGTotal != zcl.RCJTotal)
                        {
                            sbCheckInfo.AppendLine("标价" + zcl.ZGPrice + "：" +
                                "基准" + zcl.RCJPrice + "：" +
                                "投标总额" + zcl.ZGTotal + "：" +
                                "基准" + zcl.RCJTotal);
                        }
                    }
                    
                }
                return false; 
            }
            //list比对lstLgx和lstLgx2 是否存在数据中差异，如果存在提示错误
            List<BillRecord> lstCmp = lstLgx2.Except(lstLgx, new ZgclListEquality()).ToList();
            // Except yields the distinct zgcl records with no equal rcj record; a non-empty result
            // means entries were published without a matching benchmark.
            if (lstCmp.Count > 0)
            {
                sbCheckInfo.AppendLine("异常：清标工料机发布和清标基准数据存在差异，以下清标工料机为未设置清标基准");
                if (Bid.Bidder.Helper.Common.SpecEdition)
                {
                    foreach (BillRecord zcl in lstCmp)
                    {
                        sbCheckInfo.AppendLine(zcl.BillGuid + "：" +
                            zcl.BillIdx + "：" +
                            zcl.RCJName + "：" +
                            zcl.BillCode + "：" +
                            zcl.RCJSpec + "：" +
                            zcl.RCJUnit + "：" +
                            zcl.RCJPrice);
                    }
                }
                return false; 
            }
            // The reverse direction: rcj records with no equal zgcl entry.
            lstCmp=lstLgx.Except(lstLgx2 , new ZgclListEquality()).ToList();
            if (lstCmp.Count > 0)
            {
                sbCheckInfo.AppendLine("异常：清标工料机发布和清标基准数据存在差异，以下清标基准为缺少清标工料机");
                if (Bid.Bidder.Helper.Common.SpecEdition)
                {
                    foreach (BillRecord zcl in lstCmp)
                    {
                        sbCheckInfo.AppendLine(zcl.BillGuid + "：" +
                            zcl.BillIdx + "：" +
                            zcl.RCJName + "：" +
                            zcl.BillCode + "：" +
                            zcl.RCJSpec + "：" +
                            zcl.RCJUnit + "：" +
                            zcl.RCJPrice);
                    }
                }
                return false;            
            }

            return true;
        }
        /// <summary>
        /// Makes one record per non-empty schedule element and fails if any lacks a prjPrice
        /// element (haveRCJ) or, checked second, any lacks an RCJ element (haveDE). Example: a
        /// schedule with prjPrice but no RCJ passes the first test and fails the second, and only
        /// the second message is written.
        /// </summary>
        private bool CheckScheduleData(string filePath)
        {
            List<BillRecord> lstLgx = new List<BillRecord>();
            BillRecord rw = null;
            bool QD = false;
            string jgxGUID = "", jgxIdx = "", jgxPrjCode="";
            string strIdxAttName = "IdxGuid";
            StreamReader read = new StreamReader(filePath);
            XmlTextReader XTxtReader = new XmlTextReader(read);
            XTxtReader.XmlResolver = null;
            try
            {
                XTxtReader.ResetState();
                while (XTxtReader.Read())
                {
                    switch (XTxtReader.NodeType)
                    {
                        case XmlNodeType.Element: //元素
                            // An empty schedule element makes no record and is never checked.
                            if (XTxtReader.LocalName == "schedule")
                            {
                                if (XTxtReader.IsEmptyElement == false)
                                {
                                    QD = true;
                                    rw = new BillRecord();
                                     rw.haveRCJ = false;
                                     rw.haveDE = false;
                                    lstLgx.Add(rw);
                                }
                            }
                            else if (QD == true && (XTxtReader.LocalName == "ownerDocRef"))
                            {
                                // Reference, code and name are copied straight into the open
                                // record; the jgx locals are cleared at the schedule end tag.
                                jgxGUID = XTxtReader.GetAttribute(strIdxAttName);
                                jgxIdx = ReadElementValue(XTxtReader);
                                rw.BillIdx = jgxIdx;
                                rw.BillGuid = jgxGUID;
                            }
                            else if (QD == true && (XTxtReader.LocalName == "prjCode"))
                            {
                                jgxPrjCode = ReadElementValue(XTxtReader);
                                rw.BillCode = jgxPrjCode;
                            }
                            else if (QD == true && (XTxtReader.LocalName == "prjName"))
                            {
                                rw.BillName = ReadElementValue(XTxtReader);
                            }
                            else if (QD == true && rw != null && (XTxtReader.LocalName == "prjPrice"))
                            {
                                // The prjPrice text is kept in RCJName, and its presence sets
                                // haveRCJ.
                                rw.RCJName = ReadElementValue(XTxtReader);
                                rw.haveRCJ = true;
                            }
                            else if (QD == true && rw != null && (XTxtReader.LocalName == "RCJ"))
                            {
                                // Only the presence of an RCJ element is recorded; its content is
                                // not read.
                                rw.haveDE=true;
                            }
                            break;
                        case XmlNodeType.EndElement: //元素结束
                            // Closing a schedule detaches its record, so later elements outside a
                            // schedule do not change it.
                            if (XTxtReader.LocalName == "schedule")
                            {
                                rw = null;
                                jgxGUID = "";
                                jgxIdx = "";
                                jgxPrjCode = "";
                                QD = false;
                            }
                            break;
                    }

                }
            }
            finally
            {
                XTxtReader.Close();
                read.Close();
                read.Dispose();
            }
            List<BillRecord> lstrw;
            // The prjPrice test runs first, so a file missing both parts reports only this
            // message.
            lstrw = lstLgx.Where(p => !p.haveRCJ).ToList();
            if (lstrw.Count > 0)
            {
                sbCheckInfo.AppendLine("异常：清标： 工程量清单格式 投标文件日程计划，以下造价文件缺少工程量清单数据");
                if (Bid.Bidder.Helper.Common.SpecEdition)
                {
                    foreach (BillRecord zcl in lstrw)
                    {
                        sbCheckInfo.AppendLine(zcl.BillIdx + "：" +
                                             zcl.BillCode + "：" +
                                            zcl.BillName);
                    }
                }

                return false;
            }
            lstrw = lstLgx.Where(p=>(!p.haveDE)).ToList();
            if (lstrw.Count > 0)
            {
                sbCheckInfo.AppendLine("异常：清标：工料机日程计划发布 投标文件日程计划，以下造价文件缺少工料机数据");
                if (Bid.Bidder.Helper.Common.SpecEdition)
                {
                    foreach (BillRecord zcl in lstrw)
                    {
                        sbCheckInfo.AppendLine(zcl.BillIdx + "：" +
                                             zcl.BillCode + "：" +
                                            zcl.BillName);
                    }
                }

                return false;
            }
            return true;
        }

        /// <summary>
        /// Gives an element's text for the callers above: "" for an empty element, and the reader
        /// is not moved.
        /// </summary>
        private string ReadElementValue(XmlReader xmlReader)
        {
            if (xmlReader.IsEmptyElement == true) 
            { 
                return "";
            }
            // Stops on the element's end tag, so the caller's next Read reaches the node after it.
            return xmlReader.ReadString();

        }
        #endregion

        #region 清标签名校验
        /// <summary>
        /// Copies the part of newBillFile from the clInfoSeg start tag up to the project end tag
        /// into a new file under ECSDIR\Sign, and collects two signature strings from text after
        /// clsignature_o or clsignature elements. Then CertHelper.VerifySignData checks them
        /// against the MD5 hash of that file. Missing signature text gives a fixed message and
        /// false; any exception returns false with its message in error.
        /// </summary>
        private bool VerifyClientSignature(out string error)
        {
            XmlTextReader reader = null;
            XmlTextWriter writer = null;
            StreamReader sr = null;
            StreamWriter swnew = null;
            Boolean res = false;
            error = string.Empty;
            try
            {
                // The name carries the time to the second, so two runs within one second reuse the
                // same file, which is why it is deleted first.
                string strFilePath = Environment.GetEnvironmentVariable("ECSDIR") + "\\Sign\\SignstampP" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml"; //保存路径+文件名
                if (File.Exists(strFilePath))
                {
                    File.Delete(strFilePath);
                }
                // Creates the file at once; a missing Sign folder throws here and ends in the
                // catch block with that message.
                File.CreateText(strFilePath).Close();

                // Reads newBillFile, the unzipped first file, not the tmpfs copy that the other
                // checks use.
                sr = new StreamReader(newBillFile, Encoding.GetEncoding("UTF-8"));
                swnew = new StreamWriter(strFilePath, false, Encoding.GetEncoding("UTF-8"));
                reader = new XmlTextReader(sr);
                reader.XmlResolver = null;
                // The indentation settings shape the file that is hashed, so changing them changes
                // the hash being verified.
                writer = new XmlTextWriter(swnew);
                bool bValidFile = false;
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 2;
                writer.IndentChar = ' ';

                reader.ResetState();
                string clsignString = string.Empty; //已有标段签名数据
                string clsginCmp = string.Empty; //计算用标段签名数据
                bool clCmpStart = false; //计算用，已有标段签名数据开始
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            {
                                // The clInfoSeg start tag turns copying on, and it stays on for
                                // every later element until the project end tag.
                                if (reader.Name == "clInfoSeg" || bValidFile)
                                {
                                    if (bValidFile == false)
                                    {
                                        bValidFile = true; //标段文件开始结束标志
                                    }
                                    // Element start tags are written through
                                    // frmFileSigning.SteXmlWriter, so the copied part matches what
                                    // that form produces.
                                    frmFileSigning.SteXmlWriter(reader, writer, null);
                                }
                                // Either signature element name arms the capture of the next text
                                // node.
                                if (reader.Name == "clsignature_o")
                                {
                                    clCmpStart = true;
                                }
                                if (reader.Name == "clsignature")
                                {
                                    clCmpStart = true;
                                }
                                break;
                            }
                        case XmlNodeType.Text:
                            {
                                // Outside the copied part, the first armed text goes to clsginCmp
                                // and the next one to clsignString; inside it, the text is written
                                // out and only clsignString can be captured.
                                if (bValidFile || reader.Name == "clInfoSeg")
                                {
                                    writer.WriteString(reader.Value); 
                                }
                                else if (clCmpStart == true && clsginCmp.Length == 0)
                                {
                                    clCmpStart = false;
                                    clsginCmp = reader.Value;
                                }
                                // Runs after the branch above, so text handled there has already
                                // disarmed capture and is not stored twice.
                                if (clCmpStart == true && clsignString.Length == 0)
                                {
                                    clCmpStart = false;
                                    clsignString = reader.Value;
                                }
                                break;
                            }
                        case XmlNodeType.EndElement:
                            {
                                // Copying stops before the project end tag is handled, so that tag
                                // is not written.
                                if (reader.Name == "project")
                                {
                                    bValidFile = false;
                                }
                                // End tags are written while copying is on, and the clInfoSeg end
                                // tag is always written.
                                if (bValidFile || reader.Name == "clInfoSeg")
                                {
                                    writer.WriteEndElement();
                                }

                                break;
                            }
                    }
                }
                // The writer is closed before hashing so all copied content is flushed to the
                // file; the field is nulled so finally does not close it a second time.
                writer.Close();
                writer = null;
                // Both strings must have been found; otherwise the file has no usable signature
                // data.
                if (clsginCmp.Length == 0 || clsignString.Length == 0)
                {
                    error = "异常：投标文件电子签章数据无效";
                    return false;
                }


                // The MD5 of the written part and the two captured strings go to
                // CertHelper.VerifySignData, which sets error on its own.
                res = CertHelper.VerifySignData(HelperHash.GetFileHash(strFilePath,HashType.MD5) , clsginCmp , CertHelper.SignMethod.MD5 , clsignString , out error );

                return res;
            }
            catch (Exception ex)
            {
                // Any failure in file creation, reading or verification ends here, with res still
                // false unless the verify call had already set it.
                error = ex.Message;
                return res;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                }
                if (swnew != null)
                {
                    swnew.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// Changing the type always clears both paths, so a file picked for one type is never
        /// checked against another type's schema; the second path is enabled only for indexes 1 and
        /// 2.
        /// </summary>
        private void cmboxCheckType_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtChkFilePath.Text = "";
            txtOldBillFilePath.Text = "";
            switch (cmboxCheckType.SelectedIndex)
            {
                case 0:
                    txtOldBillFilePath.Enabled = false;
                    btnOldBillFile.Enabled = false;
                    break;
                case 1:
                    txtOldBillFilePath.Enabled = true;
                    btnOldBillFile.Enabled = true;
                    break;
                case 2:
                    txtOldBillFilePath.Enabled = true;
                    btnOldBillFile.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// The second-file filter is set only for indexes 1 and 2; for index 0 the button is
        /// disabled, so the filter kept from an earlier call is not seen.
        /// </summary>
        private void btnOldBillFile_Click(object sender, EventArgs e)
        {
            if (cmboxCheckType.SelectedIndex == 1)
            {
                OpenFileCheckDialog.Filter = MemoryPatcher.DecryptResourceString(29428);
            }
            if (cmboxCheckType.SelectedIndex == 2)
            {
                OpenFileCheckDialog.Filter = MemoryPatcher.DecryptResourceString(29500);
            }
            if (OpenFileCheckDialog.ShowDialog() == DialogResult.OK)
            {
                txtOldBillFilePath.Text = OpenFileCheckDialog.FileName;
            }
        }

        #region 版本一致性检查
        /// <summary>
        /// Cleans the unzipped first file and the second file into two outputs under
        /// BidderFileOpr.dstPathTemp, then checks with FindFirstUnmatchedLine that every line of
        /// the first can be matched, in order, in the second. On a mismatch it appends a message
        /// and the unmatched line and returns false.
        /// </summary>
        private bool CheckVersionConsistency()
        {
            bool result = true;
            // Both cleans must finish before the reads below, since their fixed output names are
            // read from dstPathTemp.
            BidderFileOpr.FileClean(newBillFile, MemoryPatcher.DecryptResourceString(29556));
            BidderFileOpr.FileClean(oldBillFile, MemoryPatcher.DecryptResourceString(29572));
            string[] newLines = File.ReadAllLines(BidderFileOpr.dstPathTemp + MemoryPatcher.DecryptResourceString(29588));
            string[] oldLines = File.ReadAllLines(BidderFileOpr.dstPathTemp + MemoryPatcher.DecryptResourceString(29606));
            // The new file's lines are checked against the old file's lines, not the other way
            // round, so extra lines in the old file do not fail the check.
            string[] diffLines = FindFirstUnmatchedLine(newLines, oldLines);
            if (diffLines.LongCount() > 0)
            {
                sbCheckInfo.AppendLine(MemoryPatcher.DecryptResourceString(29624));
                if (Bid.Bidder.Helper.Common.SpecEdition)
                {
                    foreach (string line in diffLines)
                    {
                        sbCheckInfo.AppendLine(line);
                    }
                }
                else
                {
                    // FindFirstUnmatchedLine returns at most one line, so both branches append
                    // that same single line.
                    sbCheckInfo.AppendLine(diffLines[0]);
                }
                result = false;
            }
            return result;
        }

        private static string[] CompareFileLines(string firstFile, string secondFile)
        {
            List<string> result = new List<string>();
            StreamReader firstReader = new StreamReader(firstFile, Encoding.UTF8);
            StreamReader secondReader = new StreamReader(secondFile, Encoding.UTF8);
            try
            {
                while (!firstReader.EndOfStream)
                {
                    string line = firstReader.ReadLine();
                    if (secondReader.EndOfStream)
                    {
                        result.Add(line);
                    }
                    else
                    {
                        string otherLine = secondReader.ReadLine();
                        if (line != otherLine)
                        {
                            result.Add(line);
                        }
                    }
                }
            }
            finally
            {
                firstReader.Close();
                firstReader.Dispose();
                secondReader.Close();
                secondReader.Dispose();
            }
            return result.ToArray();
        }

        private static string[] GetMissingLines(string[] lines, string[] baseLines)
        {
            List<string> result = new List<string>();
            bool found;
            foreach (string line in lines)
            {
                found = false;
                foreach (string baseLine in baseLines)
                {
                    if (line == baseLine)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    result.Add(line);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Walks lines in order, searching baseLines from the last match position onward, and
        /// returns an array holding only the first line that cannot be found, or an empty array
        /// when every line matches. Example: lines A,B,C against base A,C,B: A matches at 0, B at
        /// 2, then C is searched from 2, is not found, and is returned.
        /// </summary>
        private static string[] FindFirstUnmatchedLine(string[] lines, string[] baseLines)
        {
            int start = 0;
            List<string> result = new List<string>();
            foreach (string line in lines)
            {
                bool found = false;
                // The search resumes at the last matched index, not after it, so one base line can
                // match several equal lines in a row.
                for (int idx = start; idx < baseLines.Length; idx++)
                {
                    if (line == baseLines[idx])
                    {
                        start = idx;
                        found = true;
                        break;
                    }
                }
                // Returns at the first miss; an empty baseLines makes the first line the result,
                // and empty lines give an empty array.
                if (!found)
                {
                    result.Add(line);
                    return result.ToArray();
                }
            }
            return result.ToArray();
        }
        #endregion

        /// <summary>
        /// Writes the result to the source path plus a suffix, so the selected file itself is left
        /// unchanged.
        /// </summary>
        private void btnRefreshGuid_Click(object sender, EventArgs e)
        {
            RefreshGUID(txtChkFilePath.Text, txtChkFilePath.Text + MemoryPatcher.DecryptResourceString(29658), MemoryPatcher.DecryptResourceString(29670));
        }

        /// <summary>
        /// Replaces every match of the FindGUID pattern in srcName with its own new GUID and writes
        /// the text to dstName. Unlike a single Regex.Replace with one value, each match gets a
        /// distinct GUID.
        /// </summary>
        public void RefreshGUID(string srcName, string dstName, string FindGUID)
        {
            string content = File.ReadAllText(srcName);
            string newGuid = "";
            // The first match is found on the original text; later matches are searched in the
            // text already holding the new GUIDs.
            Match m = Regex.Match(content, FindGUID);
            while (m.Success)
            {
                // One new GUID per match, inserted at the match's index after the matched text is
                // removed.
                newGuid = Guid.NewGuid().ToString();
                content = content.Remove(m.Index, m.Length);
                content = content.Insert(m.Index, newGuid);
                // Searches on after the new GUID, which the pattern may match too.
                m = new Regex(FindGUID).Match(content, m.Index + newGuid.Length);
            }
            // Written only after all matches are replaced; WriteAllText replaces any existing file
            // at dstName.
            File.WriteAllText(dstName, content);
        }

        private void btnGuidTest_Click(object sender, EventArgs e)
        {
            int count = 0;
            string content = File.ReadAllText(MemoryPatcher.DecryptResourceString(29746));
            string pattern = MemoryPatcher.DecryptResourceString(29904);
            string guidStr = "";
            Regex rx = new Regex(pattern);
            Regex rx1 = new Regex(MemoryPatcher.DecryptResourceString(29920));
            Match m = rx.Match(pattern);
            while (m.Success)
            {
                m = rx.Match(content, m.Index + m.Length);
                Match m2 = rx1.Match(content, m.Index + m.Length);
                guidStr = content.Substring(m2.Index + m2.Length - 1, 38);
                count = CheckRepeatStr(content, guidStr);
                if (count > 1)
                {
                    break;
                }
            }
            MessageBox.Show(guidStr + MemoryPatcher.DecryptResourceString(29926) + count.ToString());
        }

        private void btnReadTest_Click(object sender, EventArgs e)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            using (XmlReader reader = XmlReader.Create(MemoryPatcher.DecryptResourceString(29940)))
            {
                reader.Read();
                reader.Read();
                reader.Read();
                reader.Read();
            }
        }

        public void CheckUserXslt()
        {
        }

        private bool CheckDocumentNode()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas.Add("", XmlReader.Create(xsdFile));
            string docName = MemoryPatcher.DecryptResourceString(30040);
            XmlReader reader = XmlReader.Create(chkFile);
            try
            {
                try
                {
                    reader.MoveToContent();
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Document)
                        {
                            sbCheckInfo.AppendFormat(MemoryPatcher.DecryptResourceString(30072), docName);
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    sbCheckInfo.AppendFormat(MemoryPatcher.DecryptResourceString(30084), ex.Message);
                }
            }
            finally
            {
                reader.Close();
            }
            return true;
        }

        private bool CheckSignatureLines()
        {
            bool result = true;
            BidderFileOpr.FileClean(txtChkFilePath.Text, MemoryPatcher.DecryptResourceString(30096));
            BidderFileOpr.FileClean(txtOldBillFilePath.Text, MemoryPatcher.DecryptResourceString(30112));
            string[] newLines = File.ReadAllLines(BidderFileOpr.dstPathTemp + MemoryPatcher.DecryptResourceString(30128));
            string[] oldLines = File.ReadAllLines(BidderFileOpr.dstPathTemp + MemoryPatcher.DecryptResourceString(30146));
            string[] diffLines = GetMissingLines(newLines, oldLines);
            if (diffLines.Count() > 0)
            {
                sbCheckInfo.AppendLine(MemoryPatcher.DecryptResourceString(30164));
                result = false;
            }
            return result;
        }
    }
}

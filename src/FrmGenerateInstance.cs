/*
 * Lets the user pick a return from ClsReturn, an output folder and a file name, then runs XML
 * generation on one BackgroundWorker. Alternatively, the user picks an XML file and a workbook
 * path and runs rendering on a second worker. Both workers share one progress handler and one
 * completion handler, and SetBusy disables both start buttons while either runs, so only one job
 * runs at a time. Inputs are checked and copied into the static fields on the UI thread before a
 * worker starts. Failures before the start are shown and logged at once, while failures inside a
 * worker come back through the completion handler.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FATCA_Return
{
    /// <summary>
    /// The main window: generates the Form 61B XML of a return and renders such an XML into a
    /// workbook. The static fields hand the choices on to ClsGenerateXml and ClsXsdValidator.
    /// </summary>
    public partial class FrmGenerateInstance : Form
    {
        /// <summary>
        /// These are set by BtnGenerate_Click just before BgwGenerate starts. The worker reads them
        /// instead of the controls, which may only be touched from the UI thread.
        /// </summary>
        public static string ReturnID;
        public static string ReturnName;
        public static string strOuputFileName;
        public static string TxtOutputPathText;

        public FrmGenerateInstance()
        {
            InitializeComponent();
        }

        private void FrmGenerateInstance_Load(object sender, EventArgs e)
        {
            // DisplayMember makes CmbReturn.Text the return's name, which BtnGenerate_Click turns
            // back into an id through fnGetSelectedReturnId.
            CmbReturn.DataSource = new ClsReturn().FunPubSelectAll().ToList();
            CmbReturn.DisplayMember = "PropPubStrName";
        }

        private void BtnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog objFolderDialog = new FolderBrowserDialog())
            {
                if (objFolderDialog.ShowDialog(this) == DialogResult.OK)
                    TxtOutputPath.Text = objFolderDialog.SelectedPath;
            }
        }

        private void BtnGenerate_Click(object sender, EventArgs e)
        {
            if (CmbReturn.Text == string.Empty || TxtOutputPath.Text.Trim() == string.Empty || TxtFileName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Please choose a return, an output folder and a file name.", "Generate", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                ReturnName = CmbReturn.Text;
                ReturnID = new ClsGetGeneralData().fnGetSelectedReturnId(ReturnName);
                strOuputFileName = TxtFileName.Text.Trim();
                TxtOutputPathText = TxtOutputPath.Text.Trim();

                // CreateDirectory does nothing when the folder already exists. The path is
                // XmlDataBasePath, a slash and the return id, so id 7 gives the base path followed
                // by "/7".
                Directory.CreateDirectory(ConfigurationManager.AppSettings["XmlDataBasePath"] + "/" + ReturnID);
                // Declining the replace prompt returns before SetBusy, so the form stays idle and
                // the static fields keep the values just set.
                if (new ClsCheckIFAlreadyFiled().IsFileExist(strOuputFileName + ".xml", ReturnID)
                    && MessageBox.Show("The file " + strOuputFileName + ".xml already exists. Replace it?", "Generate",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
            }
            catch (Exception ex)
            {
                ShowAndLogError(ex, "BtnGenerate_Click");
                return;
            }
            SetBusy(true);
            BgwGenerate.RunWorkerAsync();
        }

        private void BgwGenerate_DoWork(object sender, DoWorkEventArgs e)
        {
            new ClsGenerateXml().FunPubGenerateXml(TxtOutputPathText, ReturnID, string.Empty, string.Empty, (BackgroundWorker)sender);
        }

        private void BtnRender_Click(object sender, EventArgs e)
        {
            // Index 0 holds the chosen XML and index 1 the workbook path. Cancelling either dialog
            // returns before the worker starts.
            string[] strFiles = new string[2];
            using (OpenFileDialog objOpenDialog = new OpenFileDialog())
            {
                objOpenDialog.Title = "Form 61B XML to render";
                objOpenDialog.Filter = "XML files (*.xml)|*.xml";
                if (objOpenDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                strFiles[0] = objOpenDialog.FileName;
            }
            using (SaveFileDialog objSaveDialog = new SaveFileDialog())
            {
                objSaveDialog.Title = "Workbook to write";
                objSaveDialog.Filter = "Excel workbook (*.xlsx)|*.xlsx";
                if (objSaveDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                strFiles[1] = objSaveDialog.FileName;
            }
            SetBusy(true);
            BgwRender.RunWorkerAsync(strFiles);
        }

        private void BgwRender_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] strFiles = (string[])e.Argument;
            new ClsRendering().XmlToExcelRendering(strFiles[0], strFiles[1], (BackgroundWorker)sender);
        }

        private void BtnChangePassword_Click(object sender, EventArgs e)
        {
            try
            {
                using (FrmChangePassword objChangePassword = new FrmChangePassword())
                {
                    objChangePassword.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                ShowAndLogError(ex, "GetQuesttion");
            }
        }

        private void Bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // This runs on the UI thread. ProgressPercentage must stay within the bar's default
            // range of 0 to 100, or setting Value throws.
            PrgProgress.Value = e.ProgressPercentage;
            if (e.UserState != null)
                LblStatus.Text = e.UserState.ToString();
        }

        private void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SetBusy(false);
            // The sender tells which worker finished, so the log entry names FunPubGenerateXml or
            // XmlToExcelRendering.
            if (e.Error != null)
                ShowAndLogError(e.Error, sender == BgwGenerate ? "FunPubGenerateXml" : "XmlToExcelRendering");
        }

        private void ShowAndLogError(Exception ex, string strFunctionName)
        {
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            new ClsLogger().fnLogErrorInDB(ex.Message, strFunctionName, ex);
        }

        private void SetBusy(bool busy)
        {
            BtnGenerate.Enabled = !busy;
            BtnRender.Enabled = !busy;
            // The bar and status are cleared only when a job starts, so the last progress and
            // status stay visible after a job ends.
            if (busy)
            {
                PrgProgress.Value = 0;
                LblStatus.Text = string.Empty;
            }
        }
    }
}

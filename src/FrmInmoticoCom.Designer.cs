using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmInmoticoCom
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PanelTop = new FlowLayoutPanel();
            this.LblCategory = new UILabel();
            this.Category = new UITextBox();
            this.LblLimitResults = new UILabel();
            this.LimitResults = new NumericUpDown();
            this.SaveToList = new UIComboBox();
            this.BtnAddList = new UISymbolButton();
            this.BtnRefreshList = new UISymbolButton();
            this.BtnOtherOptions = new UISymbolButton();
            this.BtnActions = new UISymbolButton();
            this.BtnProses = new UISymbolButton();
            this.BtnContinue = new UISymbolButton();
            this.BtnExportToExcel = new UISymbolButton();
            this.Progres = new ProgressBar();
            this.Waiting = new UILabel();
            this.SplitMain = new SplitContainer();
            this.webView = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.SplitResult = new SplitContainer();
            this.GridResult = new DataGridView();
            this.LogView = new ListBox();
            this.TimerWaiting = new Timer(this.components);
            this.timerSaveSetting = new Timer(this.components);
            this.timerSaveToDb = new Timer(this.components);
            this.PanelTop.SuspendLayout();
            this.SplitMain.Panel1.SuspendLayout();
            this.SplitMain.Panel2.SuspendLayout();
            this.SplitMain.SuspendLayout();
            this.SplitResult.Panel1.SuspendLayout();
            this.SplitResult.Panel2.SuspendLayout();
            this.SplitResult.SuspendLayout();
            this.SuspendLayout();
            //
            // PanelTop
            //
            this.PanelTop.Controls.AddRange(new Control[] { this.LblCategory, this.Category, this.LblLimitResults, this.LimitResults, this.SaveToList, this.BtnAddList, this.BtnRefreshList, this.BtnOtherOptions, this.BtnActions, this.BtnProses, this.BtnContinue, this.BtnExportToExcel, this.Progres, this.Waiting });
            this.PanelTop.Dock = DockStyle.Top;
            this.PanelTop.Height = 76;
            this.PanelTop.Name = "PanelTop";
            //
            // Labels, inputs and buttons
            //
            this.LblCategory.AutoSize = true;
            this.LblCategory.Name = "LblCategory";
            this.LblCategory.Text = "Category";
            this.Category.Name = "Category";
            this.Category.Width = 160;
            this.LblLimitResults.AutoSize = true;
            this.LblLimitResults.Name = "LblLimitResults";
            this.LblLimitResults.Text = "Limit";
            this.LimitResults.Maximum = 100000;
            this.LimitResults.Minimum = 1;
            this.LimitResults.Name = "LimitResults";
            this.LimitResults.Value = 10;
            this.LimitResults.Width = 80;
            this.SaveToList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SaveToList.Name = "SaveToList";
            this.SaveToList.Width = 140;
            this.BtnAddList.Name = "BtnAddList";
            this.BtnAddList.Text = "Add list";
            this.BtnRefreshList.Name = "BtnRefreshList";
            this.BtnRefreshList.Text = "Refresh";
            this.BtnOtherOptions.Name = "BtnOtherOptions";
            this.BtnOtherOptions.Text = "Options";
            this.BtnOtherOptions.Click += new System.EventHandler(this.BtnOtherOptions_Click);
            this.BtnActions.Name = "BtnActions";
            this.BtnActions.Text = "Actions";
            this.BtnProses.Name = "BtnProses";
            this.BtnProses.Text = "Start";
            this.BtnProses.Click += new System.EventHandler(this.BtnProses_Click);
            this.BtnContinue.Name = "BtnContinue";
            this.BtnContinue.Text = "Continue";
            this.BtnExportToExcel.Name = "BtnExportToExcel";
            this.BtnExportToExcel.Text = "Export to Excel";
            this.BtnExportToExcel.Visible = false;
            this.BtnExportToExcel.Width = 110;
            this.Progres.Name = "Progres";
            this.Progres.Visible = false;
            this.Progres.Width = 200;
            this.Waiting.AutoSize = true;
            this.Waiting.Name = "Waiting";
            this.Waiting.Visible = false;
            //
            // SplitMain: the browser beside the results
            //
            this.SplitMain.Dock = DockStyle.Fill;
            this.SplitMain.Name = "SplitMain";
            this.SplitMain.Panel1.Controls.Add(this.webView);
            this.SplitMain.Panel2.Controls.Add(this.SplitResult);
            this.SplitMain.Size = new System.Drawing.Size(1100, 604);
            this.SplitMain.SplitterDistance = 520;
            this.webView.Dock = DockStyle.Fill;
            this.webView.Name = "webView";
            //
            // SplitResult: the results grid above the log
            //
            this.SplitResult.Dock = DockStyle.Fill;
            this.SplitResult.Name = "SplitResult";
            this.SplitResult.Orientation = Orientation.Horizontal;
            this.SplitResult.Panel1.Controls.Add(this.GridResult);
            this.SplitResult.Panel2.Controls.Add(this.LogView);
            this.SplitResult.Size = new System.Drawing.Size(576, 604);
            this.SplitResult.SplitterDistance = 300;
            this.GridResult.AllowUserToAddRows = false;
            this.GridResult.Dock = DockStyle.Fill;
            this.GridResult.Name = "GridResult";
            this.GridResult.ReadOnly = true;
            this.LogView.Dock = DockStyle.Fill;
            this.LogView.HorizontalScrollbar = true;
            this.LogView.Name = "LogView";
            //
            // Timers
            //
            this.TimerWaiting.Interval = 1000;
            this.TimerWaiting.Tick += new System.EventHandler(this.TimerWaiting_Tick);
            //
            // FrmInmoticoCom
            //
            this.ClientSize = new System.Drawing.Size(1100, 680);
            this.Controls.Add(this.SplitMain);
            this.Controls.Add(this.PanelTop);
            this.Name = "FrmInmoticoCom";
            this.Load += new System.EventHandler(this.FrmInmoticoCom_Load);
            this.PanelTop.ResumeLayout(false);
            this.PanelTop.PerformLayout();
            this.SplitMain.Panel1.ResumeLayout(false);
            this.SplitMain.Panel2.ResumeLayout(false);
            this.SplitMain.ResumeLayout(false);
            this.SplitResult.Panel1.ResumeLayout(false);
            this.SplitResult.Panel2.ResumeLayout(false);
            this.SplitResult.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private FlowLayoutPanel PanelTop;
        private UILabel LblCategory;
        private UITextBox Category;
        private UILabel LblLimitResults;
        private NumericUpDown LimitResults;
        private UIComboBox SaveToList;
        private UISymbolButton BtnAddList;
        private UISymbolButton BtnRefreshList;
        private UISymbolButton BtnOtherOptions;
        private UISymbolButton BtnActions;
        private UISymbolButton BtnProses;
        private UISymbolButton BtnContinue;
        private UISymbolButton BtnExportToExcel;
        private ProgressBar Progres;
        private UILabel Waiting;
        private SplitContainer SplitMain;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView;
        private SplitContainer SplitResult;
        private DataGridView GridResult;
        private ListBox LogView;
        private Timer TimerWaiting;
        private Timer timerSaveSetting;
        private Timer timerSaveToDb;
    }
}

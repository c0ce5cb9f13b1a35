namespace SeldaNex
{
    using SeldaNex.ARCwebserver;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    public partial class WebView
    {
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabAlertList;
        private System.Windows.Forms.TabPage tabCalendar;
        private System.Windows.Forms.DataGridView alertGrid;
        private string gstrTimeZone;
        private System.Windows.Forms.WebBrowser webAlert;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker fromDate;
        private System.Windows.Forms.DateTimePicker toDate;
        private System.Windows.Forms.Button ShowAlerts;
        private System.Windows.Forms.TabPage tabDailyMessage;

        private string g_entitlements;
        private XmlNode g_entitlementsXML;
        private ArrayList g_localelist;
        private ArrayList g_categorylist;
        private ArrayList g_reportlist;
        private ArrayList g_typeidlist;
        private string g_Username;
        private string g_Password;
        private bool g_fCalendarDropDowns;
        private bool g_fReportDropDowns;
        private bool fAuthenticated;
        private bool fAuthenticationFailed;
        private bool fauthenticating;
        private bool fbackgroundtaskworking;
        private System.Windows.Forms.Button btnFetchMessage;
        private System.Windows.Forms.DateTimePicker dateMessage;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabMessageBullets;
        private System.Windows.Forms.WebBrowser webMessageBullets;
        private System.Windows.Forms.TabPage tabMessageReport;
        private System.Windows.Forms.WebBrowser webMessageReport;
        private System.Windows.Forms.TabPage tabMessageAlerts;
        private System.Windows.Forms.WebBrowser webMessageAlerts;
        private System.Windows.Forms.DataGridView gridCalendar;
        private System.Windows.Forms.DateTimePicker dateCalendarTo;
        private System.Windows.Forms.DateTimePicker dateCalendarFrom;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboCategory;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboLocale1;
        private System.Windows.Forms.Button btnFetchCalendar;
        private System.Windows.Forms.TabPage tabReports;
        private System.Windows.Forms.Button btnFetchReport;
        private System.Windows.Forms.DateTimePicker dateReportsfrom;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboReportTypes;
        private System.Windows.Forms.WebBrowser webReports;
        private System.Windows.Forms.ComboBox comboHiddenTypeID;
        private System.Windows.Forms.TabPage tabMessageFxOvernight;
        private System.Windows.Forms.WebBrowser webMessageFxOvernight;
        private System.Windows.Forms.TabPage tabMessageFixedOvernight;
        private System.Windows.Forms.WebBrowser webMessageFixedOvernight;
        private System.Windows.Forms.TabPage tabMessageOpeningAction;
        private System.Windows.Forms.WebBrowser webMessageOpeningAction;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DataGridView gridReportList;
        private System.Windows.Forms.Button btnFetchFullReport;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker dateReportsTo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn Locale;
        private System.Windows.Forms.DataGridViewTextBoxColumn Event;
        private System.Windows.Forms.DataGridViewTextBoxColumn For;
        private System.Windows.Forms.DataGridViewTextBoxColumn Forecast;
        private System.Windows.Forms.DataGridViewTextBoxColumn Median;
        private System.Windows.Forms.DataGridViewTextBoxColumn Last;
        private System.Windows.Forms.DataGridViewTextBoxColumn AEForecast;
        private System.Windows.Forms.DataGridViewLinkColumn Link;
        private System.Windows.Forms.DataGridViewTextBoxColumn sourceLink;
        private System.Windows.Forms.DataGridViewTextBoxColumn internalLink;
        private System.Windows.Forms.TabPage tabDailyReports;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button buttonFetchDailyReports;
        private System.Windows.Forms.WebBrowser webDailyReports;
        private System.Windows.Forms.DateTimePicker dateDailyReportsTo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DateTimePicker dateDailyReportsFrom;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.PictureBox pictureBox1;
        private PictureBox pictureBox2;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebView));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabDailyReports = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dateDailyReportsTo = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.dateDailyReportsFrom = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.buttonFetchDailyReports = new System.Windows.Forms.Button();
            this.webDailyReports = new System.Windows.Forms.WebBrowser();
            this.tabAlertList = new System.Windows.Forms.TabPage();
            this.ShowAlerts = new System.Windows.Forms.Button();
            this.webAlert = new System.Windows.Forms.WebBrowser();
            this.toDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.alertGrid = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fromDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.tabCalendar = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.btnFetchCalendar = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.comboCategory = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboLocale1 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dateCalendarTo = new System.Windows.Forms.DateTimePicker();
            this.dateCalendarFrom = new System.Windows.Forms.DateTimePicker();
            this.gridCalendar = new System.Windows.Forms.DataGridView();
            this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Locale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Event = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.For = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Forecast = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Median = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Last = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AEForecast = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Link = new System.Windows.Forms.DataGridViewLinkColumn();
            this.sourceLink = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.internalLink = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabDailyMessage = new System.Windows.Forms.TabPage();
            this.btnFetchMessage = new System.Windows.Forms.Button();
            this.dateMessage = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabMessageBullets = new System.Windows.Forms.TabPage();
            this.webMessageBullets = new System.Windows.Forms.WebBrowser();
            this.tabMessageReport = new System.Windows.Forms.TabPage();
            this.webMessageReport = new System.Windows.Forms.WebBrowser();
            this.tabMessageAlerts = new System.Windows.Forms.TabPage();
            this.webMessageAlerts = new System.Windows.Forms.WebBrowser();
            this.tabMessageFxOvernight = new System.Windows.Forms.TabPage();
            this.webMessageFxOvernight = new System.Windows.Forms.WebBrowser();
            this.tabMessageFixedOvernight = new System.Windows.Forms.TabPage();
            this.webMessageFixedOvernight = new System.Windows.Forms.WebBrowser();
            this.tabMessageOpeningAction = new System.Windows.Forms.TabPage();
            this.webMessageOpeningAction = new System.Windows.Forms.WebBrowser();
            this.tabReports = new System.Windows.Forms.TabPage();
            this.gridReportList = new System.Windows.Forms.DataGridView();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnFetchFullReport = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.dateReportsTo = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.comboHiddenTypeID = new System.Windows.Forms.ComboBox();
            this.webReports = new System.Windows.Forms.WebBrowser();
            this.btnFetchReport = new System.Windows.Forms.Button();
            this.dateReportsfrom = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.comboReportTypes = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tabControl1.SuspendLayout();
            this.tabDailyReports.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabAlertList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alertGrid)).BeginInit();
            this.tabCalendar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCalendar)).BeginInit();
            this.tabDailyMessage.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabMessageBullets.SuspendLayout();
            this.tabMessageReport.SuspendLayout();
            this.tabMessageAlerts.SuspendLayout();
            this.tabMessageFxOvernight.SuspendLayout();
            this.tabMessageFixedOvernight.SuspendLayout();
            this.tabMessageOpeningAction.SuspendLayout();
            this.tabReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridReportList)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabDailyReports);
            this.tabControl1.Controls.Add(this.tabAlertList);
            this.tabControl1.Controls.Add(this.tabCalendar);
            this.tabControl1.Controls.Add(this.tabDailyMessage);
            this.tabControl1.Controls.Add(this.tabReports);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(897, 718);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            // 
            // tabDailyReports
            // 
            this.tabDailyReports.Controls.Add(this.splitContainer1);
            this.tabDailyReports.Location = new System.Drawing.Point(4, 22);
            this.tabDailyReports.Name = "tabDailyReports";
            this.tabDailyReports.Padding = new System.Windows.Forms.Padding(3);
            this.tabDailyReports.Size = new System.Drawing.Size(889, 692);
            this.tabDailyReports.TabIndex = 7;
            this.tabDailyReports.Text = "Daily Reports";
            this.tabDailyReports.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dateDailyReportsTo);
            this.splitContainer1.Panel1.Controls.Add(this.label11);
            this.splitContainer1.Panel1.Controls.Add(this.dateDailyReportsFrom);
            this.splitContainer1.Panel1.Controls.Add(this.label12);
            this.splitContainer1.Panel1.Controls.Add(this.buttonFetchDailyReports);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.webDailyReports);
            this.splitContainer1.Size = new System.Drawing.Size(883, 686);
            this.splitContainer1.SplitterDistance = 49;
            this.splitContainer1.TabIndex = 0;
            // 
            // dateDailyReportsTo
            // 
            this.dateDailyReportsTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateDailyReportsTo.Location = new System.Drawing.Point(233, 15);
            this.dateDailyReportsTo.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.dateDailyReportsTo.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dateDailyReportsTo.Name = "dateDailyReportsTo";
            this.dateDailyReportsTo.Size = new System.Drawing.Size(103, 20);
            this.dateDailyReportsTo.TabIndex = 20;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(207, 15);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(20, 17);
            this.label11.TabIndex = 21;
            this.label11.Text = "to";
            // 
            // dateDailyReportsFrom
            // 
            this.dateDailyReportsFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateDailyReportsFrom.Location = new System.Drawing.Point(98, 15);
            this.dateDailyReportsFrom.Name = "dateDailyReportsFrom";
            this.dateDailyReportsFrom.Size = new System.Drawing.Size(103, 20);
            this.dateDailyReportsFrom.TabIndex = 18;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(3, 16);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(88, 17);
            this.label12.TabIndex = 19;
            this.label12.Text = "Date Range:";
            // 
            // buttonFetchDailyReports
            // 
            this.buttonFetchDailyReports.Location = new System.Drawing.Point(360, 9);
            this.buttonFetchDailyReports.Name = "buttonFetchDailyReports";
            this.buttonFetchDailyReports.Size = new System.Drawing.Size(131, 29);
            this.buttonFetchDailyReports.TabIndex = 17;
            this.buttonFetchDailyReports.Text = "Fetch Daily Reports";
            this.buttonFetchDailyReports.UseVisualStyleBackColor = true;
            this.buttonFetchDailyReports.Click += new System.EventHandler(this.buttonFetchDailyReports_Click);
            // 
            // webDailyReports
            // 
            this.webDailyReports.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.webDailyReports.Location = new System.Drawing.Point(0, 0);
            this.webDailyReports.MinimumSize = new System.Drawing.Size(20, 20);
            this.webDailyReports.Name = "webDailyReports";
            this.webDailyReports.Size = new System.Drawing.Size(883, 633);
            this.webDailyReports.TabIndex = 0;
            this.webDailyReports.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webDailyReports_Navigating);
            this.webDailyReports.NewWindow += new System.ComponentModel.CancelEventHandler(this.webDailyReports_NewWindow);
            // 
            // tabAlertList
            // 
            this.tabAlertList.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.tabAlertList.Controls.Add(this.ShowAlerts);
            this.tabAlertList.Controls.Add(this.webAlert);
            this.tabAlertList.Controls.Add(this.toDate);
            this.tabAlertList.Controls.Add(this.label2);
            this.tabAlertList.Controls.Add(this.alertGrid);
            this.tabAlertList.Controls.Add(this.fromDate);
            this.tabAlertList.Controls.Add(this.label1);
            this.tabAlertList.Location = new System.Drawing.Point(4, 22);
            this.tabAlertList.Name = "tabAlertList";
            this.tabAlertList.Padding = new System.Windows.Forms.Padding(3);
            this.tabAlertList.Size = new System.Drawing.Size(889, 692);
            this.tabAlertList.TabIndex = 0;
            this.tabAlertList.Text = "Alert List";
            this.tabAlertList.UseVisualStyleBackColor = true;
            // 
            // ShowAlerts
            // 
            this.ShowAlerts.Location = new System.Drawing.Point(372, 15);
            this.ShowAlerts.Name = "ShowAlerts";
            this.ShowAlerts.Size = new System.Drawing.Size(82, 23);
            this.ShowAlerts.TabIndex = 3;
            this.ShowAlerts.Text = "Show Alerts";
            this.ShowAlerts.UseVisualStyleBackColor = true;
            this.ShowAlerts.Click += new System.EventHandler(this.ShowAlerts_Click);
            // 
            // webAlert
            // 
            this.webAlert.Location = new System.Drawing.Point(21, 417);
            this.webAlert.MinimumSize = new System.Drawing.Size(20, 20);
            this.webAlert.Name = "webAlert";
            this.webAlert.ScriptErrorsSuppressed = true;
            this.webAlert.Size = new System.Drawing.Size(834, 230);
            this.webAlert.TabIndex = 5;
            this.webAlert.TabStop = false;
            this.webAlert.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webAlert_Navigating);
            this.webAlert.NewWindow += new System.ComponentModel.CancelEventHandler(this.webAlert_NewWindow);
            // 
            // toDate
            // 
            this.toDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.toDate.Location = new System.Drawing.Point(239, 14);
            this.toDate.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.toDate.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.toDate.Name = "toDate";
            this.toDate.Size = new System.Drawing.Size(103, 20);
            this.toDate.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(213, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "to";
            // 
            // alertGrid
            // 
            this.alertGrid.AllowUserToDeleteRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.alertGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.alertGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.alertGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            this.alertGrid.Location = new System.Drawing.Point(21, 51);
            this.alertGrid.MultiSelect = false;
            this.alertGrid.Name = "alertGrid";
            this.alertGrid.ReadOnly = true;
            this.alertGrid.RowHeadersVisible = false;
            this.alertGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.alertGrid.ShowCellToolTips = false;
            this.alertGrid.ShowEditingIcon = false;
            this.alertGrid.Size = new System.Drawing.Size(834, 346);
            this.alertGrid.TabIndex = 4;
            this.alertGrid.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.alertGrid_SortCompare);
            this.alertGrid.SelectionChanged += new System.EventHandler(this.alertGrid_SelectionChanged);
            // 
            // Column1
            // 
            dataGridViewCellStyle1.Format = "d";
            dataGridViewCellStyle1.NullValue = null;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column1.HeaderText = "Date";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 80;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "GMT";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 80;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Text";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 650;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "htmlText";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Visible = false;
            // 
            // fromDate
            // 
            this.fromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromDate.Location = new System.Drawing.Point(94, 14);
            this.fromDate.Name = "fromDate";
            this.fromDate.Size = new System.Drawing.Size(103, 20);
            this.fromDate.TabIndex = 1;
            this.fromDate.Leave += new System.EventHandler(this.fromDate_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Date Range:";
            // 
            // tabCalendar
            // 
            this.tabCalendar.BackColor = System.Drawing.Color.Wheat;
            this.tabCalendar.Controls.Add(this.label9);
            this.tabCalendar.Controls.Add(this.btnFetchCalendar);
            this.tabCalendar.Controls.Add(this.label5);
            this.tabCalendar.Controls.Add(this.comboCategory);
            this.tabCalendar.Controls.Add(this.label4);
            this.tabCalendar.Controls.Add(this.comboLocale1);
            this.tabCalendar.Controls.Add(this.label3);
            this.tabCalendar.Controls.Add(this.dateCalendarTo);
            this.tabCalendar.Controls.Add(this.dateCalendarFrom);
            this.tabCalendar.Controls.Add(this.gridCalendar);
            this.tabCalendar.Location = new System.Drawing.Point(4, 22);
            this.tabCalendar.Name = "tabCalendar";
            this.tabCalendar.Size = new System.Drawing.Size(889, 692);
            this.tabCalendar.TabIndex = 3;
            this.tabCalendar.Text = "Calendar";
            this.tabCalendar.UseVisualStyleBackColor = true;
            this.tabCalendar.Click += new System.EventHandler(this.tabCalendar_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 7);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "Date Range:";
            // 
            // btnFetchCalendar
            // 
            this.btnFetchCalendar.Location = new System.Drawing.Point(744, 31);
            this.btnFetchCalendar.Name = "btnFetchCalendar";
            this.btnFetchCalendar.Size = new System.Drawing.Size(98, 21);
            this.btnFetchCalendar.TabIndex = 11;
            this.btnFetchCalendar.Text = "Fetch Calendar";
            this.btnFetchCalendar.UseVisualStyleBackColor = true;
            this.btnFetchCalendar.Click += new System.EventHandler(this.btnFetchCalendar_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(501, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Category:";
            // 
            // comboCategory
            // 
            this.comboCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCategory.FormattingEnabled = true;
            this.comboCategory.Location = new System.Drawing.Point(504, 31);
            this.comboCategory.Name = "comboCategory";
            this.comboCategory.Size = new System.Drawing.Size(215, 21);
            this.comboCategory.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(287, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Locale:";
            // 
            // comboLocale1
            // 
            this.comboLocale1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.comboLocale1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboLocale1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLocale1.FormattingEnabled = true;
            this.comboLocale1.Location = new System.Drawing.Point(290, 29);
            this.comboLocale1.Name = "comboLocale1";
            this.comboLocale1.Size = new System.Drawing.Size(158, 21);
            this.comboLocale1.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(114, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 17);
            this.label3.TabIndex = 6;
            this.label3.Text = "to";
            // 
            // dateCalendarTo
            // 
            this.dateCalendarTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateCalendarTo.Location = new System.Drawing.Point(145, 29);
            this.dateCalendarTo.Name = "dateCalendarTo";
            this.dateCalendarTo.Size = new System.Drawing.Size(95, 20);
            this.dateCalendarTo.TabIndex = 5;
            // 
            // dateCalendarFrom
            // 
            this.dateCalendarFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateCalendarFrom.Location = new System.Drawing.Point(12, 29);
            this.dateCalendarFrom.Name = "dateCalendarFrom";
            this.dateCalendarFrom.Size = new System.Drawing.Size(96, 20);
            this.dateCalendarFrom.TabIndex = 4;
            // 
            // gridCalendar
            // 
            this.gridCalendar.AllowUserToDeleteRows = false;
            this.gridCalendar.AllowUserToOrderColumns = true;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.gridCalendar.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.NullValue = null;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridCalendar.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridCalendar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCalendar.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Date,
            this.Time,
            this.Locale,
            this.Event,
            this.For,
            this.Forecast,
            this.Median,
            this.Last,
            this.AEForecast,
            this.Link,
            this.sourceLink,
            this.internalLink});
            this.gridCalendar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridCalendar.Location = new System.Drawing.Point(12, 78);
            this.gridCalendar.MultiSelect = false;
            this.gridCalendar.Name = "gridCalendar";
            this.gridCalendar.RowHeadersVisible = false;
            this.gridCalendar.RowTemplate.Height = 24;
            this.gridCalendar.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridCalendar.Size = new System.Drawing.Size(849, 591);
            this.gridCalendar.TabIndex = 3;
            this.gridCalendar.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.gridCalendar_SortCompare);
            this.gridCalendar.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridCalendar_CellContentClick);
            // 
            // Date
            // 
            this.Date.HeaderText = "Date";
            this.Date.Name = "Date";
            this.Date.Width = 80;
            // 
            // Time
            // 
            this.Time.HeaderText = "Time (Local)";
            this.Time.Name = "Time";
            this.Time.Width = 70;
            // 
            // Locale
            // 
            this.Locale.HeaderText = "Locale";
            this.Locale.Name = "Locale";
            // 
            // Event
            // 
            this.Event.HeaderText = "Indicator - Event";
            this.Event.Name = "Event";
            this.Event.Width = 310;
            // 
            // For
            // 
            this.For.HeaderText = "For";
            this.For.Name = "For";
            this.For.Width = 50;
            // 
            // Forecast
            // 
            this.Forecast.HeaderText = "Forecast";
            this.Forecast.Name = "Forecast";
            this.Forecast.Width = 65;
            // 
            // Median
            // 
            this.Median.HeaderText = "Median";
            this.Median.Name = "Median";
            this.Median.Width = 52;
            // 
            // Last
            // 
            this.Last.HeaderText = "Last";
            this.Last.Name = "Last";
            this.Last.Width = 52;
            // 
            // AEForecast
            // 
            this.AEForecast.HeaderText = "AEForecast";
            this.AEForecast.Name = "AEForecast";
            this.AEForecast.Visible = false;
            // 
            // Link
            // 
            this.Link.HeaderText = "Link";
            this.Link.Name = "Link";
            this.Link.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Link.Text = "Link";
            this.Link.ToolTipText = "Click for more information";
            this.Link.Width = 50;
            // 
            // sourceLink
            // 
            this.sourceLink.HeaderText = "sourceLink";
            this.sourceLink.Name = "sourceLink";
            this.sourceLink.Visible = false;
            // 
            // internalLink
            // 
            this.internalLink.HeaderText = "internalLink";
            this.internalLink.Name = "internalLink";
            this.internalLink.Visible = false;
            // 
            // tabDailyMessage
            // 
            this.tabDailyMessage.BackColor = System.Drawing.Color.Thistle;
            this.tabDailyMessage.Controls.Add(this.btnFetchMessage);
            this.tabDailyMessage.Controls.Add(this.dateMessage);
            this.tabDailyMessage.Controls.Add(this.label6);
            this.tabDailyMessage.Controls.Add(this.tabControl2);
            this.tabDailyMessage.Location = new System.Drawing.Point(4, 22);
            this.tabDailyMessage.Name = "tabDailyMessage";
            this.tabDailyMessage.Size = new System.Drawing.Size(889, 692);
            this.tabDailyMessage.TabIndex = 5;
            this.tabDailyMessage.Text = "Daily Outlook";
            this.tabDailyMessage.UseVisualStyleBackColor = true;
            // 
            // btnFetchMessage
            // 
            this.btnFetchMessage.Location = new System.Drawing.Point(212, 10);
            this.btnFetchMessage.Name = "btnFetchMessage";
            this.btnFetchMessage.Size = new System.Drawing.Size(99, 20);
            this.btnFetchMessage.TabIndex = 14;
            this.btnFetchMessage.Text = "Fetch Outlook";
            this.btnFetchMessage.UseVisualStyleBackColor = true;
            this.btnFetchMessage.Click += new System.EventHandler(this.btnFetchMessage_Click);
            // 
            // dateMessage
            // 
            this.dateMessage.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateMessage.Location = new System.Drawing.Point(65, 12);
            this.dateMessage.Name = "dateMessage";
            this.dateMessage.Size = new System.Drawing.Size(126, 20);
            this.dateMessage.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Enabled = false;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(26, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(36, 15);
            this.label6.TabIndex = 12;
            this.label6.Text = "Date:";
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabMessageBullets);
            this.tabControl2.Controls.Add(this.tabMessageReport);
            this.tabControl2.Controls.Add(this.tabMessageAlerts);
            this.tabControl2.Controls.Add(this.tabMessageFxOvernight);
            this.tabControl2.Controls.Add(this.tabMessageFixedOvernight);
            this.tabControl2.Controls.Add(this.tabMessageOpeningAction);
            this.tabControl2.Location = new System.Drawing.Point(29, 51);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(828, 610);
            this.tabControl2.TabIndex = 0;
            // 
            // tabMessageBullets
            // 
            this.tabMessageBullets.BackColor = System.Drawing.Color.Wheat;
            this.tabMessageBullets.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabMessageBullets.Controls.Add(this.webMessageBullets);
            this.tabMessageBullets.Location = new System.Drawing.Point(4, 22);
            this.tabMessageBullets.Name = "tabMessageBullets";
            this.tabMessageBullets.Padding = new System.Windows.Forms.Padding(3);
            this.tabMessageBullets.Size = new System.Drawing.Size(820, 584);
            this.tabMessageBullets.TabIndex = 0;
            this.tabMessageBullets.Text = "Bullets";
            this.tabMessageBullets.UseVisualStyleBackColor = true;
            // 
            // webMessageBullets
            // 
            this.webMessageBullets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webMessageBullets.Location = new System.Drawing.Point(3, 3);
            this.webMessageBullets.MinimumSize = new System.Drawing.Size(20, 20);
            this.webMessageBullets.Name = "webMessageBullets";
            this.webMessageBullets.Size = new System.Drawing.Size(810, 574);
            this.webMessageBullets.TabIndex = 0;
            this.webMessageBullets.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webMessageBullets_Navigating);
            this.webMessageBullets.NewWindow += new System.ComponentModel.CancelEventHandler(this.webMessageBullets_NewWindow);
            // 
            // tabMessageReport
            // 
            this.tabMessageReport.BackColor = System.Drawing.Color.Wheat;
            this.tabMessageReport.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabMessageReport.Controls.Add(this.webMessageReport);
            this.tabMessageReport.Location = new System.Drawing.Point(4, 22);
            this.tabMessageReport.Name = "tabMessageReport";
            this.tabMessageReport.Padding = new System.Windows.Forms.Padding(3);
            this.tabMessageReport.Size = new System.Drawing.Size(820, 584);
            this.tabMessageReport.TabIndex = 1;
            this.tabMessageReport.Text = "Report";
            this.tabMessageReport.UseVisualStyleBackColor = true;
            // 
            // webMessageReport
            // 
            this.webMessageReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webMessageReport.Location = new System.Drawing.Point(3, 3);
            this.webMessageReport.MinimumSize = new System.Drawing.Size(20, 20);
            this.webMessageReport.Name = "webMessageReport";
            this.webMessageReport.Size = new System.Drawing.Size(810, 574);
            this.webMessageReport.TabIndex = 0;
            this.webMessageReport.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webMessageReport_Navigating);
            this.webMessageReport.NewWindow += new System.ComponentModel.CancelEventHandler(this.webMessageReport_NewWindow);
            // 
            // tabMessageAlerts
            // 
            this.tabMessageAlerts.BackColor = System.Drawing.Color.Wheat;
            this.tabMessageAlerts.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabMessageAlerts.Controls.Add(this.webMessageAlerts);
            this.tabMessageAlerts.Location = new System.Drawing.Point(4, 22);
            this.tabMessageAlerts.Name = "tabMessageAlerts";
            this.tabMessageAlerts.Size = new System.Drawing.Size(820, 584);
            this.tabMessageAlerts.TabIndex = 2;
            this.tabMessageAlerts.Text = "Alerts";
            this.tabMessageAlerts.UseVisualStyleBackColor = true;
            // 
            // webMessageAlerts
            // 
            this.webMessageAlerts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webMessageAlerts.Location = new System.Drawing.Point(0, 0);
            this.webMessageAlerts.MinimumSize = new System.Drawing.Size(20, 20);
            this.webMessageAlerts.Name = "webMessageAlerts";
            this.webMessageAlerts.Size = new System.Drawing.Size(816, 580);
            this.webMessageAlerts.TabIndex = 0;
            this.webMessageAlerts.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webMessageAlerts_Navigating);
            this.webMessageAlerts.NewWindow += new System.ComponentModel.CancelEventHandler(this.webMessageAlerts_NewWindow);
            // 
            // tabMessageFxOvernight
            // 
            this.tabMessageFxOvernight.Controls.Add(this.webMessageFxOvernight);
            this.tabMessageFxOvernight.Location = new System.Drawing.Point(4, 22);
            this.tabMessageFxOvernight.Name = "tabMessageFxOvernight";
            this.tabMessageFxOvernight.Size = new System.Drawing.Size(820, 584);
            this.tabMessageFxOvernight.TabIndex = 3;
            this.tabMessageFxOvernight.Text = "FxOvernight";
            this.tabMessageFxOvernight.UseVisualStyleBackColor = true;
            // 
            // webMessageFxOvernight
            // 
            this.webMessageFxOvernight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webMessageFxOvernight.Location = new System.Drawing.Point(0, 0);
            this.webMessageFxOvernight.MinimumSize = new System.Drawing.Size(20, 20);
            this.webMessageFxOvernight.Name = "webMessageFxOvernight";
            this.webMessageFxOvernight.Size = new System.Drawing.Size(820, 584);
            this.webMessageFxOvernight.TabIndex = 0;
            this.webMessageFxOvernight.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webMessageFxOvernight_Navigating);
            this.webMessageFxOvernight.NewWindow += new System.ComponentModel.CancelEventHandler(this.webMessageFxOvernight_NewWindow);
            // 
            // tabMessageFixedOvernight
            // 
            this.tabMessageFixedOvernight.Controls.Add(this.webMessageFixedOvernight);
            this.tabMessageFixedOvernight.Location = new System.Drawing.Point(4, 22);
            this.tabMessageFixedOvernight.Name = "tabMessageFixedOvernight";
            this.tabMessageFixedOvernight.Size = new System.Drawing.Size(820, 584);
            this.tabMessageFixedOvernight.TabIndex = 4;
            this.tabMessageFixedOvernight.Text = "FixedOvernight";
            this.tabMessageFixedOvernight.UseVisualStyleBackColor = true;
            // 
            // webMessageFixedOvernight
            // 
            this.webMessageFixedOvernight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webMessageFixedOvernight.Location = new System.Drawing.Point(0, 0);
            this.webMessageFixedOvernight.MinimumSize = new System.Drawing.Size(20, 20);
            this.webMessageFixedOvernight.Name = "webMessageFixedOvernight";
            this.webMessageFixedOvernight.Size = new System.Drawing.Size(820, 584);
            this.webMessageFixedOvernight.TabIndex = 0;
            this.webMessageFixedOvernight.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webMessageFixedOvernight_Navigating);
            this.webMessageFixedOvernight.NewWindow += new System.ComponentModel.CancelEventHandler(this.webMessageFixedOvernight_NewWindow);
            // 
            // tabMessageOpeningAction
            // 
            this.tabMessageOpeningAction.Controls.Add(this.webMessageOpeningAction);
            this.tabMessageOpeningAction.Location = new System.Drawing.Point(4, 22);
            this.tabMessageOpeningAction.Name = "tabMessageOpeningAction";
            this.tabMessageOpeningAction.Size = new System.Drawing.Size(820, 584);
            this.tabMessageOpeningAction.TabIndex = 5;
            this.tabMessageOpeningAction.Text = "OpeningAction";
            this.tabMessageOpeningAction.UseVisualStyleBackColor = true;
            // 
            // webMessageOpeningAction
            // 
            this.webMessageOpeningAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webMessageOpeningAction.Location = new System.Drawing.Point(0, 0);
            this.webMessageOpeningAction.MinimumSize = new System.Drawing.Size(20, 20);
            this.webMessageOpeningAction.Name = "webMessageOpeningAction";
            this.webMessageOpeningAction.Size = new System.Drawing.Size(820, 584);
            this.webMessageOpeningAction.TabIndex = 0;
            this.webMessageOpeningAction.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webMessageOpeningAction_Navigating);
            this.webMessageOpeningAction.NewWindow += new System.ComponentModel.CancelEventHandler(this.webMessageOpeningAction_NewWindow);
            // 
            // tabReports
            // 
            this.tabReports.Controls.Add(this.gridReportList);
            this.tabReports.Controls.Add(this.btnFetchFullReport);
            this.tabReports.Controls.Add(this.label10);
            this.tabReports.Controls.Add(this.dateReportsTo);
            this.tabReports.Controls.Add(this.label8);
            this.tabReports.Controls.Add(this.comboHiddenTypeID);
            this.tabReports.Controls.Add(this.webReports);
            this.tabReports.Controls.Add(this.btnFetchReport);
            this.tabReports.Controls.Add(this.dateReportsfrom);
            this.tabReports.Controls.Add(this.label7);
            this.tabReports.Controls.Add(this.comboReportTypes);
            this.tabReports.Location = new System.Drawing.Point(4, 22);
            this.tabReports.Name = "tabReports";
            this.tabReports.Size = new System.Drawing.Size(889, 692);
            this.tabReports.TabIndex = 6;
            this.tabReports.Text = "Economic Reports";
            this.tabReports.UseVisualStyleBackColor = true;
            // 
            // gridReportList
            // 
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.gridReportList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.gridReportList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridReportList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8});
            this.gridReportList.Location = new System.Drawing.Point(16, 89);
            this.gridReportList.MultiSelect = false;
            this.gridReportList.Name = "gridReportList";
            this.gridReportList.RowHeadersVisible = false;
            this.gridReportList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridReportList.Size = new System.Drawing.Size(369, 570);
            this.gridReportList.TabIndex = 17;
            this.gridReportList.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.gridReportList_SortCompare);
            this.gridReportList.SelectionChanged += new System.EventHandler(this.gridReportList_SelectionChanged);
            // 
            // Column5
            // 
            dataGridViewCellStyle6.Format = "d";
            dataGridViewCellStyle6.NullValue = null;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle6;
            this.Column5.HeaderText = "Date";
            this.Column5.Name = "Column5";
            this.Column5.Width = 80;
            // 
            // Column6
            // 
            dataGridViewCellStyle2.NullValue = null;
            this.Column6.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column6.HeaderText = "Report Name";
            this.Column6.Name = "Column6";
            this.Column6.Width = 235;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "ReportID";
            this.Column7.Name = "Column7";
            this.Column7.Visible = false;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "Abstract";
            this.Column8.Name = "Column8";
            this.Column8.Visible = false;
            // 
            // btnFetchFullReport
            // 
            this.btnFetchFullReport.Location = new System.Drawing.Point(671, 568);
            this.btnFetchFullReport.Name = "btnFetchFullReport";
            this.btnFetchFullReport.Size = new System.Drawing.Size(177, 36);
            this.btnFetchFullReport.TabIndex = 16;
            this.btnFetchFullReport.Text = "Fetch Full Report";
            this.btnFetchFullReport.UseVisualStyleBackColor = true;
            this.btnFetchFullReport.Click += new System.EventHandler(this.btnFetchFullReport_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Enabled = false;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(205, 50);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(24, 15);
            this.label10.TabIndex = 15;
            this.label10.Text = "To:";
            // 
            // dateReportsTo
            // 
            this.dateReportsTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateReportsTo.Location = new System.Drawing.Point(235, 46);
            this.dateReportsTo.Name = "dateReportsTo";
            this.dateReportsTo.Size = new System.Drawing.Size(126, 20);
            this.dateReportsTo.TabIndex = 14;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Enabled = false;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(10, 51);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(39, 15);
            this.label8.TabIndex = 13;
            this.label8.Text = "From:";
            // 
            // comboHiddenTypeID
            // 
            this.comboHiddenTypeID.FormattingEnabled = true;
            this.comboHiddenTypeID.Location = new System.Drawing.Point(399, 17);
            this.comboHiddenTypeID.Name = "comboHiddenTypeID";
            this.comboHiddenTypeID.Size = new System.Drawing.Size(19, 21);
            this.comboHiddenTypeID.TabIndex = 5;
            this.comboHiddenTypeID.Visible = false;
            // 
            // webReports
            // 
            this.webReports.IsWebBrowserContextMenuEnabled = false;
            this.webReports.Location = new System.Drawing.Point(399, 89);
            this.webReports.MinimumSize = new System.Drawing.Size(20, 20);
            this.webReports.Name = "webReports";
            this.webReports.ScriptErrorsSuppressed = true;
            this.webReports.Size = new System.Drawing.Size(449, 473);
            this.webReports.TabIndex = 4;
            this.webReports.TabStop = false;
            this.webReports.WebBrowserShortcutsEnabled = false;
            this.webReports.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webReports_Navigating);
            this.webReports.NewWindow += new System.ComponentModel.CancelEventHandler(this.webReports_NewWindow);
            // 
            // btnFetchReport
            // 
            this.btnFetchReport.Location = new System.Drawing.Point(446, 17);
            this.btnFetchReport.Name = "btnFetchReport";
            this.btnFetchReport.Size = new System.Drawing.Size(110, 49);
            this.btnFetchReport.TabIndex = 3;
            this.btnFetchReport.Text = "Fetch Report List";
            this.btnFetchReport.UseVisualStyleBackColor = true;
            this.btnFetchReport.Click += new System.EventHandler(this.btnFetchReport_Click);
            // 
            // dateReportsfrom
            // 
            this.dateReportsfrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateReportsfrom.Location = new System.Drawing.Point(55, 47);
            this.dateReportsfrom.Name = "dateReportsfrom";
            this.dateReportsfrom.Size = new System.Drawing.Size(126, 20);
            this.dateReportsfrom.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(6, 14);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(98, 17);
            this.label7.TabIndex = 1;
            this.label7.Text = "Report Types:";
            // 
            // comboReportTypes
            // 
            this.comboReportTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboReportTypes.FormattingEnabled = true;
            this.comboReportTypes.Location = new System.Drawing.Point(110, 14);
            this.comboReportTypes.Name = "comboReportTypes";
            this.comboReportTypes.Size = new System.Drawing.Size(275, 21);
            this.comboReportTypes.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 720);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(921, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.toolStripStatusLabel1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.toolStripStatusLabel1.Margin = new System.Windows.Forms.Padding(10, 3, 5, 2);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(51, 17);
            this.toolStripStatusLabel1.Text = "Action...";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.ForeColor = System.Drawing.Color.Yellow;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(200, 16);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(676, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(201, 24);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(883, 4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(22, 23);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // WebView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(921, 742);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl1);
            this.Name = "WebView";
            this.Text = "Orion Research Content";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WebView_FormClosed);
            this.tabControl1.ResumeLayout(false);
            this.tabDailyReports.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabAlertList.ResumeLayout(false);
            this.tabAlertList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alertGrid)).EndInit();
            this.tabCalendar.ResumeLayout(false);
            this.tabCalendar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCalendar)).EndInit();
            this.tabDailyMessage.ResumeLayout(false);
            this.tabDailyMessage.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.tabMessageBullets.ResumeLayout(false);
            this.tabMessageReport.ResumeLayout(false);
            this.tabMessageAlerts.ResumeLayout(false);
            this.tabMessageFxOvernight.ResumeLayout(false);
            this.tabMessageFixedOvernight.ResumeLayout(false);
            this.tabMessageOpeningAction.ResumeLayout(false);
            this.tabReports.ResumeLayout(false);
            this.tabReports.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridReportList)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
    }
}

/*
 * A Windows Forms window for a 16-channel module whose channels can each be set as an output or an
 * input. The constructor subscribes to EventCenter, builds the controls and fills the
 * channel-indexed arrays. Load lists versions, saves and loads the UI texts and reads the channel
 * modes into uioBit. The first Activated event starts a polling loop on the UI thread; each pass
 * mirrors the read states into the input labels or the output checkboxes, depending on uioBit.
 * Combo changes send all 16 modes back to the module, checkbox clicks write one output bit, and
 * the activated flag decides which of these events act.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
	public partial class frmRemote_8KUIO : System.Windows.Forms.Form
	{

		#region Private Fields
		/// <summary>
		/// The connection passed to the constructor; every property and every protocol call goes
		/// through it, so it must be set before Load runs.
		/// </summary>
		private CIO				gIO					= null;
        private bool OfflineFlag = false;
		private bool			frmActivated		= false;
		/// <summary>
		/// Gates SetUIOConfig, OnConfigEvent and OnExceptionMessage. It stays false until the first
		/// Activated, drops briefly to false during each monitor update, and goes false again in
		/// Closing.
		/// </summary>
		private bool			activated			= false;
		/// <summary>
		/// Keeps RunMonitor looping; clearing it from any handler ends the loop at its next check.
		/// </summary>
		private bool			runFlag				= false;

		public string assemName=string.Empty;
		public string assemVer =string.Empty;
		
		/// <summary>
		/// Colors for input-channel labels: the on pair applies when the read state is 1, the off
		/// pair otherwise; all four are set in the constructor.
		/// </summary>
		private Color			offColor;
		private Color			onColor;
		private Color			offForeColor;
		private Color			onForeColor;

		private ListBox			lstEvent;
		private CheckBox		ckLogOption;
		private TabPage			tbEvent;
		private Button			btnSaveEvent;
		private Button			btnClear;
		private StatusBar		statusBar;
		private TabPage			tbAbout;
		private ListBox			lstAbout;
		private TabPage			tbPWM;
        private CheckBox ckDO7;
        private CheckBox ckDO6;
        private CheckBox ckDO5;
        private CheckBox ckDO4;
        private CheckBox ckDO3;
        private CheckBox ckDO2;
        private CheckBox ckDO1;
        private CheckBox ckDO0;
        private ComboBox cboMode7;
        private ComboBox cboMode6;
        private ComboBox cboMode5;
        private ComboBox cboMode4;
        private ComboBox cboMode3;
        private ComboBox cboMode2;
        private ComboBox cboMode1;
        private ComboBox cboMode0;
        private Label lbCh7;
        private Label lbCh6;
        private Label lbCh5;
        private Label lbCh4;
        private Label lbCh3;
        private Label lbCh2;
        private Label lbCh1;
        private Label lbCh0;
        private Button btnExit;
        private TabControl tabPWM;
        private CheckBox ckDO15;
        private CheckBox ckDO14;
        private CheckBox ckDO13;
        private CheckBox ckDO12;
        private CheckBox ckDO11;
        private CheckBox ckDO10;
        private CheckBox ckDO9;
        private CheckBox ckDO8;
        private ComboBox cboMode15;
        private ComboBox cboMode14;
        private ComboBox cboMode13;
        private ComboBox cboMode12;
        private ComboBox cboMode11;
        private ComboBox cboMode10;
        private ComboBox cboMode9;
        private ComboBox cboMode8;
        private Label lbCh15;
        private Label lbCh14;
        private Label lbCh13;
        private Label lbCh12;
        private Label lbCh11;
        private Label lbCh10;
        private Label lbCh9;
        private Label lbCh8;
        private Label lbDI12;
        private Label lbDI9;
        private Label lbDI13;
        private Label lbDI8;
        private Label lbDI15;
        private Label lbDI10;
        private Label lbDI11;
        private Label lbDI14;
        private Label lbDI4;
        private Label lbDI1;
        private Label lbDI5;
        private Label lbDI0;
        private Label lbDI7;
        private Label lbDI2;
        private Label lbDI3;
        private Label lbDI6;

		/// <summary>
		/// Filled by ConfigID. The combo and checkbox Tags hold the same index as their array
		/// position, and the handlers use that index to reach the arrays.
		/// </summary>
		private ComboBox[] uConfig= new ComboBox[16];
		private CheckBox[] uDO= new CheckBox[16];
		private Label[] uDI= new Label[16];

		private byte[] DOBit= new byte [16];
		private byte[] DIBit= new byte [16];
		/// <summary>
		/// Holds each channel's mode, 0 for output and 1 for input. GetUIOConfig fills it,
		/// SetUIOConfig changes one entry and sends all of them, and RunMonitor reads it to choose
		/// between the label and the checkbox.
		/// </summary>
		private byte[] uioBit= new byte [16];
		#endregion

		#region  Designer generated code

		private System.ComponentModel.IContainer components = null;

		public frmRemote_8KUIO(CIO io, bool ifOffline)
		{
			gIO    = io;
            OfflineFlag = ifOffline;

			// The executing assembly's name and version are kept for the About tab, where LoadVer
			// lists them.
			Assembly  assembly = Assembly.GetExecutingAssembly ();
			AssemblyName asmName = assembly.GetName ();
			assemName = asmName.Name;
			assemVer = asmName.Version.ToString();

			onColor      = Color.Lime;
			onForeColor  = Color.DimGray;
			offColor     = Color.FromArgb(0, 64, 0);
			offForeColor = Color.LightGray;

			// EventCenter is referenced through its type, so these static events hold the form.
			// They are removed in Closing.
			EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler (this.OnConfigEvent);
			EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler (this.OnExceptionMessage);

			InitializeComponent();
			// ConfigID must follow InitializeComponent, because the control fields are null until
			// then. The uConfig, uDO and uDI arrays rely on index i being channel i.
			ConfigID();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lstEvent = new System.Windows.Forms.ListBox();
			this.ckLogOption = new System.Windows.Forms.CheckBox();
			this.tbEvent = new System.Windows.Forms.TabPage();
			this.btnSaveEvent = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.tbAbout = new System.Windows.Forms.TabPage();
			this.lstAbout = new System.Windows.Forms.ListBox();
			this.tbPWM = new System.Windows.Forms.TabPage();
			this.lbDI12 = new System.Windows.Forms.Label();
			this.lbDI9 = new System.Windows.Forms.Label();
			this.lbDI13 = new System.Windows.Forms.Label();
			this.lbDI8 = new System.Windows.Forms.Label();
			this.lbDI15 = new System.Windows.Forms.Label();
			this.lbDI10 = new System.Windows.Forms.Label();
			this.lbDI11 = new System.Windows.Forms.Label();
			this.lbDI14 = new System.Windows.Forms.Label();
			this.lbDI4 = new System.Windows.Forms.Label();
			this.lbDI1 = new System.Windows.Forms.Label();
			this.lbDI5 = new System.Windows.Forms.Label();
			this.lbDI0 = new System.Windows.Forms.Label();
			this.lbDI7 = new System.Windows.Forms.Label();
			this.lbDI2 = new System.Windows.Forms.Label();
			this.lbDI3 = new System.Windows.Forms.Label();
			this.lbDI6 = new System.Windows.Forms.Label();
			this.ckDO15 = new System.Windows.Forms.CheckBox();
			this.ckDO14 = new System.Windows.Forms.CheckBox();
			this.ckDO13 = new System.Windows.Forms.CheckBox();
			this.ckDO12 = new System.Windows.Forms.CheckBox();
			this.ckDO11 = new System.Windows.Forms.CheckBox();
			this.ckDO10 = new System.Windows.Forms.CheckBox();
			this.ckDO9 = new System.Windows.Forms.CheckBox();
			this.ckDO8 = new System.Windows.Forms.CheckBox();
			this.cboMode15 = new System.Windows.Forms.ComboBox();
			this.cboMode14 = new System.Windows.Forms.ComboBox();
			this.cboMode13 = new System.Windows.Forms.ComboBox();
			this.cboMode12 = new System.Windows.Forms.ComboBox();
			this.cboMode11 = new System.Windows.Forms.ComboBox();
			this.cboMode10 = new System.Windows.Forms.ComboBox();
			this.cboMode9 = new System.Windows.Forms.ComboBox();
			this.cboMode8 = new System.Windows.Forms.ComboBox();
			this.lbCh15 = new System.Windows.Forms.Label();
			this.lbCh14 = new System.Windows.Forms.Label();
			this.lbCh13 = new System.Windows.Forms.Label();
			this.lbCh12 = new System.Windows.Forms.Label();
			this.lbCh11 = new System.Windows.Forms.Label();
			this.lbCh10 = new System.Windows.Forms.Label();
			this.lbCh9 = new System.Windows.Forms.Label();
			this.lbCh8 = new System.Windows.Forms.Label();
			this.ckDO7 = new System.Windows.Forms.CheckBox();
			this.ckDO6 = new System.Windows.Forms.CheckBox();
			this.ckDO5 = new System.Windows.Forms.CheckBox();
			this.ckDO4 = new System.Windows.Forms.CheckBox();
			this.ckDO3 = new System.Windows.Forms.CheckBox();
			this.ckDO2 = new System.Windows.Forms.CheckBox();
			this.ckDO1 = new System.Windows.Forms.CheckBox();
			this.ckDO0 = new System.Windows.Forms.CheckBox();
			this.cboMode7 = new System.Windows.Forms.ComboBox();
			this.cboMode6 = new System.Windows.Forms.ComboBox();
			this.cboMode5 = new System.Windows.Forms.ComboBox();
			this.cboMode4 = new System.Windows.Forms.ComboBox();
			this.cboMode3 = new System.Windows.Forms.ComboBox();
			this.cboMode2 = new System.Windows.Forms.ComboBox();
			this.cboMode1 = new System.Windows.Forms.ComboBox();
			this.cboMode0 = new System.Windows.Forms.ComboBox();
			this.lbCh7 = new System.Windows.Forms.Label();
			this.lbCh6 = new System.Windows.Forms.Label();
			this.lbCh5 = new System.Windows.Forms.Label();
			this.lbCh4 = new System.Windows.Forms.Label();
			this.lbCh3 = new System.Windows.Forms.Label();
			this.lbCh2 = new System.Windows.Forms.Label();
			this.lbCh1 = new System.Windows.Forms.Label();
			this.lbCh0 = new System.Windows.Forms.Label();
			this.btnExit = new System.Windows.Forms.Button();
			this.tabPWM = new System.Windows.Forms.TabControl();
			this.tbEvent.SuspendLayout();
			this.tbAbout.SuspendLayout();
			this.tbPWM.SuspendLayout();
			this.tabPWM.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstEvent
			// 
			this.lstEvent.Location = new System.Drawing.Point(3, 3);
			this.lstEvent.Name = "lstEvent";
			this.lstEvent.Size = new System.Drawing.Size(514, 178);
			this.lstEvent.TabIndex = 117;
			// 
			// ckLogOption
			// 
			this.ckLogOption.Location = new System.Drawing.Point(315, 189);
			this.ckLogOption.Name = "ckLogOption";
			this.ckLogOption.Size = new System.Drawing.Size(147, 15);
			this.ckLogOption.TabIndex = 118;
			this.ckLogOption.Text = "Log All Commands";
			// 
			// tbEvent
			// 
			this.tbEvent.Controls.Add(this.ckLogOption);
			this.tbEvent.Controls.Add(this.lstEvent);
			this.tbEvent.Controls.Add(this.btnSaveEvent);
			this.tbEvent.Controls.Add(this.btnClear);
			this.tbEvent.Location = new System.Drawing.Point(4, 25);
			this.tbEvent.Name = "tbEvent";
			this.tbEvent.Size = new System.Drawing.Size(593, 246);
			this.tbEvent.Text = "Event";
			// 
			// btnSaveEvent
			// 
			this.btnSaveEvent.Location = new System.Drawing.Point(3, 187);
			this.btnSaveEvent.Name = "btnSaveEvent";
			this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
			this.btnSaveEvent.TabIndex = 116;
			this.btnSaveEvent.Text = "Save to path\\log_report\\";
			this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(198, 186);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(102, 23);
			this.btnClear.TabIndex = 115;
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 316);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(614, 24);
			// 
			// tbAbout
			// 
			this.tbAbout.Controls.Add(this.lstAbout);
			this.tbAbout.Location = new System.Drawing.Point(4, 25);
			this.tbAbout.Name = "tbAbout";
			this.tbAbout.Size = new System.Drawing.Size(593, 246);
			this.tbAbout.Text = "About";
			// 
			// lstAbout
			// 
			this.lstAbout.Location = new System.Drawing.Point(3, 3);
			this.lstAbout.Name = "lstAbout";
			this.lstAbout.Size = new System.Drawing.Size(515, 178);
			this.lstAbout.TabIndex = 2;
			// 
			// tbPWM
			// 
			this.tbPWM.Controls.Add(this.lbDI12);
			this.tbPWM.Controls.Add(this.lbDI9);
			this.tbPWM.Controls.Add(this.lbDI13);
			this.tbPWM.Controls.Add(this.lbDI8);
			this.tbPWM.Controls.Add(this.lbDI15);
			this.tbPWM.Controls.Add(this.lbDI10);
			this.tbPWM.Controls.Add(this.lbDI11);
			this.tbPWM.Controls.Add(this.lbDI14);
			this.tbPWM.Controls.Add(this.lbDI4);
			this.tbPWM.Controls.Add(this.lbDI1);
			this.tbPWM.Controls.Add(this.lbDI5);
			this.tbPWM.Controls.Add(this.lbDI0);
			this.tbPWM.Controls.Add(this.lbDI7);
			this.tbPWM.Controls.Add(this.lbDI2);
			this.tbPWM.Controls.Add(this.lbDI3);
			this.tbPWM.Controls.Add(this.lbDI6);
			this.tbPWM.Controls.Add(this.ckDO15);
			this.tbPWM.Controls.Add(this.ckDO14);
			this.tbPWM.Controls.Add(this.ckDO13);
			this.tbPWM.Controls.Add(this.ckDO12);
			this.tbPWM.Controls.Add(this.ckDO11);
			this.tbPWM.Controls.Add(this.ckDO10);
			this.tbPWM.Controls.Add(this.ckDO9);
			this.tbPWM.Controls.Add(this.ckDO8);
			this.tbPWM.Controls.Add(this.cboMode15);
			this.tbPWM.Controls.Add(this.cboMode14);
			this.tbPWM.Controls.Add(this.cboMode13);
			this.tbPWM.Controls.Add(this.cboMode12);
			this.tbPWM.Controls.Add(this.cboMode11);
			this.tbPWM.Controls.Add(this.cboMode10);
			this.tbPWM.Controls.Add(this.cboMode9);
			this.tbPWM.Controls.Add(this.cboMode8);
			this.tbPWM.Controls.Add(this.lbCh15);
			this.tbPWM.Controls.Add(this.lbCh14);
			this.tbPWM.Controls.Add(this.lbCh13);
			this.tbPWM.Controls.Add(this.lbCh12);
			this.tbPWM.Controls.Add(this.lbCh11);
			this.tbPWM.Controls.Add(this.lbCh10);
			this.tbPWM.Controls.Add(this.lbCh9);
			this.tbPWM.Controls.Add(this.lbCh8);
			this.tbPWM.Controls.Add(this.ckDO7);
			this.tbPWM.Controls.Add(this.ckDO6);
			this.tbPWM.Controls.Add(this.ckDO5);
			this.tbPWM.Controls.Add(this.ckDO4);
			this.tbPWM.Controls.Add(this.ckDO3);
			this.tbPWM.Controls.Add(this.ckDO2);
			this.tbPWM.Controls.Add(this.ckDO1);
			this.tbPWM.Controls.Add(this.ckDO0);
			this.tbPWM.Controls.Add(this.cboMode7);
			this.tbPWM.Controls.Add(this.cboMode6);
			this.tbPWM.Controls.Add(this.cboMode5);
			this.tbPWM.Controls.Add(this.cboMode4);
			this.tbPWM.Controls.Add(this.cboMode3);
			this.tbPWM.Controls.Add(this.cboMode2);
			this.tbPWM.Controls.Add(this.cboMode1);
			this.tbPWM.Controls.Add(this.cboMode0);
			this.tbPWM.Controls.Add(this.lbCh7);
			this.tbPWM.Controls.Add(this.lbCh6);
			this.tbPWM.Controls.Add(this.lbCh5);
			this.tbPWM.Controls.Add(this.lbCh4);
			this.tbPWM.Controls.Add(this.lbCh3);
			this.tbPWM.Controls.Add(this.lbCh2);
			this.tbPWM.Controls.Add(this.lbCh1);
			this.tbPWM.Controls.Add(this.lbCh0);
			this.tbPWM.Location = new System.Drawing.Point(4, 25);
			this.tbPWM.Name = "tbPWM";
			this.tbPWM.Size = new System.Drawing.Size(593, 246);
			this.tbPWM.Text = "PWM";
			// 
			// lbDI12
			// 
			this.lbDI12.Location = new System.Drawing.Point(356, 123);
			this.lbDI12.Name = "lbDI12";
			this.lbDI12.Size = new System.Drawing.Size(30, 15);
			this.lbDI12.Tag = "4";
			this.lbDI12.Text = "OFF";
			// 
			// lbDI9
			// 
			this.lbDI9.Location = new System.Drawing.Point(356, 41);
			this.lbDI9.Name = "lbDI9";
			this.lbDI9.Size = new System.Drawing.Size(30, 15);
			this.lbDI9.Tag = "1";
			this.lbDI9.Text = "OFF";
			// 
			// lbDI13
			// 
			this.lbDI13.Location = new System.Drawing.Point(356, 152);
			this.lbDI13.Name = "lbDI13";
			this.lbDI13.Size = new System.Drawing.Size(30, 15);
			this.lbDI13.Tag = "5";
			this.lbDI13.Text = "OFF";
			// 
			// lbDI8
			// 
			this.lbDI8.Location = new System.Drawing.Point(356, 16);
			this.lbDI8.Name = "lbDI8";
			this.lbDI8.Size = new System.Drawing.Size(30, 15);
			this.lbDI8.Tag = "0";
			this.lbDI8.Text = "OFF";
			// 
			// lbDI15
			// 
			this.lbDI15.Location = new System.Drawing.Point(356, 210);
			this.lbDI15.Name = "lbDI15";
			this.lbDI15.Size = new System.Drawing.Size(30, 15);
			this.lbDI15.Tag = "7";
			this.lbDI15.Text = "OFF";
			// 
			// lbDI10
			// 
			this.lbDI10.Location = new System.Drawing.Point(356, 68);
			this.lbDI10.Name = "lbDI10";
			this.lbDI10.Size = new System.Drawing.Size(30, 15);
			this.lbDI10.Tag = "2";
			this.lbDI10.Text = "OFF";
			// 
			// lbDI11
			// 
			this.lbDI11.Location = new System.Drawing.Point(356, 95);
			this.lbDI11.Name = "lbDI11";
			this.lbDI11.Size = new System.Drawing.Size(30, 15);
			this.lbDI11.Tag = "3";
			this.lbDI11.Text = "OFF";
			// 
			// lbDI14
			// 
			this.lbDI14.Location = new System.Drawing.Point(356, 181);
			this.lbDI14.Name = "lbDI14";
			this.lbDI14.Size = new System.Drawing.Size(30, 15);
			this.lbDI14.Tag = "6";
			this.lbDI14.Text = "OFF";
			// 
			// lbDI4
			// 
			this.lbDI4.Location = new System.Drawing.Point(135, 121);
			this.lbDI4.Name = "lbDI4";
			this.lbDI4.Size = new System.Drawing.Size(30, 15);
			this.lbDI4.Tag = "4";
			this.lbDI4.Text = "OFF";
			// 
			// lbDI1
			// 
			this.lbDI1.Location = new System.Drawing.Point(135, 39);
			this.lbDI1.Name = "lbDI1";
			this.lbDI1.Size = new System.Drawing.Size(30, 15);
			this.lbDI1.Tag = "1";
			this.lbDI1.Text = "OFF";
			// 
			// lbDI5
			// 
			this.lbDI5.Location = new System.Drawing.Point(135, 150);
			this.lbDI5.Name = "lbDI5";
			this.lbDI5.Size = new System.Drawing.Size(30, 15);
			this.lbDI5.Tag = "5";
			this.lbDI5.Text = "OFF";
			// 
			// lbDI0
			// 
			this.lbDI0.Location = new System.Drawing.Point(135, 14);
			this.lbDI0.Name = "lbDI0";
			this.lbDI0.Size = new System.Drawing.Size(30, 15);
			this.lbDI0.Tag = "0";
			this.lbDI0.Text = "OFF";
			// 
			// lbDI7
			// 
			this.lbDI7.Location = new System.Drawing.Point(135, 208);
			this.lbDI7.Name = "lbDI7";
			this.lbDI7.Size = new System.Drawing.Size(30, 15);
			this.lbDI7.Tag = "7";
			this.lbDI7.Text = "OFF";
			// 
			// lbDI2
			// 
			this.lbDI2.Location = new System.Drawing.Point(135, 66);
			this.lbDI2.Name = "lbDI2";
			this.lbDI2.Size = new System.Drawing.Size(30, 15);
			this.lbDI2.Tag = "2";
			this.lbDI2.Text = "OFF";
			// 
			// lbDI3
			// 
			this.lbDI3.Location = new System.Drawing.Point(135, 93);
			this.lbDI3.Name = "lbDI3";
			this.lbDI3.Size = new System.Drawing.Size(30, 15);
			this.lbDI3.Tag = "3";
			this.lbDI3.Text = "OFF";
			// 
			// lbDI6
			// 
			this.lbDI6.Location = new System.Drawing.Point(135, 179);
			this.lbDI6.Name = "lbDI6";
			this.lbDI6.Size = new System.Drawing.Size(30, 15);
			this.lbDI6.Tag = "6";
			this.lbDI6.Text = "OFF";
			// 
			// ckDO15
			// 
			this.ckDO15.Location = new System.Drawing.Point(362, 209);
			this.ckDO15.Name = "ckDO15";
			this.ckDO15.Size = new System.Drawing.Size(24, 22);
			this.ckDO15.TabIndex = 582;
			this.ckDO15.Tag = "15";
			this.ckDO15.Click += new System.EventHandler(this.Write_DOBit);
			// 
			// ckDO14
			// 
			this.ckDO14.Location = new System.Drawing.Point(362, 181);
			this.ckDO14.Name = "ckDO14";
			this.ckDO14.Size = new System.Drawing.Size(24, 22);
			this.ckDO14.TabIndex = 581;
			this.ckDO14.Tag = "14";
			this.ckDO14.Click += new System.EventHandler(this.Write_DOBit);
			// 
			// ckDO13
			// 
			this.ckDO13.Location = new System.Drawing.Point(362, 151);
			this.ckDO13.Name = "ckDO13";
			this.ckDO13.Size = new System.Drawing.Size(24, 22);
			this.ckDO13.TabIndex = 580;
			this.ckDO13.Tag = "13";
			this.ckDO13.Click += new System.EventHandler(this.Write_DOBit);
			// 
			// ckDO12
			// 
			this.ckDO12.Location = new System.Drawing.Point(362, 123);
			this.ckDO12.Name = "ckDO12";
			this.ckDO12.Size = new System.Drawing.Size(24, 22);
			this.ckDO12.TabIndex = 579;
			this.ckDO12.Tag = "12";
			this.ckDO12.Click += new System.EventHandler(this.Write_DOBit);
			// 
			// ckDO11
			// 
			this.ckDO11.Location = new System.Drawing.Point(362, 96);
			this.ckDO11.Name = "ckDO11";
			this.ckDO11.Size = new System.Drawing.Size(24, 22);
			this.ckDO11.TabIndex = 578;
			this.ckDO11.Tag = "11";
			this.ckDO11.Click += new System.EventHandler(this.Write_DOBit);
			// 
			// ckDO10
			// 
			this.ckDO10.Location = new System.Drawing.Point(362, 69);
			this.ckDO10.Name = "ckDO10";
			this.ckDO10.Size = new System.Drawing.Size(24, 22);
			this.ckDO10.TabIndex = 577;
			this.ckDO10.Tag = "10";
			this.ckDO10.Click += new System.EventHandler(this.Write_DOBit);
			// 
			// ckDO9
			// 
			this.ckDO9.Location = new System.Drawing.Point(362, 41);
			this.ckDO9.Name = "ckDO9";
			this.ckDO9.Size = new System.Drawing.Size(24, 22);
			this.ckDO9.TabIndex = 576;
			this.ckDO9.Tag = "9";
			this.ckDO9.Click += new System.EventHandler(this.Write_DOBit);
			// 
			// ckDO8
			// 
			this.ckDO8.Location = new System.Drawing.Point(362, 15);
			this.ckDO8.Name = "ckDO8";
			this.ckDO8.Size = new System.Drawing.Size(24, 22);
			this.ckDO8.TabIndex = 575;
			this.ckDO8.Tag = "8";
			this.ckDO8.Click += new System.EventHandler(this.Write_DOBit);
			// 
			// cboMode15
			// 
			this.cboMode15.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboMode15.Items.Add("DO");
			this.cboMode15.Items.Add("DI");
			this.cboMode15.Location = new System.Drawing.Point(270, 208);
			this.cboMode15.Name = "cboMode15";
			this.cboMode15.Size = new System.Drawing.Size(80, 19);
			this.cboMode15.TabIndex = 574;
			this.cboMode15.Tag = "15";
			this.cboMode15.SelectedIndexChanged += new System.EventHandler(this.SetUIOConfig);
			// 
			// cboMode14
			// 
			this.cboMode14.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboMode14.Items.Add("DO");
			this.cboMode14.Items.Add("DI");
			this.cboMode14.Location = new System.Drawing.Point(270, 180);
			this.cboMode14.Name = "cboMode14";
			this.cboMode14.Size = new System.Drawing.Size(80, 19);
			this.cboMode14.TabIndex = 573;
			this.cboMode14.Tag = "14";
			this.cboMode14.SelectedIndexChanged += new System.EventHandler(this.SetUIOConfig);
			// 
			// cboMode13
			// 
			this.cboMode13.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboMode13.Items.Add("DO");
			this.cboMode13.Items.Add("DI");
			this.cboMode13.Location = new System.Drawing.Point(270, 150);
			this.cboMode13.Name = "cboMode13";
			this.cboMode13.Size = new System.Drawing.Size(80, 19);
			this.cboMode13.TabIndex = 572;
			this.cboMode13.Tag = "13";
			this.cboMode13.SelectedIndexChanged += new System.EventHandler(this.SetUIOConfig);
			// 
			// cboMode12
			// 
			this.cboMode12.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboMode12.Items.Add("DO");
			this.cboMode12.Items.Add("DI");
			this.cboMode12.Location = new System.Drawing.Point(270, 122);
			this.cboMode12.Name = "cboMode12";
			this.cboMode12.Size = new System.Drawing.Size(80, 19);
			this.cboMode12.TabIndex = 571;
			this.cboMode12.Tag = "12";
			this.cboMode12.SelectedIndexChanged += new System.EventHandler(this.SetUIOConfig);
			// 
			// cboMode11
			// 
			this.cboMode11.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboMode11.Items.Add("DO");
			this.cboMode11.Items.Add("DI");
			this.cboMode11.Location = new System.Drawing.Point(270, 95);
			this.cboMode11.Name = "cboMode11";
			this.cboMode11.Size = new System.Drawing.Size(80, 19);
			this.cboMode11.TabIndex = 570;
			this.cboMode11.Tag = "11";
			this.cboMode11.SelectedIndexChanged += new System.EventHandler(this.SetUIOConfig);
			// 
			// cboMode10
			// 
			this.cboMode10.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboMode10.Items.Add("DO");
			this.cboMode10.Items.Add("DI");
			this.cboMode10.Location = new System.Drawing.Point(270, 68);
			this.cboMode10.Name = "cboMode10";
			this.cboMode10.Size = new System.Drawing.Size(80, 19);
			this.cboMode10.TabIndex = 569;
			this.cboMode10.Tag = "10";
			this.cboMode10.SelectedIndexChanged += new System.EventHandler(this.SetUIOConfig);
			// 
			// cboMode9
			// 
			this.cboMode9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboMode9.Items.Add("DO");
			this.cboMode9.Items.Add("DI");
			this.cboMode9.Location = new System.Drawing.Point(270, 40);
			this.cboMode9.Name = "cboMode9";
			this.cboMode9.Size = new System.Drawing.Size(80, 19);
			this.cboMode9.TabIndex = 568;
			this.cboMode9.Tag = "9";
			this.cboMode9.SelectedIndexChanged += new System.EventHandler(this.SetUIOConfig);
			// 
			// cboMode8
			// 
			this.cboMode8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboMode8.Items.Add("DO");
			this.cboMode8.Items.Add("DI");
			this.cboMode8.Location = new System.Drawing.Point(270, 14);
			this.cboMode8.Name = "cboMode8";
			this.cboMode8.Size = new System.Drawing.Size(80, 19);
			this.cboMode8.TabIndex = 567;
			this.cboMode8.Tag = "8";
			this.cboMode8.SelectedIndexChanged += new System.EventHandler(this.SetUIOConfig);
			// 
			// lbCh15
			// 
			this.lbCh15.Location = new System.Drawing.Point(222, 208);
			this.lbCh15.Name = "lbCh15";
			this.lbCh15.Size = new System.Drawing.Size(42, 18);
			this.lbCh15.Text = "CH:15";
			// 
			// lbCh14
			// 
			this.lbCh14.Location = new System.Drawing.Point(222, 180);
			this.lbCh14.Name = "lbCh14";
			this.lbCh14.Size = new System.Drawing.Size(42, 20);
			this.lbCh14.Text = "CH:14";
			// 
			// lbCh13
			// 
			this.lbCh13.Location = new System.Drawing.Point(222, 150);
			this.lbCh13.Name = "lbCh13";
			this.lbCh13.Size = new System.Drawing.Size(42, 20);
			this.lbCh13.Text = "CH:13";
			// 
			// lbCh12
			// 
			this.lbCh12.Location = new System.Drawing.Point(222, 122);
			this.lbCh12.Name = "lbCh12";
			this.lbCh12.Size = new System.Drawing.Size(42, 20);
			this.lbCh12.Text = "CH:12";
			// 
			// lbCh11
			// 
			this.lbCh11.Location = new System.Drawing.Point(222, 95);
			this.lbCh11.Name = "lbCh11";
			this.lbCh11.Size = new System.Drawing.Size(42, 20);
			this.lbCh11.Text = "CH:11";
			// 
			// lbCh10
			// 
			this.lbCh10.Location = new System.Drawing.Point(222, 68);
			this.lbCh10.Name = "lbCh10";
			this.lbCh10.Size = new System.Drawing.Size(42, 20);
			this.lbCh10.Text = "CH:10";
			// 
			// lbCh9
			// 
			this.lbCh9.Location = new System.Drawing.Point(222, 40);
			this.lbCh9.Name = "lbCh9";
			this.lbCh9.Size = new System.Drawing.Size(42, 20);
			this.lbCh9.Text = "CH:09";
			// 
			// lbCh8
			// 
			this.lbCh8.Location = new System.Drawing.Point(222, 14);
			this.lbCh8.Name = "lbCh8";
			this.lbCh8.Size = new System.Drawing.Size(42, 20);
			this.lbCh8.Text = "CH:08";
			// 
			// ckDO7
			// 
			this.ckDO7.Location = new System.Drawing.Point(141, 208);
			this.ckDO7.Name = "ckDO7";
			this.ckDO7.Size = new System.Drawing.Size(24, 22);
			this.ckDO7.TabIndex = 469;
			this.ckDO7.Tag = "7";
			this.ckDO7.Click += new System.EventHandler(this.Write_DOBit);
			// 
			// ckDO6
			// 
			this.ckDO6.Location = new System.Drawing.Point(141, 180);
			this.ckDO6.Name = "ckDO6";
			this.ckDO6.Size = new System.Drawing.Size(24, 22);
			this.ckDO6.TabIndex = 468;
			this.ckDO6.Tag = "6";
			this.ckDO6.Click += new System.EventHandler(this.Write_DOBit);
			// 
			// ckDO5
			// 
			this.ckDO5.Location = new System.Drawing.Point(141, 150);
			this.ckDO5.Name = "ckDO5";
			this.ckDO5.Size = new System.Drawing.Size(24, 22);
			this.ckDO5.TabIndex = 467;
			this.ckDO5.Tag = "5";
			this.ckDO5.Click += new System.EventHandler(this.Write_DOBit);
			// 
			// ckDO4
			// 
			this.ckDO4.Location = new System.Drawing.Point(141, 122);
			this.ckDO4.Name = "ckDO4";
			this.ckDO4.Size = new System.Drawing.Size(24, 22);
			this.ckDO4.TabIndex = 466;
			this.ckDO4.Tag = "4";
			this.ckDO4.Click += new System.EventHandler(this.Write_DOBit);
			// 
			// ckDO3
			// 
			this.ckDO3.Location = new System.Drawing.Point(141, 95);
			this.ckDO3.Name = "ckDO3";
			this.ckDO3.Size = new System.Drawing.Size(24, 22);
			this.ckDO3.TabIndex = 465;
			this.ckDO3.Tag = "3";
			this.ckDO3.Click += new System.EventHandler(this.Write_DOBit);
			// 
			// ckDO2
			// 
			this.ckDO2.Location = new System.Drawing.Point(141, 68);
			this.ckDO2.Name = "ckDO2";
			this.ckDO2.Size = new System.Drawing.Size(24, 22);
			this.ckDO2.TabIndex = 464;
			this.ckDO2.Tag = "2";
			this.ckDO2.Click += new System.EventHandler(this.Write_DOBit);
			// 
			// ckDO1
			// 
			this.ckDO1.Location = new System.Drawing.Point(141, 40);
			this.ckDO1.Name = "ckDO1";
			this.ckDO1.Size = new System.Drawing.Size(24, 22);
			this.ckDO1.TabIndex = 463;
			this.ckDO1.Tag = "1";
			this.ckDO1.Click += new System.EventHandler(this.Write_DOBit);
			// 
			// ckDO0
			// 
			this.ckDO0.Location = new System.Drawing.Point(141, 14);
			this.ckDO0.Name = "ckDO0";
			this.ckDO0.Size = new System.Drawing.Size(24, 22);
			this.ckDO0.TabIndex = 462;
			this.ckDO0.Tag = "0";
			this.ckDO0.Click += new System.EventHandler(this.Write_DOBit);
			// 
			// cboMode7
			// 
			this.cboMode7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboMode7.Items.Add("DO");
			this.cboMode7.Items.Add("DI");
			this.cboMode7.Location = new System.Drawing.Point(49, 207);
			this.cboMode7.Name = "cboMode7";
			this.cboMode7.Size = new System.Drawing.Size(80, 19);
			this.cboMode7.TabIndex = 461;
			this.cboMode7.Tag = "7";
			this.cboMode7.SelectedIndexChanged += new System.EventHandler(this.SetUIOConfig);
			// 
			// cboMode6
			// 
			this.cboMode6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboMode6.Items.Add("DO");
			this.cboMode6.Items.Add("DI");
			this.cboMode6.Location = new System.Drawing.Point(49, 179);
			this.cboMode6.Name = "cboMode6";
			this.cboMode6.Size = new System.Drawing.Size(80, 19);
			this.cboMode6.TabIndex = 460;
			this.cboMode6.Tag = "6";
			this.cboMode6.SelectedIndexChanged += new System.EventHandler(this.SetUIOConfig);
			// 
			// cboMode5
			// 
			this.cboMode5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboMode5.Items.Add("DO");
			this.cboMode5.Items.Add("DI");
			this.cboMode5.Location = new System.Drawing.Point(49, 149);
			this.cboMode5.Name = "cboMode5";
			this.cboMode5.Size = new System.Drawing.Size(80, 19);
			this.cboMode5.TabIndex = 459;
			this.cboMode5.Tag = "5";
			this.cboMode5.SelectedIndexChanged += new System.EventHandler(this.SetUIOConfig);
			// 
			// cboMode4
			// 
			this.cboMode4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboMode4.Items.Add("DO");
			this.cboMode4.Items.Add("DI");
			this.cboMode4.Location = new System.Drawing.Point(49, 121);
			this.cboMode4.Name = "cboMode4";
			this.cboMode4.Size = new System.Drawing.Size(80, 19);
			this.cboMode4.TabIndex = 458;
			this.cboMode4.Tag = "4";
			this.cboMode4.SelectedIndexChanged += new System.EventHandler(this.SetUIOConfig);
			// 
			// cboMode3
			// 
			this.cboMode3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboMode3.Items.Add("DO");
			this.cboMode3.Items.Add("DI");
			this.cboMode3.Location = new System.Drawing.Point(49, 94);
			this.cboMode3.Name = "cboMode3";
			this.cboMode3.Size = new System.Drawing.Size(80, 19);
			this.cboMode3.TabIndex = 457;
			this.cboMode3.Tag = "3";
			this.cboMode3.SelectedIndexChanged += new System.EventHandler(this.SetUIOConfig);
			// 
			// cboMode2
			// 
			this.cboMode2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboMode2.Items.Add("DO");
			this.cboMode2.Items.Add("DI");
			this.cboMode2.Location = new System.Drawing.Point(49, 67);
			this.cboMode2.Name = "cboMode2";
			this.cboMode2.Size = new System.Drawing.Size(80, 19);
			this.cboMode2.TabIndex = 456;
			this.cboMode2.Tag = "2";
			this.cboMode2.SelectedIndexChanged += new System.EventHandler(this.SetUIOConfig);
			// 
			// cboMode1
			// 
			this.cboMode1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboMode1.Items.Add("DO");
			this.cboMode1.Items.Add("DI");
			this.cboMode1.Location = new System.Drawing.Point(49, 39);
			this.cboMode1.Name = "cboMode1";
			this.cboMode1.Size = new System.Drawing.Size(80, 19);
			this.cboMode1.TabIndex = 455;
			this.cboMode1.Tag = "1";
			this.cboMode1.SelectedIndexChanged += new System.EventHandler(this.SetUIOConfig);
			// 
			// cboMode0
			// 
			this.cboMode0.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboMode0.Items.Add("DO");
			this.cboMode0.Items.Add("DI");
			this.cboMode0.Location = new System.Drawing.Point(49, 13);
			this.cboMode0.Name = "cboMode0";
			this.cboMode0.Size = new System.Drawing.Size(80, 19);
			this.cboMode0.TabIndex = 446;
			this.cboMode0.Tag = "0";
			this.cboMode0.SelectedIndexChanged += new System.EventHandler(this.SetUIOConfig);
			// 
			// lbCh7
			// 
			this.lbCh7.Location = new System.Drawing.Point(1, 207);
			this.lbCh7.Name = "lbCh7";
			this.lbCh7.Size = new System.Drawing.Size(42, 18);
			this.lbCh7.Text = "CH:07";
			// 
			// lbCh6
			// 
			this.lbCh6.Location = new System.Drawing.Point(1, 179);
			this.lbCh6.Name = "lbCh6";
			this.lbCh6.Size = new System.Drawing.Size(42, 20);
			this.lbCh6.Text = "CH:06";
			// 
			// lbCh5
			// 
			this.lbCh5.Location = new System.Drawing.Point(1, 149);
			this.lbCh5.Name = "lbCh5";
			this.lbCh5.Size = new System.Drawing.Size(42, 20);
			this.lbCh5.Text = "CH:05";
			// 
			// lbCh4
			// 
			this.lbCh4.Location = new System.Drawing.Point(1, 121);
			this.lbCh4.Name = "lbCh4";
			this.lbCh4.Size = new System.Drawing.Size(42, 20);
			this.lbCh4.Text = "CH:04";
			// 
			// lbCh3
			// 
			this.lbCh3.Location = new System.Drawing.Point(1, 94);
			this.lbCh3.Name = "lbCh3";
			this.lbCh3.Size = new System.Drawing.Size(42, 20);
			this.lbCh3.Text = "CH:03";
			// 
			// lbCh2
			// 
			this.lbCh2.Location = new System.Drawing.Point(1, 67);
			this.lbCh2.Name = "lbCh2";
			this.lbCh2.Size = new System.Drawing.Size(42, 20);
			this.lbCh2.Text = "CH:02";
			// 
			// lbCh1
			// 
			this.lbCh1.Location = new System.Drawing.Point(1, 39);
			this.lbCh1.Name = "lbCh1";
			this.lbCh1.Size = new System.Drawing.Size(42, 20);
			this.lbCh1.Text = "CH:01";
			// 
			// lbCh0
			// 
			this.lbCh0.Location = new System.Drawing.Point(1, 13);
			this.lbCh0.Name = "lbCh0";
			this.lbCh0.Size = new System.Drawing.Size(42, 20);
			this.lbCh0.Text = "CH:00";
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(16, 286);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(74, 24);
			this.btnExit.TabIndex = 488;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// tabPWM
			// 
			this.tabPWM.Controls.Add(this.tbPWM);
			this.tabPWM.Controls.Add(this.tbEvent);
			this.tabPWM.Controls.Add(this.tbAbout);
			this.tabPWM.Location = new System.Drawing.Point(12, 2);
			this.tabPWM.Name = "tabPWM";
			this.tabPWM.SelectedIndex = 0;
			this.tabPWM.Size = new System.Drawing.Size(601, 275);
			this.tabPWM.TabIndex = 487;
			// 
			// frmRemote_8KUIO
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(614, 340);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.tabPWM);
			this.Name = "frmRemote_8KUIO";
			this.Text = "frmRemote_8KUIO";
			this.Load += new System.EventHandler(this.frmRemote_8KUIO_Load);
			this.Activated += new System.EventHandler(this.frmRemote_8KUIO_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmRemote_8KUIO_Closing);
			this.tbEvent.ResumeLayout(false);
			this.tbAbout.ResumeLayout(false);
			this.tbPWM.ResumeLayout(false);
			this.tabPWM.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Load runs before the first Activated, so the modes are known before the monitor starts.
		/// One try covers all four steps, so a throw in LoadVer skips the language and config
		/// steps.
		/// </summary>
		private void frmRemote_8KUIO_Load(object sender, System.EventArgs e)
		{
			try
			{
				LoadVer();
				// The English set is saved from the designer texts as they stand, before
				// LoadUILanguage runs.
				SaveUILanguage();
				LoadUILanguage();
				LoadConfig(gIO);
                
			}
			catch(Exception ex)
			{
				EventCenter.Raise (ex.Message, "Exception at FormLoad");
			}

            // The remote case wins over the offline one. Firmware prints as four hex digits, so
            // 258 shows as "0102".
            if (gIO.isRemote) this.Text = ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "] [Offline Configuration]";
            else if (gIO.isOffline && !gIO.isRemote)
                this.Text = ID + " [Offline Configuration]";
            else this.Text = ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "]";
			// This runs even if the load steps above threw, because their exception is caught.
			this.tabPWM.SelectedIndex =0;
			// Runs after the title and the tab are set, with the module ID as the argument.
			EventCenter.ActivatedEvent(ID);
		}

		/// <summary>
		/// During Load, activated is still false. So the SelectedIndex writes in GetUIOConfig do
		/// not send a config command back through SetUIOConfig.
		/// </summary>
		private void LoadConfig(CIO io)
		{
					GetUIOConfig();	
		}

		#region Property
		/// <summary>
		/// Each property reads gIO.module on every call and caches nothing. ID also keys the saved
		/// language set and the event log.
		/// </summary>
		public string ID
		{
			get
			{
				return gIO.module.ID;
			}
		}
		public short DOCh
		{
			get
			{
				return gIO.module.doCh;
			}
		}
		public short DICh
		{
			get
			{
				return gIO.module.diCh;
			}
		}
		public short AICh
		{
			get
			{
				return gIO.module.aiCh;
			}
		}
		public int Firmware
		{
			get
			{
				// The raw firmware value goes through Utility.ToFirmware before Load formats it as
				// hex.
				return Utility.ToFirmware(gIO.module.Firmware);
			}
		}
		public short CFCh
		{
			get
			{
				return gIO.module.cfCh;
			}
		}
		#endregion

		#region Monitor
		private void GetUIOConfig()
		{	
			short ret = -1;
			CmdDebug cmdDbg = new CmdDebug("GetUIOConfig");
			ushort pdwVal = 0;
			// Receives one mode byte per channel, 16 in all, from the protocol call.
			byte[] outByte = new byte[16];
			ret = DIOProtocol.GetUIOConfig( gIO, ref cmdDbg, ref pdwVal,outByte);
			// On a failed read, the controls and uioBit keep their previous state.
			if (ret == 0) 
			{
				for (int i =0; i<16; i++)
				{
					// uioBit holds 0 for an output channel and 1 for an input channel, matching
					// the combo item order "DO", "DI". Any value other than 0 or 1 makes
					// SelectedIndex throw.
					uioBit[i]=outByte[i];
					uConfig[i].SelectedIndex = outByte[i];
					// A zero entry means output, so the checkbox is shown; any nonzero entry is
					// treated as input, so the label is shown.
					if (outByte[i]==0)
					{
						uDO[i].Visible = true;
						uDI[i].Visible = false;
					}
					else
					{
						uDO[i].Visible = false;
						uDI[i].Visible = true;
					}
					
				}
			}
		}

		private void RunMonitor()
		{
			int step = 0;
			short ret;
            uint data32 = 0;
			// Receives one state per channel from ReadDI. Only the value 1 counts as on; any other
			// value counts as off.
			byte[] bit = new byte[16];
			// This loop keeps the UI responsive only through Application.DoEvents. It ends when
			// runFlag is cleared by Exit, by Closing, by a grade 2 config event or by an exception here.
			while(runFlag)
			{
				try
				{	
					CmdDebug cmdDbg = new CmdDebug("ReadDO");

                    // Each pass reads all 16 channel states in one call, for input and output
                    // channels alike. Nothing waits between passes.
                    ret = DIOProtocol.ReadDI(gIO, ref cmdDbg, ref data32, bit);
                    
					if (ret == 0) 
					{
						// activated is false while the controls are updated, so config and
						// exception events arriving in that window are dropped.
						activated = false;
						for (short i=0; i<16; i++)
						{
							if (bit[i] == 1)	
							{
								if (uioBit[i]==1)
								{
									uDI[i].Text = "ON";
									uDI[i].BackColor = onColor;
									uDI[i].ForeColor = onForeColor;
								}
								else
								{
									// Setting Checked from code raises CheckedChanged, not Click.
									// So mirroring the read state here never triggers Write_DOBit
									// and never writes it back to the module.
									uDO[i].Checked = true;
								}
							}
							else 
							{
								if (uioBit[i]==1)
								{
									uDI[i].Text = "OFF";
									uDI[i].BackColor = offColor;
									uDI[i].ForeColor = offForeColor;
								}
								else
								{
									uDO[i].Checked = false;
								}
							}
							
						}
						activated = true;
					}
					// Queued UI messages such as clicks, combo changes and close requests are
					// handled here. So Write_DOBit, SetUIOConfig and the Exit button run inside
					// this loop, between two reads.
					Application.DoEvents();
				}
				catch (Exception ex) 
				{
					// The error is shown here and the loop ends by clearing runFlag, so the
					// exception does not reach the Activated handler.
					MessageBox.Show(ex.Message, "Exception happened at Step "+ step);
					runFlag = false;
				}
			}
		}
		#endregion

		/// <summary>
		/// Only array position links a label to its channel; the label Tags are not read anywhere.
		/// Swapping two entries would make a combo's Tag, its uioBit entry and the control shown
		/// point at different channels.
		/// </summary>
		private void ConfigID()
		{
			uConfig[0] = this.cboMode0;
			uConfig[1] = this.cboMode1;
			uConfig[2] = this.cboMode2;
			uConfig[3] = this.cboMode3;
			uConfig[4] = this.cboMode4;
			uConfig[5] = this.cboMode5;
			uConfig[6] = this.cboMode6;
			uConfig[7] = this.cboMode7;
			uConfig[8] = this.cboMode8;			
			uConfig[9] = this.cboMode9;
			uConfig[10] = this.cboMode10;
			uConfig[11] = this.cboMode11;
			uConfig[12] = this.cboMode12;
			uConfig[13] = this.cboMode13;
			uConfig[14] = this.cboMode14;
			uConfig[15] = this.cboMode15;

			uDO[0] = this.ckDO0;			
			uDO[1] = this.ckDO1;
			uDO[2] = this.ckDO2;
			uDO[3] = this.ckDO3;
			uDO[4] = this.ckDO4;
			uDO[5] = this.ckDO5;
			uDO[6] = this.ckDO6;
			uDO[7] = this.ckDO7;
			uDO[8] = this.ckDO8;
			uDO[9] = this.ckDO9;
			uDO[10] = this.ckDO10;
			uDO[11] = this.ckDO11;
			uDO[12] = this.ckDO12;
			uDO[13] = this.ckDO13;
			uDO[14] = this.ckDO14;
			uDO[15] = this.ckDO15;

			uDI[0] = this.lbDI0;			
			uDI[1] = this.lbDI1;
			uDI[2] = this.lbDI2;
			uDI[3] = this.lbDI3;
			uDI[4] = this.lbDI4;
			uDI[5] = this.lbDI5;
			uDI[6] = this.lbDI6;
			uDI[7] = this.lbDI7;
			uDI[8] = this.lbDI8;
			uDI[9] = this.lbDI9;
			uDI[10] = this.lbDI10;
			uDI[11] = this.lbDI11;
			uDI[12] = this.lbDI12;
			uDI[13] = this.lbDI13;
			uDI[14] = this.lbDI14;
			uDI[15] = this.lbDI15;
		}	

		#region Form Event
		
		/// <summary>
		/// activated is still false during Load, so exceptions raised through EventCenter while
		/// loading are not shown here.
		/// </summary>
		private void OnExceptionMessage (string exceptionSource, string msg)
		{
			if (activated)	
			{
				MessageBox.Show (exceptionSource, msg);
			}
		}

		/// <summary>
		/// Entries are formatted as title==&gt;message. For example, grade 4 with title "ReadDI"
		/// and message "OK" sets the status bar to "ReadDI==&gt;OK" and adds it to the list only
		/// when Log All Commands is checked.
		/// </summary>
		private void OnConfigEvent (int grade, string title, string message)
		{
			if (activated)	
			{
				// Grade 2 stops the monitor and closes the form. Grades 1, 3, 5 and 6 are always
				// logged, while grades 0 and 4 are logged only when "Log All Commands" is checked.
				switch (grade)
				{
					case 0:
					case 4:
						if (ckLogOption.Checked) lstEvent.Items.Add (title + "==>" + message);
						statusBar.Text = title + "==>" + message;
						break;
					case 1:
						MessageBox.Show (message, title);
						lstEvent.Items.Add (title + "==>" + message);
						break;
					case 2:
						if (ckLogOption.Checked) lstEvent.Items.Add (title + "==>" + message);
						MessageBox.Show (Var.communicationConfigInfo, message);
						runFlag = false;
						// Close raises Closing, which removes both subscriptions; the monitor loop
						// then exits once control returns to it.
						this.Close ();
						break;
					case 3:
						lstEvent.Items.Add (title + "==>" + message);
						MessageBox.Show (Var.communicationConfigError, message);
						break;
					case 5:
						MessageBox.Show (Var.possibleInitConfigInfo, title);
						lstEvent.Items.Add (title + "==>" + message);
						break;
					case 6:
						MessageBox.Show (Var.ZTConfigInfo, title);
						lstEvent.Items.Add (title + "==>" + message);
						break;
					default:
						break;
				}
				Application.DoEvents ();
			}
		}

		/// <summary>
		/// Only direct children and controls one level inside each tab page are visited. Tab pages
		/// are recorded even with empty text, while TextBox, ListBox and ComboBox content is never
		/// recorded.
		/// </summary>
		private void SaveUILanguage()
		{
			string ctlName			= string.Empty;
			string ctlText			= string.Empty;
			ArrayList ctlNameList	= new ArrayList();
			ArrayList ctlTextList	= new ArrayList();

			string none				= string.Empty;

			try
			{
				foreach (Control control in this.Controls)
				{
					// The empty branch means combo boxes are skipped and not recorded.
					if (control is ComboBox) 
					{
					}	
					else if (control is TextBox) 
					{ 
						continue;
					}
					else if (control is TabControl)
					{ 
						TabControl tabv = (TabControl)control;
						for (int i = 0; i < tabv.TabPages.Count; i++)
						{
							ctlName = tabv.TabPages[i].Name;
							ctlText = tabv.TabPages[i].Text;
							ctlNameList.Add (ctlName);
							ctlTextList.Add (ctlText);

							foreach (Control control1 in tabv.TabPages[i].Controls)
							{
								if (control1 is ComboBox) 
								{
								}	
								else if (control1 is TextBox) 
								{ 
									continue;
								}
								else if (control1 is ListBox) 
								{
									continue;
								}
								else
								{
									ctlName = control1.Name.ToString();
									ctlText = control1.Text;
									if (ctlText != "" && ctlText != null)
									{
										ctlNameList.Add (ctlName);
										ctlTextList.Add (ctlText);
									}
								}
							}
						}
					}
					else if (control is ListBox) 
					{ 
						continue;
					}
					else
					{
						ctlName = control.Name.ToString();
						ctlText = control.Text;
						if (ctlText != "" && ctlText != null)
						{
							ctlNameList.Add (ctlName);
							ctlTextList.Add (ctlText);
						}
					}
				}
				// Saved as the "English" set under the module ID. The name list and the text list
				// stay paired by index.
				Document.SaveUILanguage (ID, "English", ctlNameList, ctlTextList, false);
			}
			catch(Exception ex)
			{
				EventCenter.Raise (ex.Message, "Exception at SaveUILanguage");
			}
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			// runFlag is cleared before Close because the monitor loop is still on the stack below
			// this handler, inside DoEvents. It stops once this handler returns.
			runFlag = false;
			this.Close();
		}
		#endregion

		#region MISC
		private void LoadVer()
		{
			// Adds one line per assembly: this form's, then IOModule's, then Utility's, each with
			// its version.
			lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
			lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
			lstAbout.Items.Add(Utility.assemName + ".dll Version :" + Utility.assemVer);
		}

		#endregion

		private void btnSaveEvent_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Each list line goes to Document.TLog separately, in display order. If one write
				// throws, the earlier lines stay written and the status text is not changed.
				for (int i = 0; i < lstEvent.Items.Count; i++)
				{ 
					Document.TLog (ID, lstEvent.Items[i].ToString());
				}
				statusBar.Text = "Save Event Log OK";
			}
			catch (Exception ex)
			{
				EventCenter.Raise (ex.Message, "Exception at SaveEventMessage");
			}
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			// Only the on-screen list is cleared; lines already passed to Document.TLog are not
			// affected.
			this.lstEvent.Items.Clear ();
		}

		private void SetUIOConfig(object sender, System.EventArgs e)
		{
			ushort ChNumber;
			short ret = -1;
			if (activated)
			{
				// The combo Tag is the channel index and must be in 0..15, matching the combo's
				// position in uConfig.
				short Number = Convert.ToInt16(((ComboBox)sender).Tag);

				// For example, choosing "DI" on channel 3 sets uioBit[3] to 1. The next step packs
				// all 16 entries into the single value that is sent.
				this.uioBit[Number] = Convert.ToByte(this.uConfig[Number].SelectedIndex);

				// All 16 channel modes are sent together as one value, so uioBit must already hold
				// the other channels' current modes. After a successful set, the modes are read
				// back so the display follows the module.
				ChNumber = Convert.ToUInt16(Utility.BitToLong (uioBit,16));

				CmdDebug cmdDbg = new CmdDebug ("SetUIOConfig");

                ret = DIOProtocol.SetUIOConfig(gIO, ref cmdDbg, ChNumber);

				// If the call returns nonzero, nothing is read back, so uioBit and the combo keep
				// the chosen mode.
				if (ret == 0) GetUIOConfig ();
			}
		}

		/// <summary>
		/// Guarded by activated so this handler starts the monitor only once. RunMonitor runs on
		/// the UI thread and does not return until runFlag goes false, and later Activated events
		/// arrive through its DoEvents call. If they ran the body again, monitor loops would nest.
		/// </summary>
		private void frmRemote_8KUIO_Activated(object sender, System.EventArgs e)
		{
			if (activated == false)
			{
				frmActivated = true;
				runFlag = true;
				// activated is set before RunMonitor, so combo changes and config events that
				// arrive during the loop are acted on.
				activated = true;
				try 
				{
					// This call does not return until the loop ends, so this handler stays on the
					// stack for as long as the form is monitored.
					RunMonitor();
				}
				catch (Exception ex) 
				{
					runFlag = false;
					EventCenter.Raise (ex.Message, "Run Monitor Error");
				}
			}
		}

		private void frmRemote_8KUIO_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A new delegate with the same target and method compares equal, so this removes the
			// handler added in the constructor.
			EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler (this.OnConfigEvent);
			EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler (this.OnExceptionMessage);
			runFlag = false;
			// With activated false, SetUIOConfig and the two EventCenter handlers ignore anything
			// raised while the form closes.
			activated=false;
		}

		private void Write_DOBit(object sender, System.EventArgs e)
		{
			// The Tag is the channel index 0..15 into uDO. By the time Click fires, Checked
			// already holds the new state. The write result is ignored, and the next monitor pass
			// overwrites the box with the read state.
			short Number = Convert.ToInt16(((CheckBox)sender).Tag);
			CmdDebug cmdDbg = new CmdDebug ("WriteDOBit");	
			
			// For example, ticking channel 5 sends WriteDOBit with channel 5 and value 1, and
			// unticking it sends value 0.
			if(this.uDO[Number].Checked)
			    DIOProtocol.WriteDOBit (gIO, ref cmdDbg, Number, 1);
			else
				DIOProtocol.WriteDOBit( gIO, ref cmdDbg, Number, 0);

		}



	}
}

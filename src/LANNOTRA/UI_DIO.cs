using System;
using System.Drawing;
using System.Collections;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANNOTRA
{
	public partial class UI_DIO : Form
	{
		CIO gIO;
		ConfigCtrl ioConfig;
		DOCtrl dotrl;
		WDTCtrl wdt;
		DICtrl di;
		DILatchCtrl diLatch;
		DICntCtrl diCnt;
		iniComment iniCtrl;
		dipSwCtrl dipSW;

		byte useTT = 0,useFF = 0;

		private System.Windows.Forms.TabPage tbDI;
		private System.Windows.Forms.TabControl tabDIO;
		private System.Windows.Forms.TabPage tbConfiguration;
		private System.Windows.Forms.Button btnSetting;
		private System.Windows.Forms.TabPage tbDO;
		private System.Windows.Forms.TabPage tbWDT;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.TabPage tbDILatch;
		private System.Windows.Forms.TabPage tbDICnt;
		private System.Windows.Forms.TabPage tbEvent;
		private System.Windows.Forms.ListBox lstEvent;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.CheckBox ckLogOption;
		private System.Windows.Forms.Button btnSaveEvent;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.TabPage tbAbout;
		private System.Windows.Forms.ListBox lstAbout;

		bool hasDO = false;
		bool hasDI = false;
		bool hasDILatch = false;
		bool hasWDT = false;
		bool hasCnt = false;

		bool frmActivated = false;
		bool activated = false;
		bool runFlag = false;

		bool OfflineFlag = false;

		bool supportParity = false;
		bool supportDelay = false;
		bool supportModbusEngineer = false;
		bool supportModuleTypeCode = false;

		public string assemName = String.Empty;
		public string assemVer = String.Empty;


        bool hasDipSW = false;
        byte[] dipArray = new byte[16];

        int hardwareAddress = 0;
        bool hardwareConfig = false;
        int hardwareFormat = 0;
        int hardwareTypeCode = 0;

        bool enableSoftwareConfig = false;
        bool preSoftwareFlag = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public UI_DIO(CIO io, bool ifOffline)
		{
			System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
			System.Reflection.AssemblyName asmName = asm.GetName();
			assemName = asmName.Name;
			assemVer = asmName.Version.ToString();

			InitializeComponent();
			EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
			EventCenter.ProtocolChangedEvent += new EventCenter.ProtocolChangedHandler(OnProtocolChanged);

			// Get Hardware Information
			try
			{
				gIO = io;
				OfflineFlag = ifOffline;
				// The firmware thresholds in this branch are small numbers, while the other branch
				// compares against numbers near 45000 for the same models. The two protocol
				// branches therefore cannot share a table.
				if(gIO.useProtocol > 0)
				{
					hasWDT = false;
					// Feature support is decided from the module ID and firmware number. Series
					// markers ("ZB", "ZT", "t") are tested before the four-digit model prefix, so
					// the order of these branches matters. Substring(0,4) throws on an ID shorter
					// than four characters, and the catch below then skips the rest of the setup.
					if(this.ID.IndexOf("ZB") >= 0 || this.ID.IndexOf("ZT") >= 0)
						supportDelay = false;
					else if(this.ID.IndexOf("t") >= 0)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7045" && this.Firmware >= 272)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7050" && this.Firmware >= 336)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7051" && this.Firmware >= 273)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7052" && this.Firmware >= 336)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7065" && this.Firmware >= 544)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7058" && this.Firmware >= 256)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7060" && this.Firmware >= 368)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7067" && this.Firmware >= 368)
						supportDelay = true;
					else
						supportDelay = false;

					if(this.ID.IndexOf("ZB") >= 0 || this.ID.IndexOf("ZT") >= 0)
						supportParity = false;
					else if(this.ID.IndexOf("t") >= 0)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7041" && this.Firmware >= 275)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7045" && this.Firmware >= 272)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7050" && this.Firmware >= 368)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7051" && this.Firmware >= 272)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7052" && this.Firmware >= 368)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7055" && this.Firmware >= 308)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7060" && this.Firmware >= 368)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7065" && this.Firmware >= 544)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7067" && this.Firmware >= 368)
						supportParity = true;
					else
						supportParity = false;

					// With a nonzero protocol, the host watchdog exists only for ZB, ZT or "t"
					// modules that have outputs, or for a 7055 at firmware 309 or later. All other
					// modules are left with hasWDT false.
					if((this.ID.IndexOf("ZB") >= 0 || this.ID.IndexOf("ZT") >= 0 || this.ID.IndexOf("t") >= 0) && gIO.module.doCh > 0)
						hasWDT = true;
					else if(this.ID.IndexOf("7055") >= 0 && this.Firmware >= 309)
						hasWDT = true;
				}
				else
				{
					// The "t" test heads the chain, as in the parity chain, so the tM modules (IDs
					// shorter than four characters) never reach the Substring(0,4) tests.
					if(this.ID.IndexOf("t") >= 0)
						supportDelay = true;
					else if(this.ID.Substring(0,2)=="20" || this.ID.IndexOf("ZT") >= 0)
						supportDelay = false;
					else if(this.ID.Substring(0,4) == "7041" && this.Firmware >= 45568)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7042" && this.Firmware >= 45319)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7043" && this.Firmware >= 45319)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7044" && this.Firmware >= 45568)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7045" && this.Firmware >= 45319)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7050" && this.Firmware >= 45568)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7051" && this.Firmware >= 45568)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7053" && this.Firmware >= 45568)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7055" && this.Firmware >= 45568)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7058" && this.Firmware >= 41219)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7059" && this.Firmware >= 41264)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7060" && this.Firmware >= 45568)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7063" && this.Firmware >= 45568)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7065" && this.Firmware >= 45568)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7061" && this.Firmware >= 45318)
						supportDelay = true;
					else if(this.ID.Substring(0,4) == "7066" && this.Firmware >= 45568)
						supportDelay = true;
					else
						supportDelay = false;

					if(this.ID.IndexOf("t") >= 0)
						supportParity = true;
					else if(this.ID.Substring(0,2)=="20" || this.ID.IndexOf("ZT") >= 0)
						supportParity = false;
					else if(this.ID.Substring(0,4) == "7041" && this.Firmware >= 45321)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7042" && this.Firmware >= 45318)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7043" && this.Firmware >= 45318)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7044" && this.Firmware >= 45321)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7045" && this.Firmware >= 45318)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7050" && this.Firmware >= 45321)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7051" && this.Firmware >= 45321)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7052" && this.Firmware >= 45317)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7053" && this.Firmware >= 45321)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7055" && this.Firmware >= 45321)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7058" && this.Firmware >= 41218)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7059" && this.Firmware >= 41218)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7060" && this.Firmware >= 45321)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7063" && this.Firmware >= 45321)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7065" && this.Firmware >= 45321)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7061" && this.Firmware >= 45318)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7066" && this.Firmware >= 45316)
						supportParity = true;
					else if(this.ID.Substring(0,4) == "7067" && this.Firmware >= 45316)
						supportParity = true;
					else
						supportParity = false;

					// Both a Substring test and exact IDs such as "7050" are used here, so "7050A"
					// misses this branch and falls through to the next one. The order of these
					// branches decides which default DI active level is chosen. The "t" modules come
					// first (their IDs are shorter than four characters), then Z/"20" modules below
					// override whatever was set. A "t" module whose ID also starts with Z ends up with
					// defaultDIActive 0.
					if(this.ID.IndexOf("t") >= 0)
					{
						gIO.module.hasDIActive = true;
						gIO.module.defaultDIActive = 1;
					}
					else if((this.ID.Substring(0,4) == "7041" || this.ID.Substring(0,4) == "7044" || this.ID == "7050" || this.ID == "7053D" || this.ID.Substring(0,4) == "7053" || this.ID == "7060" || this.ID.Substring(0,4) == "7063" || this.ID.Substring(0,4) == "7065") && this.Firmware >= 45319)
					{
						gIO.module.hasDIActive = true;
						gIO.module.defaultDIActive = 0;
					}
					else if((this.ID.IndexOf("7050A") >= 0 || this.ID.Substring(0,4) == "7051" || this.ID.Substring(0,4) == "7055") && this.Firmware >= 45319)
					{
						gIO.module.hasDIActive = true;
						gIO.module.defaultDIActive = 1;
					}
					else if(	this.ID.Substring(0,4) == "7052" || 
						this.ID.Substring(0,4) == "7058" || 
						this.ID.Substring(0,4) == "7059")
					{
						gIO.module.hasDIActive = false;
						gIO.module.defaultDIActive = 1;
					}


					if(this.ID.Substring(0,1)=="Z" || this.ID.Substring(0,2)=="20")
					{
						gIO.module.hasDIActive = true;
						gIO.module.defaultDIActive = 0;
					}

					if((this.ID.IndexOf("ZT") >= 0 || this.ID.Substring(0,2)=="20" || this.ID.IndexOf("t") >= 0) && gIO.module.doCh > 0)
						hasWDT = true;
				}

                // ZT series modules have DIP switch hardware
                if (this.ID.IndexOf("ZT") >= 0)
                {
                    if (this.ID == "ZT-2060")
                    {
                        // 0x0130 is compared against the converted Firmware value, which is the
                        // same value shown in hex in the title bar.
                        if (this.Firmware >= 0x0130)
                            hasDipSW = true;
                        else
                            hasDipSW = false;
                    }
                    else
                    {
                        hasDipSW = true;
                    }
                    if (hasDipSW == true)
                    {
                        // The dip switch control is placed at the right edge of the configuration
                        // page. It must exist before RunMonitor runs, because the loop calls it
                        // whenever hasDipSW is true.
                        dipSW = new dipSwCtrl(io, ifOffline, this.tbConfiguration.Height, 8, Color.Black);
                        this.tbConfiguration.Controls.Add(dipSW);
                        dipSW.Left = this.tbConfiguration.Width - dipSW.Width;
                    }
                }
				ioConfig = new ConfigCtrl(io, ifOffline, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
				this.tbConfiguration.Controls.Add(ioConfig);
				// iniCtrl is created only for remote or slotted modules. LoadVer and
				// btnSetting_Click use it when gIO.isRemote is set, so a slotted module that is
				// not remote never touches the null reference there.
				if(gIO.isRemote == true || gIO.slotLocate >= 0)
				{
                    iniCtrl = new iniComment(gIO);
					this.tabDIO.TabPages[0].Controls.Add(iniCtrl);
					iniCtrl.Location = new Point(this.btnSetting.Left,this.btnSetting.Top-btnSetting.Height-10);
					this.btnSetting.Width = iniCtrl.Width;

					this.btnSetting.Text = "Write Configurations to I/O Module";
				}
				activated = false;
				frmActivated = false;
				if(DOCh==0)
				{
					tabDIO.Controls.Remove(this.tbDO);
					tabDIO.Controls.Remove(this.tbWDT);
				}
				if(DICh==0)
				{
					tabDIO.Controls.Remove(this.tbDI);
					tabDIO.Controls.Remove(this.tbDILatch);
					tabDIO.Controls.Remove(this.tbDICnt);
				}

				useTT = 0;
				useFF = 0;
				// For the non-zero protocol, hasWDT was already decided above. For the zero
				// protocol, any module with outputs gets the watchdog page, even if the check
				// above had left it false. This has to happen before InitDO, which reads hasWDT.
				if(DOCh > 0)
				{
					if(this.gIO.useProtocol<1)
						this.hasWDT = true;
					InitDO(DOCh);
				}

				if(DICh > 0)
					InitDI(DICh);

				int i=0;
				// The Event Log page is removed when debug is off. If no page has that name, i
				// equals the page count and RemoveAt throws, which is caught below.
				if(gIO.ifDebug == 0)
				{
					foreach(System.Windows.Forms.TabPage tp in tabDIO.TabPages)
					{
						if(tp.Name=="tbEvent")
							break;
						else
							i++;
					}
					tabDIO.TabPages.RemoveAt(i);
				}
                // Settings cannot be written while the module configures itself.
                if (gIO.module.ru87K && gIO.module.autoConfig)
                {
                    btnSetting.Enabled = false;
                }
			}
			catch(Exception e1)
			{
				EventCenter.Raise(e1.Message,"Init UI failed ");
			}
		}

		private void OnProtocolChanged(int protocol)
		{		
			if(gIO.isRemote)
			{
			
			}
		}

		private void OnExceptionMessage(string exceptionSource,string msg)
		{
			if(activated)
				System.Windows.Forms.MessageBox.Show(exceptionSource,msg);
		}
		private void InitDI(int diCh)
		{
			try
			{
				hasDI = true;
				di = new DICtrl(gIO,OfflineFlag);
				tbDI.Controls.Add(di);
				di.Left = tbDI.Left;
				di.Width = tbDI.Width;
			
				diLatch = new DILatchCtrl(gIO,OfflineFlag);
				tbDILatch.Controls.Add(diLatch);
				diLatch.Left = tbDILatch.Left;
				diLatch.Width = tbDILatch.Width;

				diCnt = new DICntCtrl(gIO,OfflineFlag,false);
				tbDICnt.Controls.Add(diCnt);
				diCnt.Left = tbDICnt.Left;
				diCnt.Width = tbDICnt.Width;
				
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message,"InitDI failed ");
			}
		}
		private void InitDO(int doCh)
		{
			try
			{
				hasDO = true;
				dotrl = new DOCtrl(gIO,OfflineFlag);
				dotrl.Width = tbDO.Width;
				tbDO.Controls.Add(dotrl);

				if(hasWDT)
				{
					wdt = new WDTCtrl(gIO,OfflineFlag);
					wdt.Width = tbWDT.Width;
					tbWDT.Controls.Add(wdt);
				}
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message,"InitDO failed ");
			}
		}

		/// <summary>
		/// Grades 0 and 4 go only to the status bar, plus the log when "Log All Commands" is
		/// checked. Grade 2 ends polling and closes the form. Events are ignored until the form is
		/// activated, and again after it starts closing.
		/// </summary>
		private void OnConfigEvent(int grade,string title, string message)
		{
			if(activated)
			{
				switch(grade)
				{
					case 0:
					case 4:
						if(ckLogOption.Checked)
						{
							this.lstEvent.Items.Add(title+"==>"+message);
						}
						statusBar.Text = title+"==>"+message;
						break;
					case 1:
						System.Windows.Forms.MessageBox.Show(message,title);
						this.lstEvent.Items.Add(title+"==>"+message);
						break;
					case 2:
						if(ckLogOption.Checked)
							this.lstEvent.Items.Add(title+"==>"+message);
						System.Windows.Forms.MessageBox.Show(LANNOTRA.Var.communicationConfigInfo,message);
						runFlag = false;
						this.Close();
						break;
					case 3:
						this.lstEvent.Items.Add(title+"==>"+message);
						System.Windows.Forms.MessageBox.Show(LANNOTRA.Var.communicationConfigError,message);
						break;
					case 5:
						System.Windows.Forms.MessageBox.Show(LANNOTRA.Var.possibleInitConfigInfo,title);
						this.lstEvent.Items.Add(title+"==>"+message);
						break;
					case 6:
						System.Windows.Forms.MessageBox.Show(LANNOTRA.Var.ZTConfigInfo,title);
						this.lstEvent.Items.Add(title+"==>"+message);
						break;
				}
				// This pumps messages because events can arrive from inside the polling loop,
				// which runs on the UI thread.
				Application.DoEvents();
			}
		}
		/// <summary>
		/// The current English captions of the top-level and tab-page controls are recorded before
		/// LoadUILanguage replaces them. Combo boxes, text boxes and list boxes are skipped, as are
		/// controls with an empty caption.
		/// </summary>
		private void SaveUILanguage()
		{
			string AsmName = string.Empty;
			string Text	= string.Empty;
			System.Collections.ArrayList IDs = new System.Collections.ArrayList();
			System.Collections.ArrayList txts = new System.Collections.ArrayList();
			string language = string.Empty;
			try
			{
				foreach(System.Windows.Forms.Control cntl in this.Controls)
				{
					if(cntl is ComboBox)
					{
					}
					else if(cntl is System.Windows.Forms.TextBox)
					{
					}
					else if(cntl is System.Windows.Forms.TabControl)
					{
						System.Windows.Forms.TabControl tc = (System.Windows.Forms.TabControl)cntl;
						for(int i=0;i<tc.TabPages.Count;i++)
						{
							AsmName	= tc.TabPages[i].Name;
							Text = tc.TabPages[i].Text;
							IDs.Add(AsmName);
							txts.Add(Text);
							foreach(System.Windows.Forms.Control cntl2 in tc.TabPages[i].Controls)
							{
								if(cntl2 is ComboBox)
								{
								}
								else if(cntl2 is System.Windows.Forms.TextBox)
								{
								}
								else if(cntl2 is System.Windows.Forms.ListBox)
								{
								}
								else
								{
									AsmName = cntl2.Name.ToString();
									Text = cntl2.Text;
									if(Text!= "" && Text!=null)
									{
										IDs.Add(AsmName);
										txts.Add(Text);
									}
								}
								
							}
						}
					}
					else if(cntl is System.Windows.Forms.ListBox)
					{
					}
					else
					{
						AsmName = cntl.Name.ToString();
						Text = cntl.Text;
						if(Text!= "" && Text!=null)
						{
							IDs.Add(AsmName);
							txts.Add(Text);
						}
					}
				}
				// The captions are saved under the module ID.
				Document.SaveUILanguage(ID, "English", IDs, txts,false);
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message,"Exception at SaveUILanguage");
			}
		}
		/// <summary>
		/// The mirror of SaveUILanguage: the texts of Utility.Language for this module ID go on
		/// the same controls, found by name. English is what the designer set, so it loads nothing.
		/// </summary>
		private void LoadUILanguage()
		{
			try
			{
				Document.ApplyUILanguage(ID, this.Controls);
			}
			catch (Exception ex)
			{
				EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
			}
		}
		/// <summary>
		/// LoadVer reads the sub-controls created in the constructor. A failure there is caught,
		/// but the title and the activation event still run.
		/// </summary>
		private void frmDIO_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.LoadVer();
				SaveUILanguage();
				this.LoadUILanguage();
			}
			catch(Exception e1)
			{
				EventCenter.Raise(e1.Message,"Exception at FormLoad");
			}
			if(gIO.isRemote)
				this.Text = ID +" Firmware["+string.Format("{0:X4}",Firmware)+"] [Offline Configuration]";
			else if(gIO.isOffline && !gIO.isRemote)
				this.Text = ID +" [Offline Configuration]";
			else
				this.Text = ID +" Firmware["+string.Format("{0:X4}",Firmware)+"]";
			tabDIO.SelectedIndex = 0;
			EventCenter.ActivatedEvent(this.ID);
        }

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			runFlag = false;
			this.Close();
		}

		/// <summary>
		/// Handlers are detached here because EventCenter holds them statically. Clearing runFlag
		/// lets the RunMonitor loop exit on its next pass.
		/// </summary>
		private void frmDIO_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
			EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(OnProtocolChanged);

			runFlag = false;
			activated = false;
        }

		/// <summary>
		/// This polling loop runs on the UI thread, started from Activated, and keeps the form
		/// responsive only through Application.DoEvents. Exceptions inside an iteration are shown
		/// with the step reached, and polling then continues. step values 0, 1, 4 and 5 mark the
		/// dip switch stages only.
		/// </summary>
		void RunMonitor()
		{
			int step = 0;
			bool setting = false;
			byte Addr, format, type;
			Addr = 0; format = 0; type = 0;
			while(runFlag)
			{
				try
				{
                    if (hasDipSW == true)
                    {
                        step = 0;
                        dipSW.UpdateDipSwich(dipArray, ref hardwareAddress, ref hardwareConfig, ref hardwareFormat, ref hardwareTypeCode, ref setting);
                        step = 1;
                        // For ZT modules, the software-config state from the dip switches decides
                        // hardwareConfig. A change in that state is passed on by setting the flag.
                        if (this.gIO.module.ID.Substring(0,2) == "ZT")
                        {
                            step = 4;
                            enableSoftwareConfig = ioConfig.UpdateZTSoftwareConfig(dipArray);
                            if (enableSoftwareConfig != preSoftwareFlag)
                            {
                                setting = true;
                                preSoftwareFlag = enableSoftwareConfig;
                            }
                            hardwareConfig = (enableSoftwareConfig == true) ? false : true;
                        }
                        step = 5;
                    }

                    if (hasDI)
					{
						di.UpdateDI();
						Thread.Sleep(2);
						diLatch.UpdateDILatch();
						Thread.Sleep(2);
						diCnt.UpdateCnt();
						Thread.Sleep(2);
					}
					if(hasDO)
						dotrl.UpdateDO();
					// The short sleeps between reads space out the requests on the bus.
					Thread.Sleep(2);

					if(hasWDT)
						wdt.UpdateWDT();
					Thread.Sleep(2);

					Application.DoEvents();
						
				}
				catch(Exception e)
				{
                    System.Windows.Forms.MessageBox.Show(e.Message, "Exception happened at Step " + step.ToString());
                    runFlag = false;
				}
			}
		}

		/// <summary>
		/// Activated fires again whenever the window regains focus. The activated flag keeps
		/// RunMonitor from starting a second nested loop, and this handler does not return until
		/// runFlag is cleared.
		/// </summary>
		private void frmDIO_Activated(object sender, System.EventArgs e)
		{
			if(!activated)
			{
				frmActivated = true;
				runFlag = true;
				activated = true;
				try
				{
					this.RunMonitor();
				}
				catch(Exception e1)
				{
					runFlag = false;
					EventCenter.Raise(e1.Message,"Run Monitor Error");
				}
			}
		}

		/// <summary>
		/// The form closes if the module configuration write reports a nonzero result. The remote
		/// .ini upload is then still attempted after Close.
		/// </summary>
		private void btnSetting_Click(object sender, System.EventArgs e)
		{
			short flag = 0;
			flag = ioConfig.UpdateModuleConfig(0x00|0x40);
			if(flag!=0)
			{
				runFlag = false;
				this.Close();
			}
			if(gIO.isRemote)
				iniCtrl.ToRemote();
		}

		/// <summary>
		/// This is the module firmware as converted by Utility.ToFirmware. All of the threshold
		/// comparisons above use this value.
		/// </summary>
		public int Firmware { get{return LANNOTRA.Utility.ToFirmware(gIO.module.Firmware);} }
		private void btnSaveEvent_Click(object sender, System.EventArgs e)
		{
			try
			{
				for(int i=0;i<this.lstEvent.Items.Count;i++)
				{
					Document.TLog(ID,this.lstEvent.Items[i].ToString());
				}
				statusBar.Text = "Save Event Log OK";
			}
			catch(Exception e1)
			{
				EventCenter.Raise(e1.Message,"Exception at SaveEventMessage");
			}
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			this.lstEvent.Items.Clear();
		}

		/// <summary>
		/// Versions are listed for every loaded control library. The DO and DI entries assume
		/// InitDO and InitDI succeeded, since their controls are read without null checks.
		/// </summary>
		private void LoadVer()
		{
			lstAbout.Items.Add(assemName+".dll Version :"+assemVer);
			lstAbout.Items.Add(IOModule.assemName+".dll Version :"+IOModule.assemVer);
			lstAbout.Items.Add(LANNOTRA.Utility.assemName+".dll Version :"+LANNOTRA.Utility.assemVer);
			if(gIO.module.doCh > 0)
			{
				lstAbout.Items.Add(dotrl.assemName+".dll Version :"+dotrl.assemVer);
				if(wdt != null)
					lstAbout.Items.Add(wdt.assemName+".dll Version :"+wdt.assemVer);
			}
			if(gIO.module.diCh > 0)
			{
				lstAbout.Items.Add(di.assemName+".dll Version :"+di.assemVer);
				lstAbout.Items.Add(diCnt.assemName+".dll Version :"+diCnt.assemVer);
				lstAbout.Items.Add(diLatch.assemName+".dll Version :"+diLatch.assemVer);
			}
			lstAbout.Items.Add(ioConfig.assemName+".dll Version :"+ioConfig.assemVer);
            if (hasDipSW == true)
                lstAbout.Items.Add(dipSW .assemName + ".dll Version :" + dipSW.assemVer);
			if(this.gIO.isRemote)
				lstAbout.Items.Add(iniCtrl.assemName+".dll Version :"+iniCtrl.assemVer);
		}
		public string ID	{ get{return this.gIO.module.ID;} }
		public short DOCh	{ get{return this.gIO.module.doCh;} }
		public short DICh	{ get{return this.gIO.module.diCh;} }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UI_DIO));
            this.tbDI = new System.Windows.Forms.TabPage();
            this.tabDIO = new System.Windows.Forms.TabControl();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.btnSetting = new System.Windows.Forms.Button();
            this.tbDO = new System.Windows.Forms.TabPage();
            this.tbWDT = new System.Windows.Forms.TabPage();
            this.tbDILatch = new System.Windows.Forms.TabPage();
            this.tbDICnt = new System.Windows.Forms.TabPage();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.tabDIO.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbDI
            // 
            this.tbDI.Location = new System.Drawing.Point(4, 25);
            this.tbDI.Name = "tbDI";
            this.tbDI.Size = new System.Drawing.Size(643, 287);
            this.tbDI.Text = "DI";
            // 
            // tabDIO
            // 
            this.tabDIO.Controls.Add(this.tbConfiguration);
            this.tabDIO.Controls.Add(this.tbDO);
            this.tabDIO.Controls.Add(this.tbWDT);
            this.tabDIO.Controls.Add(this.tbDI);
            this.tabDIO.Controls.Add(this.tbDILatch);
            this.tabDIO.Controls.Add(this.tbDICnt);
            this.tabDIO.Controls.Add(this.tbEvent);
            this.tabDIO.Controls.Add(this.tbAbout);
            this.tabDIO.Location = new System.Drawing.Point(3, 6);
            this.tabDIO.Name = "tabDIO";
            this.tabDIO.SelectedIndex = 0;
            this.tabDIO.Size = new System.Drawing.Size(651, 316);
            this.tabDIO.TabIndex = 48;
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(643, 287);
            this.tbConfiguration.Text = "Configuration";
            // 
            // btnSetting
            // 
            this.btnSetting.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnSetting.Location = new System.Drawing.Point(300, 231);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(228, 27);
            this.btnSetting.TabIndex = 60;
            this.btnSetting.Text = "Set Module Configurations";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // tbDO
            // 
            this.tbDO.Location = new System.Drawing.Point(4, 25);
            this.tbDO.Name = "tbDO";
            this.tbDO.Size = new System.Drawing.Size(643, 287);
            this.tbDO.Text = "DO";
            // 
            // tbWDT
            // 
            this.tbWDT.Location = new System.Drawing.Point(4, 25);
            this.tbWDT.Name = "tbWDT";
            this.tbWDT.Size = new System.Drawing.Size(643, 287);
            this.tbWDT.Text = "Host WDT";
            // 
            // tbDILatch
            // 
            this.tbDILatch.Location = new System.Drawing.Point(4, 25);
            this.tbDILatch.Name = "tbDILatch";
            this.tbDILatch.Size = new System.Drawing.Size(643, 287);
            this.tbDILatch.Text = "DI Latch";
            // 
            // tbDICnt
            // 
            this.tbDICnt.Location = new System.Drawing.Point(4, 25);
            this.tbDICnt.Name = "tbDICnt";
            this.tbDICnt.Size = new System.Drawing.Size(643, 287);
            this.tbDICnt.Text = "DI Counter";
            // 
            // tbEvent
            // 
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new System.Drawing.Point(4, 25);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(643, 287);
            this.tbEvent.Text = "Event Log";
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(234, 251);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 15);
            this.ckLogOption.TabIndex = 112;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // lstEvent
            // 
            this.lstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(580, 242);
            this.lstEvent.TabIndex = 109;
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(3, 251);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
            this.btnSaveEvent.TabIndex = 111;
            this.btnSaveEvent.Text = "Save to path\\log_report\\";
            this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(413, 251);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 23);
            this.btnClear.TabIndex = 107;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(643, 287);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(15, 11);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(615, 242);
            this.lstAbout.TabIndex = 0;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(7, 328);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(74, 24);
            this.btnExit.TabIndex = 47;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 358);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(657, 24);
            // 
            // UI_DIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(657, 382);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.tabDIO);
            this.Controls.Add(this.btnExit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UI_DIO";
            this.Text = "frmDIO";
            this.Load += new System.EventHandler(this.frmDIO_Load);
            this.Activated += new System.EventHandler(this.frmDIO_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDIO_Closing);
            this.tabDIO.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
				
	}
}

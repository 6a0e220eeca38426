using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANNOTRA
{
	public partial class frmRemote8KAI:System.Windows.Forms.Form
	{
		private bool OfflineFlag = false;
		private bool frmActivated = false;
		private bool activated = false;
		private	bool runFlag = false;
		private CIO gIO;

		private AICtrl ai;
		private alarm8KCtrl alarm;
		public string assemName = string.Empty;
		public string assemVer = string.Empty;
		private mCJCCtrl moduleCJC;
		private TemperOffsetCtrl temper;
		private ChCJCCtrl chCJC;
		private AOCtrl ao;

		private short useDataFormat = 0;
		private bool multiTypeCode = false;
		private bool supportModuleTypeCode = false;
		private byte[] useChannelTypeCode = new byte[256];
		private byte[] supportChannelTypeCode = new byte[256];

		private byte[] channelEnableBit;
		private short[] hArray;
		private float[] fArray;
		private System.Windows.Forms.TextBox txtDSub;
		private System.Windows.Forms.TabControl tabAI;
		private System.Windows.Forms.TabPage tbConfiguration;

		private bool hasFilter = true;
		private System.Windows.Forms.Label lbDSub;
		private System.Windows.Forms.Button btnSetting;
		private System.Windows.Forms.CheckBox ckSoftWDT;
		private System.Windows.Forms.Label lbDataFormat;
		private System.Windows.Forms.ComboBox cboDataFormat;
		private System.Windows.Forms.Label lbFastMode;
		private System.Windows.Forms.ComboBox cboFastMode;
		private System.Windows.Forms.Label lbFilter;
		private System.Windows.Forms.ComboBox cboInputFilter;
		private System.Windows.Forms.Label lbTypeCode;
		private System.Windows.Forms.ComboBox cboTypeCode;
		private System.Windows.Forms.TabPage tbAI;
		private System.Windows.Forms.TabPage tabAlarm;
		private System.Windows.Forms.TabPage tbEvent;
		private System.Windows.Forms.CheckBox ckLogOption;
		private System.Windows.Forms.ListBox lstEvent;
		private System.Windows.Forms.Button btnSaveEvent;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.TabPage tbAbout;
		private System.Windows.Forms.ListBox lstAbout;
		private System.Windows.Forms.Label lbSingleEnd;
		private System.Windows.Forms.StatusBar statusBar;

		private System.Windows.Forms.CheckBox ckSingleEnded;
		private bool isSingleEnded = false;
		private System.Windows.Forms.Button btnExit;

		private System.ComponentModel.IContainer components = null;

		public frmRemote8KAI(CIO io,bool ifOffline)
		{
			gIO = io;
			OfflineFlag = ifOffline;
			System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			System.Reflection.AssemblyName tempAssemName   = executingAssembly.GetName();
			assemName = tempAssemName.Name;
			assemVer = tempAssemName.Version.ToString();
			EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);

			InitializeComponent();

			ConfigID();
		}
		private void ConfigID() 
		{
			byte k;
			byte j;
			if(this.gIO.module.moduleType == 2)	// 87k module
			{
				// Tab order at this point is Configuration, AI, DO/Alarm, Event Log, About.
				// Removing index 3 (Event Log) before index 0 keeps the indexes valid; after both
				// removals the AI tab is index 0 and DO/Alarm is index 1, which is why the
				// controls below use indexes 0 and 1.
				this.tabAI.TabPages.RemoveAt(3);
				tabAI.TabPages.RemoveAt(0);
				supportModuleTypeCode = false;
				// Supported codes here are 5 through 9, stored at indexes 0 to 4
				// (supportChannelTypeCode[j-5]).
				supportChannelTypeCode = new byte[5];
				for(j=5;j<=9;j++)
				{
					supportChannelTypeCode[j-5] = j;
				}
				ai = new AICtrl(gIO,OfflineFlag,true,supportChannelTypeCode,useChannelTypeCode);
				tabAI.TabPages[0].Controls.Add(ai);
				alarm = new alarm8KCtrl(gIO);
				tabAI.TabPages[1].Controls.Add(alarm);
			}
			else
			{
				// The same flag enables fast mode for any ID that contains F, R, A5 or 8017; the
				// branches below still decide the list contents per model.
				if((ID.IndexOf("F")>= 0)||(ID.IndexOf("R")>= 0)||(ID.IndexOf("A5")>= 0)||(ID.IndexOf("8017")>= 0))	// 8017H module
				{
					cboFastMode.Enabled = true;
				}
				else
				{
					this.cboFastMode.Visible = false;
					this.lbFastMode.Visible = false;
					cboFastMode.Enabled = false;
				}

				// Any ID that contains "15" takes this branch, so it is tested before the exact-ID
				// branches below.
				if(this.ID.IndexOf("15") >= 0)
				{
					supportModuleTypeCode = false;
					multiTypeCode = true;
					// One type code per channel, sized from the current AI channel count.
					useChannelTypeCode = new byte[AICh];
					this.cboInputFilter.Items.Add("60Hz");
					cboInputFilter.Items.Add("50Hz");
					// Firmware is compared as the integer that Utility.ToFirmware returns.
					// Thresholds rise from 41216 to 41481 to 45577, and each step adds more codes
					// at the end of the list. Firmware 0 counts as the 41481 tier.
					if(Firmware >= 45577)
					{
						// 16 codes (32..47) go at indexes 0..15, and 128..133 go at indexes
						// 16..21, giving 22 entries in all.
						supportChannelTypeCode = new byte[22];
						for(k=32;k<=47;k++)
						{
							supportChannelTypeCode[k-32] = k;								
						}
						supportChannelTypeCode[16] = 128;
						supportChannelTypeCode[17] = 129;
						supportChannelTypeCode[18] = 130;
						supportChannelTypeCode[19] = 131;
						supportChannelTypeCode[20] = 132;
						supportChannelTypeCode[21] = 133;
					}
					else
					{
						if(((Firmware >= 41481)&&(Firmware < 45577))||(Firmware == 0)) 
						{
							supportChannelTypeCode = new byte[20];
							for(k=32;k<=47;k++)
							{
								supportChannelTypeCode[k-32] = k;								
							}
							supportChannelTypeCode[16] = 128;
							supportChannelTypeCode[17] = 129;
							supportChannelTypeCode[18] = 130;
							supportChannelTypeCode[19] = 131;
						}
						else if((Firmware >= 41216)&&(Firmware < 41481))
						{
							supportChannelTypeCode = new byte[18];
							for(k=32;k<=47;k++)
							{
								supportChannelTypeCode[k-32] = k;								
							}
							supportChannelTypeCode[16] = 128;
							supportChannelTypeCode[17] = 129;
							
						}
						else
						{
							if(Firmware < 41216)					
							{
								// Below 41216 only 32..45 are listed, 14 entries, so 46 and 47 are
								// left out.
								supportChannelTypeCode = new byte[14];
								for(k=32;k<=45;k++)
								{
									supportChannelTypeCode[k-32] = k;								
								}
							}
						}
					}
					
					this.cboTypeCode.Visible = false;
					this.lbTypeCode.Visible = false;
					// Format index 2 is skipped, so the combo holds formats 0, 1 and 3. LoadConfig
					// and btnSetting_Click map combo index 2 to FF value 3 because of this gap.
					for(j=0;j<4;j++) 
					{
						if(j != 2) this.cboDataFormat.Items.Add(Var.formatString[j]);
					}
					ai = new AICtrl(gIO,OfflineFlag,true,supportChannelTypeCode,useChannelTypeCode);
					tabAI.TabPages[1].Controls.Add(ai);
					ai.Top = 10;
					temper = new TemperOffsetCtrl(gIO,OfflineFlag);
					tabAI.TabPages[1].Controls.Add(temper);
					// This places the offset control to the right of the AI grid, overlapping it
					// by 10 pixels.
					temper.Location = new Point(ai.Left+ai.Width-10,0);
					alarm = new alarm8KCtrl(gIO);
					tabAI.TabPages[2].Controls.Add(alarm);
				}
				else if(this.ID == "8013")
				{
					supportModuleTypeCode = true;
					this.cboInputFilter.Items.Add("60Hz");
					cboInputFilter.Items.Add("50Hz");
					for(j=0;j<4;j++) 
					{
						if(j != 2) this.cboDataFormat.Items.Add(Var.formatString[j]);
					}
					// Single-type-code module: index 0 holds the one module-wide code.
					useChannelTypeCode = new byte[1];
					// Codes 0x20..0x2a (32..42) appear in the combo, which matches
					// supportChannelTypeCode[0..10] below.
					for(j=(byte)0x20;j<=0x2a;j++) 
					{
						this.cboTypeCode.Items.Add("["+Utility.Hex((int)j,2)+"] "+Var.gsRangeCode[j]);
					}
					if(Firmware >= 45317)
					{
						supportChannelTypeCode = new byte[16];
						for(k=32;k<=42;k++)
						{
							supportChannelTypeCode[k-32] = k;								
						}
						// Index 11 onward holds codes that are not contiguous with 32..42. The
						// combo entries added below must stay in the same order and set.
						supportChannelTypeCode[11] = 0x2e;
						supportChannelTypeCode[12] = 0x2f;
						supportChannelTypeCode[13] = 0x80;
						supportChannelTypeCode[14] = 0x81;
						supportChannelTypeCode[15] = 0x82;

						this.cboTypeCode.Items.Add("["+Utility.Hex((int)46,2)+"] "+Var.gsRangeCode[46]);
						this.cboTypeCode.Items.Add("["+Utility.Hex((int)47,2)+"] "+Var.gsRangeCode[47]);
						this.cboTypeCode.Items.Add("["+Utility.Hex((int)128,2)+"] "+Var.gsRangeCode[128]);
						this.cboTypeCode.Items.Add("["+Utility.Hex((int)129,2)+"] "+Var.gsRangeCode[129]);
						this.cboTypeCode.Items.Add("["+Utility.Hex((int)130,2)+"] "+Var.gsRangeCode[130]);
					}
					else if((Firmware >= 45315)&&(Firmware < 45317))
					{
						supportChannelTypeCode = new byte[15];
						for(k=32;k<=42;k++)
						{
							supportChannelTypeCode[k-32] = k;								
						}
						supportChannelTypeCode[11] = 0x2e;
						supportChannelTypeCode[12] = 0x2f;
						supportChannelTypeCode[13] = 0x80;
						supportChannelTypeCode[14] = 0x81;

						this.cboTypeCode.Items.Add("["+Utility.Hex((int)46,2)+"] "+Var.gsRangeCode[46]);
						this.cboTypeCode.Items.Add("["+Utility.Hex((int)47,2)+"] "+Var.gsRangeCode[47]);
						this.cboTypeCode.Items.Add("["+Utility.Hex((int)128,2)+"] "+Var.gsRangeCode[128]);
						this.cboTypeCode.Items.Add("["+Utility.Hex((int)129,2)+"] "+Var.gsRangeCode[129]);					
					}
					else
					{
						supportChannelTypeCode = new byte[11];
						for(k=32;k<=42;k++)
						{
							supportChannelTypeCode[k-32] = k;								
						}
					}

					ai = new AICtrl(gIO,OfflineFlag,false,supportChannelTypeCode,useChannelTypeCode);
					tabAI.TabPages[1].Controls.Add(ai);
					alarm = new alarm8KCtrl(gIO);
					tabAI.TabPages[2].Controls.Add(alarm);
				}
				else if((gIO.module.ID == "8017") || (gIO.module.ID == "8017R") || (gIO.module.ID == "8017RC") || (gIO.module.ID == "8017Z"))
				{
					for(j=0;j<2;j++) 
					{
						this.cboDataFormat.Items.Add(Var.formatString[j]);
					}
					this.cboInputFilter.Items.Add("60Hz");
					cboInputFilter.Items.Add("50Hz");
					cboFastMode.Items.Add("Normal Mode");
					cboFastMode.Items.Add("Fast Mode");

					// The 8017Z single/differential UI is built only in this branch. Other 8017
					// IDs use a single module-wide type code.
					if(this.ID == "8017Z")
					{
						supportModuleTypeCode = false;
						multiTypeCode = true;
						// Codes 7..13 go at indexes 0..6, and 0x1A (26) at index 7.
						supportChannelTypeCode = new byte[8];
						for(j=7;j<=13;j++)
						{
							supportChannelTypeCode[j-7] = j;
						}
						supportChannelTypeCode[7] = 0x1A;

						ckSingleEnded.Visible = true;
						lbSingleEnd.Visible = true;
						// This test never succeeds inside the 8017Z branch, so the checkbox is
						// editable only in offline mode.
						if(this.ID == "7017Z")	
							ckSingleEnded.Enabled = true;	//因為不同卡型可能支援不同模式，7B06的7017Z不支援，所以此處不能在offline設定氣
						else
						{
							if(OfflineFlag) ckSingleEnded.Enabled = true;
							else ckSingleEnded.Enabled = false;
						}
						// GetSingleMode must run before the AI control is built, because it sets
						// module.aiCh, which AICtrl and later arrays depend on.
						GetSingleMode();
						ai = new AICtrl(gIO,OfflineFlag,true,supportChannelTypeCode,useChannelTypeCode);
						tabAI.TabPages[1].Controls.Add(ai);
						// This is resized after AICtrl is constructed, so AICtrl received the
						// earlier 256-byte array.
						useChannelTypeCode = new byte[AICh];
						UpdateSingleEndedUI();
					}
					else
					{
						supportModuleTypeCode = true;
						// The order of the ID tests matters: "C", then "ML"/"E5", then "A5", then
						// everything else. An ID that matches an earlier test never reaches a
						// later one.
						if(ID.IndexOf("C") >= 0)
						{
							// Firmware 0 is treated here like the newest firmware.
							if(Firmware >= 45570 || Firmware == 0)
							{
								supportChannelTypeCode = new byte[3];
								supportChannelTypeCode[0] = 7;
								supportChannelTypeCode[1] = 13;
								supportChannelTypeCode[2] = 26;

								this.cboTypeCode.Items.Add("["+Utility.Hex((int)7,2)+"] "+Var.gsRangeCode[7]);
								this.cboTypeCode.Items.Add("["+Utility.Hex((int)13,2)+"] "+Var.gsRangeCode[13]);
								this.cboTypeCode.Items.Add("["+Utility.Hex((int)26,2)+"] "+Var.gsRangeCode[26]);
							}
							else
							{
								supportChannelTypeCode = new byte[1];
								supportChannelTypeCode[0] = 13;
								this.cboTypeCode.Items.Add("["+Utility.Hex((int)13,2)+"] "+Var.gsRangeCode[13]);
							}
						}
						else if((ID.IndexOf("ML") >= 0) || (ID.IndexOf("E5") >= 0))
						{
							if((Firmware >= 45320) || (Firmware == 0))
							{
								supportChannelTypeCode = new byte[2];
								supportChannelTypeCode[0] = 0x8;
								supportChannelTypeCode[1] = 0x1B;
								this.cboTypeCode.Items.Add("["+Utility.Hex((int)8,2)+"] "+Var.gsRangeCode[8]);
								this.cboTypeCode.Items.Add("["+Utility.Hex((int)27,2)+"] "+Var.gsRangeCode[27]);
							}
							else
							{
								supportChannelTypeCode = new byte[2];
								supportChannelTypeCode[0] = 27;
								supportChannelTypeCode[1] = 28;
								for(j=27;j<=28;j++) 
								{
									this.cboTypeCode.Items.Add("["+Utility.Hex((int)j,2)+"] "+Var.gsRangeCode[j]);
								}
							}
						}
						else if(ID.IndexOf("A5") >= 0)
						{
							supportChannelTypeCode = new byte[2];
							supportChannelTypeCode[0] = 0x1B;
							supportChannelTypeCode[1] = 0x1C;
							for(j=27;j<=28;j++) 
							{
								this.cboTypeCode.Items.Add("["+Utility.Hex((int)j,2)+"] "+Var.gsRangeCode[j]);
							}
						}
						else
						{
							// Unlike the other branches, firmware 0 falls to the older list here
							// (codes 8..13 only).
							if(Firmware >= 45570 )
							{
								supportChannelTypeCode = new byte[8];
								for(k=7;k<=13;k++)
								{
									supportChannelTypeCode[k-7] = k;
								}
								supportChannelTypeCode[7] = 0x1A;
								for(j=7;j<=13;j++) 
								{
									this.cboTypeCode.Items.Add("["+Utility.Hex((int)j,2)+"] "+Var.gsRangeCode[j]);
								}
								// 0x1A is 26, the same code stored at supportChannelTypeCode[7].
								this.cboTypeCode.Items.Add("["+Utility.Hex((int)0x1A,2)+"] "+Var.gsRangeCode[26]);					
					
							}
							else
							{
								supportChannelTypeCode = new byte[6];
								for(k=8;k<=13;k++)
								{
									supportChannelTypeCode[k-8] = k;
								}
								for(j=8;j<=13;j++) 
								{
									this.cboTypeCode.Items.Add("["+Utility.Hex((int)j,2)+"] "+Var.gsRangeCode[j]);
								}
							}
						}

						ai = new AICtrl(gIO,OfflineFlag,false,supportChannelTypeCode,useChannelTypeCode);
						tabAI.TabPages[1].Controls.Add(ai);
					}

					alarm = new alarm8KCtrl(gIO);
					tabAI.TabPages[2].Controls.Add(alarm);
				}
				else if((gIO.module.ID == "8018") || (gIO.module.ID == "8018R") || (gIO.module.ID == "8018P") || (gIO.module.ID == "8018Z") || (gIO.module.ID == "8019R") || (gIO.module.ID == "8019") || (gIO.module.ID == "8019Z"))
				{
					this.cboFastMode.Visible = false;
					lbFastMode.Visible = false;
					for(j=0;j<2;j++) 
					{
						this.cboDataFormat.Items.Add(Var.formatString[j]);
					}
					this.cboInputFilter.Items.Add("60Hz");
					cboInputFilter.Items.Add("50Hz");
					this.cboInputFilter.Visible = true;

					// "18Z", any "19" ID and 8018P use per-channel type codes. Other 8018 IDs use
					// one module-wide code.
					if((this.ID.IndexOf("18Z") >= 0) || (this.ID.IndexOf("19") >= 0) || (this.ID == "8018P"))
					{
						supportModuleTypeCode = false;
						multiTypeCode = true;
						if(this.ID.IndexOf("18") >= 0) // 18Z module
						{
							if(Firmware >= 45829 || Firmware == 0)
							{
								// Codes 0..7 go at indexes 0..7, and 14..26 at indexes 8..20
								// (j-6), for 21 entries.
								supportChannelTypeCode = new byte[21];
								for(j=0;j<=7;j++)
								{
									supportChannelTypeCode[j] = j;
								}
								for(j=14;j<=26;j++)
								{
									supportChannelTypeCode[j-6] = j;
								}
							}
							else
							{
								// Codes 0..6 go at indexes 0..6, and 14..25 at indexes 7..18
								// (j-7), for 19 entries.
								supportChannelTypeCode = new byte[19];
								for(j=0;j<=6;j++)
								{
									supportChannelTypeCode[j] = j;
								}
								for(j=14;j<=25;j++)
								{
									supportChannelTypeCode[j-7] = j;
								}
							}

							ai = new AICtrl(gIO,OfflineFlag,multiTypeCode,supportChannelTypeCode,useChannelTypeCode);
							tabAI.TabPages[1].Controls.Add(ai);
							ai.Top = 10;
							chCJC = new ChCJCCtrl(gIO,OfflineFlag);
							tabAI.TabPages[1].Controls.Add(chCJC);
							chCJC.Location = new Point(ai.Left+ai.Width-10,0);
							moduleCJC = new mCJCCtrl(gIO,OfflineFlag);
							tabAI.TabPages[1].Controls.Add(moduleCJC);
							moduleCJC.Location = new Point(ai.Left,ai.Top+ai.Height);
						}
						else
						{
							if(Firmware >= 45575 || Firmware == 0)
							{
								supportChannelTypeCode = new byte[27];
								for(j=0;j<=26;j++)
								{
									supportChannelTypeCode[j] = j;
								}
							}
							else
							{
								// Code 7 is left out: 0..6 go at indexes 0..6, then 8..25 shift
								// down by one to indexes 7..24.
								supportChannelTypeCode = new byte[25];
								for(j=0;j<=6;j++)
								{
									supportChannelTypeCode[j] = j;
								}
								for(j=8;j<=25;j++)
								{
									supportChannelTypeCode[j-1] = j;
								}
							}
							ai = new AICtrl(gIO,OfflineFlag,multiTypeCode,supportChannelTypeCode,useChannelTypeCode);
							tabAI.TabPages[1].Controls.Add(ai);
							ai.Top = 10;
							chCJC = new ChCJCCtrl(gIO,OfflineFlag);
							tabAI.TabPages[1].Controls.Add(chCJC);
							chCJC.Location = new Point(ai.Left+ai.Width-10,0);
							temper = new TemperOffsetCtrl(gIO,OfflineFlag);
							tabAI.TabPages[1].Controls.Add(temper);
							temper.Location = new Point(chCJC.Left+chCJC.Width,0);
							moduleCJC = new mCJCCtrl(gIO,OfflineFlag);
							tabAI.TabPages[1].Controls.Add(moduleCJC);
							moduleCJC.Location = new Point(ai.Left,ai.Top+ai.Height);

							// The 60/50 Hz filter appears only from 45575 up. When hasFilter is
							// false, LoadConfig does not select a filter item.
							if(Firmware >= 45575)
							{
								hasFilter = true;
							}
							else
								hasFilter = false;

							lbFilter.Visible = hasFilter;
							cboInputFilter.Visible = hasFilter;

						}
					}
					else
					{
						supportModuleTypeCode = true;
						multiTypeCode = false;
						useChannelTypeCode = new byte[1];
						// Seeded from the current TT. LoadConfig overwrites it if TT matches a
						// combo entry.
						useChannelTypeCode[0] = (byte)gIO.TT;
						if(Firmware >= 45829)
						{
							supportChannelTypeCode = new byte[18];
							for(j=0;j<=7;j++)
							{
								supportChannelTypeCode[j] = j;
								this.cboTypeCode.Items.Add("["+Utility.Hex((int)j,2)+"] "+Var.gsRangeCode[j]);
							}
							for(j=14;j<=22;j++)
							{
								supportChannelTypeCode[j-6] = j;
								this.cboTypeCode.Items.Add("["+Utility.Hex((int)j,2)+"] "+Var.gsRangeCode[j]);
							}
							// The last slot (index 17) holds 0x1A after 0..7 (indexes 0..7) and
							// 14..22 (indexes 8..16).
							supportChannelTypeCode[17] = 0x1A;
							this.cboTypeCode.Items.Add("["+Utility.Hex((int)0x1A,2)+"] "+Var.gsRangeCode[26]);					
						}
						else
						{
							supportChannelTypeCode = new byte[16];
							for(j=0;j<=6;j++)
							{
								supportChannelTypeCode[j] = j;
								this.cboTypeCode.Items.Add("["+Utility.Hex((int)j,2)+"] "+Var.gsRangeCode[j]);
							}
							for(j=14;j<=22;j++)
							{
								supportChannelTypeCode[j-7] = j;
								this.cboTypeCode.Items.Add("["+Utility.Hex((int)j,2)+"] "+Var.gsRangeCode[j]);
							}
						}
						ai = new AICtrl(gIO,OfflineFlag,multiTypeCode,supportChannelTypeCode,useChannelTypeCode);
						tabAI.TabPages[1].Controls.Add(ai);
						ai.Top = 10;
						// chCJC is created only from firmware 45570 up or when offline. RunMonitor
						// guards its use with the same firmware test.
						if(Firmware >= 45570 || OfflineFlag)
						{
							chCJC = new ChCJCCtrl(gIO,OfflineFlag);
							tabAI.TabPages[1].Controls.Add(chCJC);
							chCJC.Location = new Point(ai.Left+ai.Width-10,0);
						}
						moduleCJC = new mCJCCtrl(gIO,OfflineFlag);
						tabAI.TabPages[1].Controls.Add(moduleCJC);
						moduleCJC.Location = new Point(ai.Left,ai.Top+ai.Height+10);

						
					}

					alarm = new alarm8KCtrl(gIO);
					tabAI.TabPages[2].Controls.Add(alarm);
				}
				else if(gIO.module.aoCh > 0)	// AO card (8024...): AOCtrl with a type code per channel, no AI or alarm
				{
					multiTypeCode = true;
					hasFilter = false;
					lbFilter.Visible = false;
					cboInputFilter.Visible = false;
					for(j=0;j<2;j++) 
					{
						this.cboDataFormat.Items.Add(Var.formatString[j]);
					}
					supportChannelTypeCode = new byte[] { 0x30, 0x31, 0x32, 0x33 };
					ao = new AOCtrl(gIO,OfflineFlag,true,supportChannelTypeCode);
					tabAI.TabPages[1].Controls.Add(ao);
					tabAI.TabPages.RemoveAt(2);
				}
				else	// no branch reads this card (the 8017H parallel card): DCON_8KAI reports it
					throw new NotSupportedException("Not Support For " + ID);
			}
			// Remote or slot-mounted modules get a label saying settings go to the I/O module.
			if(gIO.isRemote || gIO.slotLocate >= 0)
			{
				btnSetting.Text = "Write Configurations to I/O Module";
			}
			// The Event Log tab is searched for by name, because earlier removals may have shifted
			// its index.
			if(gIO.ifDebug == 0)
			{
				int tabIdx = 0;

				foreach(TabPage tp in this.tabAI.TabPages)
				{
					if(tp.Name == "tbEvent")
						break;
					tabIdx ++;
				}

				if(tabIdx < tabAI.TabPages.Count)
					tabAI.TabPages.RemoveAt(tabIdx);
			}
		}

		private void UpdateSingleEndedUI()
		{
			ai.UpdateUI(isSingleEnded,supportChannelTypeCode);
		}

		public short GetSingleMode()
		{
			// Returns the protocol status. Mode, channel count and UI are updated only when the
			// status is 0.
			short stat = -1;
			byte diff = 0;
			string ID = gIO.module.ID;
			CmdDebug cmdD = new CmdDebug("GetSingleMode");
			stat = AIProtocol.Get17ZSingleEnded(gIO, ref cmdD, ref diff);

			if(stat == 0)
			{
                //斷線可能取值異常，所以加上邏輯判斷式(因取值異常而影響斷線狀態導致無法開啟設定視窗)
                if (diff == 0xFF)
                {
                    Document.TLog("GetSingleMode", string.Format("Return error Diff value:{0:X2}", diff));
                    diff = 0x0F;
                }

                if (diff == 0)
				{
					this.isSingleEnded = false;
					// Channel counts: a 17Z ID has 10 differential or 20 single-ended channels;
					// other IDs have 8 or 16.
					if(ID.IndexOf("17Z") >= 0)
						this.gIO.module.aiCh = 10;
					else
						this.gIO.module.aiCh = 8;
					lbSingleEnd.Text = "Differential";
				}
				else
				{
					this.isSingleEnded = true;
					if(ID.IndexOf("17Z") >= 0)
						this.gIO.module.aiCh = 20;
					else
						this.gIO.module.aiCh = 16;
					lbSingleEnd.Text = "Single-Ended";
				}
				ckSingleEnded.Checked = this.isSingleEnded;

				//Offline Mode, write module information to configuration file
				if(gIO.slotLocate >= 0)
				{
					ChLogEvent.LogId[gIO.slotLocate] = "single" + Convert.ToByte(isSingleEnded);
					OffLineIO.ChangeSingle_DifferentConfigCmd(this.gIO, isSingleEnded);
				}
			}
			return stat;
		}

		private void frmRemote8KAI_Load(object sender, System.EventArgs e)
		{
			try
			{
				LoadVer();
				// The English texts are saved before LoadUILanguage runs, so they are captured
				// before any translation replaces them.
				SaveUILanguage();
				LoadUILanguage();

				LoadConfig(gIO);
			}
			catch(Exception exc)
			{
				EventCenter.Raise(exc.Message,"Exception at FormLoad");
			}
			// The title shows firmware as 4 hex digits; for example, 45577 is shown as B209.
			if(this.gIO.isRemote)
				this.Text = ID+" Firmware["+string.Format("{0:X4}",this.Firmware) + "] [Offline Configuration]";
			else
			{
				if(this.gIO.isOffline && !this.gIO.isRemote)
					this.Text = ID+" [Offline Configuration]";
				else
					this.Text = ID+" Firmware["+string.Format("{0:X4}",this.Firmware) + "]";
			}
			tabAI.SelectedIndex = 0;
			EventCenter.ActivatedEvent(ID);
		}

		private void LoadConfig(CIO io)
		{
			bool found = false;
			gIO = io;
			short TT = 0,FF=0;
			CmdDebug cmdD = new CmdDebug("Get8KConfig");
			// The -1 argument is passed through unchanged to the protocol call. FF and TT are
			// cached on gIO for the rest of the form.
			i8KProtocol.Get8KConfig(gIO,ref cmdD,-1,ref TT,ref FF);
			gIO.FF = FF;
			gIO.TT = TT;

			if(gIO.module.moduleType == 1)	// ai module
			{
				// FF low bits 3 map to combo index 2, because format 2 is never listed in the
				// combo.
				if((gIO.FF & 3) == 3)
					cboDataFormat.SelectedIndex = 2;
				else
					cboDataFormat.SelectedIndex = gIO.FF&3;

				useDataFormat = (short)(gIO.FF & 3);
			}

			if((gIO.module.ID.IndexOf("17") >= 0)&&(gIO.module.moduleType == 1)) 
			{
				if(gIO.module.ID.IndexOf("17") >= 0) 
					cboFastMode.SelectedIndex = (gIO.FF & 0x20)>>5;
			}
			if(hasFilter)
			{
				// Bit 0x80 of FF is the 60/50 Hz filter, with 60Hz at index 0.
				cboInputFilter.SelectedIndex = (gIO.FF & 0x80)>>7;
			}
			if(!multiTypeCode) 
			{
				for(int k=0;k<cboTypeCode.Items.Count;k++) 
				{
					string temp = (string)cboTypeCode.Items[k];
					// Each combo item starts with "[hh]", and characters 1..2 are parsed as a hex
					// type code.
					if(Convert.ToByte(temp.Substring(1,2),16) == gIO.TT) 
					{
						useChannelTypeCode[0] = (byte)gIO.TT;
						cboTypeCode.SelectedIndex = k;
						found = true;
					}
				}
				// If TT is not in the list, no selection is made, and btnSetting_Click would then
				// read SelectedIndex -1.
				if(!found) System.Windows.Forms.MessageBox.Show(gIO.module.ID+"has not type "+String.Format("{0:X2}h",gIO.TT),"Error");
			} 
			else 
			{
				lbTypeCode.Visible = false;
				cboTypeCode.Visible = false;
			}
		}

		private void RunMonitor()
		{
			int step = 0;
			bool existChannelJ = false;
			// The buffers are sized once from aiCh when the loop starts. Changing the channel
			// count afterwards does not resize them.
			channelEnableBit = new byte[this.gIO.module.aiCh];
			hArray = new Int16[this.gIO.module.aiCh];
			fArray = new float[this.gIO.module.aiCh];

			// This loop runs on the UI thread inside the Activated handler. DoEvents keeps the
			// form responsive, and the loop ends only when runFlag is cleared by Exit, Closing,
			// a grade-2 event or an exception in the loop.
			while(runFlag)
			{
				try
				{
					if(ao != null)
					{
						ao.UpdateAO();
						System.Threading.Thread.Sleep(2);
						System.Windows.Forms.Application.DoEvents();
						continue;
					}
					useChannelTypeCode = ai.UpdateAI();
					if(ID.IndexOf("18") >= 0 || ID.IndexOf("19") >= 0)
					{
						if(multiTypeCode)
						{
							existChannelJ = false;
							for(int j=0;j<useChannelTypeCode.Length;j++)
							{
								// Codes 0x0E..0x19 set existChannelJ, which switches the module
								// CJC temperature display.
								if(useChannelTypeCode[j] >= 0x0E && useChannelTypeCode[j] <= 0x19)
									existChannelJ = true;
							}
						}
						else
						{
							if((useChannelTypeCode[0] >= 0x0E) && (useChannelTypeCode[0] <= 0x19))
								existChannelJ = true;
							else existChannelJ = false;
						}
						if(!OfflineFlag && ((ID.IndexOf("18") >= 0 && Firmware >= 45570) || ID.IndexOf("19") >= 0))
						{
							chCJC.UpdateCHCJCEnable(multiTypeCode,useChannelTypeCode);
						}
						
						moduleCJC.UpdateCJCTemper(existChannelJ);

						if(ID.IndexOf("19") >= 0)
							temper.UpdateCHTemperEnable(multiTypeCode,useChannelTypeCode);
					}


					ai.GetAIStatus(fArray,hArray,channelEnableBit,ref useDataFormat);
					System.Threading.Thread.Sleep(2);
					alarm.UpdateAlarmStatus(fArray,hArray,(byte[])useChannelTypeCode,channelEnableBit);
					System.Threading.Thread.Sleep(2);
					System.Windows.Forms.Application.DoEvents();
				}
				catch(Exception ep)
				{
					// The step counter is never advanced, so the message always reports Step 0.
					System.Windows.Forms.MessageBox.Show(ep.Message,"Exception happened at Step "+step.ToString());
					runFlag = false;
				}
			}
		}

		private void OnExceptionMessage(string exceptionSource,string msg)
		{
			// Events are shown only after the first activation, and stop once Closing clears the
			// flag.
			if(activated) 
			{
				System.Windows.Forms.MessageBox.Show(exceptionSource,msg);
			}
		}

		private void OnConfigEvent(int grade,string title,string message)
		{
			if(activated) 
			{
				switch (grade)
				{
						// normal
					case 0:	//trace message
					case 4:	// channel is off
						if(ckLogOption.Checked)
						{
							this.lstEvent.Items.Add(title+"==>"+message);
						}
						statusBar.Text = title+"==>"+message;
						break;
						// exception
					case 1:
						System.Windows.Forms.MessageBox.Show(message,title);
						this.lstEvent.Items.Add(title+"==>"+message);
						break;
						// setting
					case 2:// communication setting wrong
						if(ckLogOption.Checked) this.lstEvent.Items.Add(title+"==>"+message);
						System.Windows.Forms.MessageBox.Show(Var.communicationConfigInfo,message);
						// A communication-setting error stops the monitor loop and closes the
						// dialog.
						runFlag = false;
						this.Close();
						break;
					case 3:// communication setting wrong
						this.lstEvent.Items.Add(title+"==>"+message);
						System.Windows.Forms.MessageBox.Show(Var.communicationConfigError,message);
						break;
					case 5:
						System.Windows.Forms.MessageBox.Show(Var.possibleInitConfigInfo,title);
						this.lstEvent.Items.Add(title+"==>"+message);
						break;
					case 6:
						System.Windows.Forms.MessageBox.Show(Var.ZTConfigInfo,title);
						this.lstEvent.Items.Add(title+"==>"+message);
						break;
				}
				System.Windows.Forms.Application.DoEvents();

			}
		}

		private void SaveUILanguage()
		{
			string strKey = string.Empty;
			string strValue = string.Empty;
			ArrayList arryKeyTemp =new ArrayList();
			ArrayList arryValueTemp =new ArrayList();
			string strSection = string.Empty;

			try
			{
				// Only top-level controls and the direct children of tab pages are collected.
				// Controls nested inside the added user controls are not.
				foreach(Control item_Control in this.Controls)
				{  
					if(item_Control is System.Windows.Forms.ComboBox)
					{
						continue;
					}
					else if(item_Control is System.Windows.Forms.TextBox)
					{
						continue;
					}
					else if(item_Control is System.Windows.Forms.TabControl)
					{			
						System.Windows.Forms.TabControl myTabControl=(System.Windows.Forms.TabControl)item_Control;

						for(int i=0;i<myTabControl.TabPages.Count;i++)
						{
							strKey=myTabControl.TabPages[i].Name.ToString();
							strValue =myTabControl.TabPages[i].Text;
							arryKeyTemp.Add(strKey);
							arryValueTemp.Add(strValue);
					
							foreach(Control item_TabControl in myTabControl.TabPages[i].Controls)
							{  
								if(item_TabControl is System.Windows.Forms.ComboBox)
								{
									continue;
								}
								else if(item_TabControl is System.Windows.Forms.TextBox||item_TabControl is System.Windows.Forms.ListBox)
								{
									continue;
								}

								else
								{
									strKey=item_TabControl.Name.ToString();
									strValue =item_TabControl.Text;
									if((strValue != "") && (strValue != null))
									{
										arryKeyTemp.Add(strKey);
										arryValueTemp.Add(strValue);
									}
								}
							}  
						}  
					}
					else if(item_Control is System.Windows.Forms.ListBox)
					{
						continue;
					}
					else
					{
						strKey=item_Control.Name.ToString();
						strValue =item_Control.Text;
						if((strValue != "") && (strValue != null))
						{
							arryKeyTemp.Add(strKey);
							arryValueTemp.Add(strValue);
						}
					}

				}  
				Document.SaveUILanguage(ID, "English", arryKeyTemp, arryValueTemp, false);
			}
			catch(Exception exc)
			{
				EventCenter.Raise(exc.Message,"Exception at SaveUILanguage");
			}
		}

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


		private void frmRemote8KAI_Click(object sender, System.EventArgs e)
		{
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			runFlag = false;
			Close();
		}

		private void btnSaveEvent_Click(object sender, System.EventArgs e)
		{
			try
			{
				for(int i=0;i<lstEvent.Items.Count;i++)
				{
					Document.TLog(ID,lstEvent.Items[i].ToString());
				}
				statusBar.Text = "Save Event Log OK";
			}
			catch(Exception exc)
			{
				EventCenter.Raise(exc.Message,"Exception at SaveEventMessage");
			}

		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			lstEvent.Items.Clear();
		}

		public int Firmware
		{
			get
			{
				return Utility.ToFirmware(gIO.module.Firmware);
			}
		}
		private void LoadVer()
		{
			lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
			lstAbout.Items.Add(Var.assemName + ".dll Version :" + Var.assemVer);
			lstAbout.Items.Add(Var.assemName + ".dll Version :" + Var.assemVer);
		}
		public string ID
		{
			get
			{
				// The "/" is replaced because ID is used as a key for language and log files.
				if(gIO.module.ID == "8017H/HS") return "8017H_HS";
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
		private void frmRemote8KAI_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
			runFlag = false;
			activated = false;
		}

		private void frmRemote8KAI_Activated(object sender, System.EventArgs e)
		{
			// Activated fires on every focus return, and this flag starts the monitor only once.
			// The call blocks here until the loop ends.
			if(!activated) // Form is first actived
			{
				frmActivated = true;
				runFlag = true;
				activated = true;
				try
				{
					RunMonitor();
				}
				catch(Exception exc)
				{
					runFlag = false;
					EventCenter.Raise(exc.Message,"Run Monitor Error");
				}				
			}

		}

		private void btnSetting_Click(object sender, System.EventArgs e)
		{
			short returnStatus=0;
			short streamSize = 0;
			short TempTT = 0;
			byte FF=0;
			byte bFastMode = 0;

			byte bInputFilter=0;
			CmdDebug cmdD;
			string sTemp;

			// For per-channel modules TempTT stays 0, and the per-channel codes are not part of
			// this write.
			if(!this.multiTypeCode) 
				{
					sTemp = (string)cboTypeCode.Items[cboTypeCode.SelectedIndex];
					TempTT = Convert.ToByte(sTemp.Substring(1,2),16);
				}
			// Combo index 2 means format 3, the reverse of the mapping in LoadConfig.
			if(this.cboDataFormat.SelectedIndex == 2) FF=3;
			else FF=(byte)cboDataFormat.SelectedIndex;
			if(this.ID.IndexOf("17") >= 0) 
			{
				if((this.cboFastMode.SelectedIndex == 0)||(this.cboFastMode.SelectedIndex == -1)) 
					bFastMode=0;
				else bFastMode=0x20;
			}
			if((this.cboInputFilter.SelectedIndex == 0)||(this.cboInputFilter.SelectedIndex == -1)) 
				bInputFilter=0;
			else bInputFilter=0x80;
			// The config byte is the format bits (0..3) OR fast mode 0x20 OR filter 0x80. For
			// example, format 1 in fast mode with 50Hz gives 0xA1.
			streamSize = (byte)((FF|bFastMode|bInputFilter));
			cmdD = new CmdDebug("Set8KConfig");
			returnStatus = i8KProtocol.Set8KConfig(gIO,ref cmdD,-1,TempTT,streamSize);
			// The configuration is read back so that the controls show what the module actually
			// accepted.
			LoadConfig(gIO);
		}

		private void statusBar_ParentChanged(object sender, System.EventArgs e)
		{
		
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRemote8KAI));
			this.txtDSub = new System.Windows.Forms.TextBox();
			this.tabAI = new System.Windows.Forms.TabControl();
			this.tbConfiguration = new System.Windows.Forms.TabPage();
			this.lbDSub = new System.Windows.Forms.Label();
			this.btnSetting = new System.Windows.Forms.Button();
			this.ckSoftWDT = new System.Windows.Forms.CheckBox();
			this.lbDataFormat = new System.Windows.Forms.Label();
			this.cboDataFormat = new System.Windows.Forms.ComboBox();
			this.lbFastMode = new System.Windows.Forms.Label();
			this.cboFastMode = new System.Windows.Forms.ComboBox();
			this.lbFilter = new System.Windows.Forms.Label();
			this.cboInputFilter = new System.Windows.Forms.ComboBox();
			this.lbTypeCode = new System.Windows.Forms.Label();
			this.cboTypeCode = new System.Windows.Forms.ComboBox();
			this.tbAI = new System.Windows.Forms.TabPage();
			this.tabAlarm = new System.Windows.Forms.TabPage();
			this.tbEvent = new System.Windows.Forms.TabPage();
			this.ckLogOption = new System.Windows.Forms.CheckBox();
			this.lstEvent = new System.Windows.Forms.ListBox();
			this.btnSaveEvent = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.tbAbout = new System.Windows.Forms.TabPage();
			this.lstAbout = new System.Windows.Forms.ListBox();
			this.lbSingleEnd = new System.Windows.Forms.Label();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.ckSingleEnded = new System.Windows.Forms.CheckBox();
			this.btnExit = new System.Windows.Forms.Button();
			this.tabAI.SuspendLayout();
			this.tbConfiguration.SuspendLayout();
			this.tbEvent.SuspendLayout();
			this.tbAbout.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtDSub
			// 
			this.txtDSub.Location = new System.Drawing.Point(114, 313);
			this.txtDSub.Name = "txtDSub";
			this.txtDSub.Size = new System.Drawing.Size(94, 23);
			this.txtDSub.TabIndex = 112;
			this.txtDSub.Text = "0";
			this.txtDSub.Visible = false;
			// 
			// tabAI
			// 
			this.tabAI.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.tbConfiguration,
																				this.tbAI,
																				this.tabAlarm,
																				this.tbEvent,
																				this.tbAbout});
			this.tabAI.Location = new System.Drawing.Point(1, 1);
			this.tabAI.Name = "tabAI";
			this.tabAI.SelectedIndex = 0;
			this.tabAI.Size = new System.Drawing.Size(554, 386);
			this.tabAI.TabIndex = 60;
			// 
			// tbConfiguration
			// 
			this.tbConfiguration.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.txtDSub,
																						  this.lbDSub,
																						  this.btnSetting,
																						  this.ckSoftWDT,
																						  this.lbDataFormat,
																						  this.cboDataFormat,
																						  this.lbFastMode,
																						  this.cboFastMode,
																						  this.lbFilter,
																						  this.cboInputFilter,
																						  this.lbTypeCode,
																						  this.cboTypeCode});
			this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
			this.tbConfiguration.Name = "tbConfiguration";
			this.tbConfiguration.Size = new System.Drawing.Size(546, 357);
			this.tbConfiguration.Text = "Configuration";
			// 
			// lbDSub
			// 
			this.lbDSub.Location = new System.Drawing.Point(8, 313);
			this.lbDSub.Name = "lbDSub";
			this.lbDSub.Size = new System.Drawing.Size(109, 19);
			this.lbDSub.Text = "DSub Connector";
			this.lbDSub.Visible = false;
			// 
			// btnSetting
			// 
			this.btnSetting.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.btnSetting.Location = new System.Drawing.Point(27, 147);
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.Size = new System.Drawing.Size(234, 27);
			this.btnSetting.TabIndex = 106;
			this.btnSetting.Text = "Set Module Configurations";
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			// 
			// ckSoftWDT
			// 
			this.ckSoftWDT.Location = new System.Drawing.Point(7, 288);
			this.ckSoftWDT.Name = "ckSoftWDT";
			this.ckSoftWDT.Size = new System.Drawing.Size(292, 22);
			this.ckSoftWDT.TabIndex = 101;
			this.ckSoftWDT.Text = "Enable Check Command Received Timeout";
			this.ckSoftWDT.Visible = false;
			// 
			// lbDataFormat
			// 
			this.lbDataFormat.Location = new System.Drawing.Point(20, 24);
			this.lbDataFormat.Name = "lbDataFormat";
			this.lbDataFormat.Size = new System.Drawing.Size(90, 16);
			this.lbDataFormat.Text = "Data Format";
			// 
			// cboDataFormat
			// 
			this.cboDataFormat.Location = new System.Drawing.Point(137, 19);
			this.cboDataFormat.Name = "cboDataFormat";
			this.cboDataFormat.Size = new System.Drawing.Size(124, 23);
			this.cboDataFormat.TabIndex = 78;
			// 
			// lbFastMode
			// 
			this.lbFastMode.Location = new System.Drawing.Point(19, 101);
			this.lbFastMode.Name = "lbFastMode";
			this.lbFastMode.Size = new System.Drawing.Size(110, 16);
			this.lbFastMode.Text = "Fast Mode";
			// 
			// cboFastMode
			// 
			this.cboFastMode.Location = new System.Drawing.Point(136, 96);
			this.cboFastMode.Name = "cboFastMode";
			this.cboFastMode.Size = new System.Drawing.Size(124, 23);
			this.cboFastMode.TabIndex = 75;
			// 
			// lbFilter
			// 
			this.lbFilter.Location = new System.Drawing.Point(19, 50);
			this.lbFilter.Name = "lbFilter";
			this.lbFilter.Size = new System.Drawing.Size(110, 16);
			this.lbFilter.Text = "60/50 Hz";
			// 
			// cboInputFilter
			// 
			this.cboInputFilter.Location = new System.Drawing.Point(136, 45);
			this.cboInputFilter.Name = "cboInputFilter";
			this.cboInputFilter.Size = new System.Drawing.Size(124, 23);
			this.cboInputFilter.TabIndex = 72;
			// 
			// lbTypeCode
			// 
			this.lbTypeCode.Location = new System.Drawing.Point(19, 75);
			this.lbTypeCode.Name = "lbTypeCode";
			this.lbTypeCode.Size = new System.Drawing.Size(76, 16);
			this.lbTypeCode.Text = "Type Code";
			// 
			// cboTypeCode
			// 
			this.cboTypeCode.Location = new System.Drawing.Point(136, 70);
			this.cboTypeCode.Name = "cboTypeCode";
			this.cboTypeCode.Size = new System.Drawing.Size(124, 23);
			this.cboTypeCode.TabIndex = 69;
			// 
			// tbAI
			// 
			this.tbAI.Location = new System.Drawing.Point(4, 25);
			this.tbAI.Name = "tbAI";
			this.tbAI.Size = new System.Drawing.Size(546, 357);
			this.tbAI.Text = "AI";
			// 
			// tabAlarm
			// 
			this.tabAlarm.Location = new System.Drawing.Point(4, 25);
			this.tabAlarm.Name = "tabAlarm";
			this.tabAlarm.Size = new System.Drawing.Size(546, 357);
			this.tabAlarm.Text = "DO/Alarm";
			// 
			// tbEvent
			// 
			this.tbEvent.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.ckLogOption,
																				  this.lstEvent,
																				  this.btnSaveEvent,
																				  this.btnClear});
			this.tbEvent.Location = new System.Drawing.Point(4, 25);
			this.tbEvent.Name = "tbEvent";
			this.tbEvent.Size = new System.Drawing.Size(546, 357);
			this.tbEvent.Text = "Event Log";
			// 
			// ckLogOption
			// 
			this.ckLogOption.Location = new System.Drawing.Point(315, 283);
			this.ckLogOption.Name = "ckLogOption";
			this.ckLogOption.Size = new System.Drawing.Size(147, 15);
			this.ckLogOption.TabIndex = 110;
			this.ckLogOption.Text = "Log All Commands";
			// 
			// lstEvent
			// 
			this.lstEvent.Location = new System.Drawing.Point(3, 3);
			this.lstEvent.Name = "lstEvent";
			this.lstEvent.Size = new System.Drawing.Size(539, 258);
			this.lstEvent.TabIndex = 109;
			// 
			// btnSaveEvent
			// 
			this.btnSaveEvent.Location = new System.Drawing.Point(3, 281);
			this.btnSaveEvent.Name = "btnSaveEvent";
			this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
			this.btnSaveEvent.TabIndex = 108;
			this.btnSaveEvent.Text = "Save to path\\log_report\\";
			this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(198, 280);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(102, 23);
			this.btnClear.TabIndex = 107;
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// tbAbout
			// 
			this.tbAbout.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.lstAbout});
			this.tbAbout.Location = new System.Drawing.Point(4, 25);
			this.tbAbout.Name = "tbAbout";
			this.tbAbout.Size = new System.Drawing.Size(546, 357);
			this.tbAbout.Text = "About";
			// 
			// lstAbout
			// 
			this.lstAbout.Location = new System.Drawing.Point(8, 8);
			this.lstAbout.Name = "lstAbout";
			this.lstAbout.Size = new System.Drawing.Size(535, 338);
			this.lstAbout.TabIndex = 0;
			// 
			// lbSingleEnd
			// 
			this.lbSingleEnd.Location = new System.Drawing.Point(248, 396);
			this.lbSingleEnd.Name = "lbSingleEnd";
			this.lbSingleEnd.Size = new System.Drawing.Size(108, 20);
			this.lbSingleEnd.Text = "SingleEnd";
			this.lbSingleEnd.Visible = false;
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 431);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(557, 24);
			this.statusBar.ParentChanged += new System.EventHandler(this.statusBar_ParentChanged);
			// 
			// ckSingleEnded
			// 
			this.ckSingleEnded.Location = new System.Drawing.Point(86, 395);
			this.ckSingleEnded.Name = "ckSingleEnded";
			this.ckSingleEnded.Size = new System.Drawing.Size(138, 22);
			this.ckSingleEnded.TabIndex = 61;
			this.ckSingleEnded.Text = "Enable SingleEnded";
			this.ckSingleEnded.Visible = false;
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(6, 393);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(74, 24);
			this.btnExit.TabIndex = 59;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// frmRemote8KAI
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(557, 455);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabAI,
																		  this.lbSingleEnd,
																		  this.statusBar,
																		  this.ckSingleEnded,
																		  this.btnExit});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRemote8KAI";
			this.Text = "frmRemote8KAI";
			this.Load += new System.EventHandler(this.frmRemote8KAI_Load);
			this.Activated += new System.EventHandler(this.frmRemote8KAI_Activated);
			this.Click += new System.EventHandler(this.frmRemote8KAI_Click);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmRemote8KAI_Closing);
			this.tabAI.ResumeLayout(false);
			this.tbConfiguration.ResumeLayout(false);
			this.tbEvent.ResumeLayout(false);
			this.tbAbout.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

/*
 * Hosts the monitor dialog for one digital I/O module, built around a shared CIO handle whose
 * module supplies the channel counts, type, ID and firmware. The constructor drops tab pages the
 * module lacks and places DO, DI, latch and counter controls on the pages that remain. Load lists
 * version details, records the designer captions and applies the language texts, then titles the
 * window. The first Activated starts a polling loop on the UI thread that refreshes each control
 * until runFlag is cleared by Exit, Closing, a warning event or an exception. While the form is
 * active, events from the static EventCenter go to the status bar, the event list or message
 * boxes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace LANNOTRA
{
	public partial class frmRemote8KDIO : System.Windows.Forms.Form
	{
		/// <summary>
		/// The module handle every hosted control is built from; the ID, DOCh and DICh properties
		/// and the monitor loop all read through it.
		/// </summary>
		private CIO gIO ;
		/// <summary>
		/// Created only when the module has output channels; otherwise it stays null, and
		/// RunMonitor and LoadVer must not reach it.
		/// </summary>
		private DOCtrl dotrl ;
		private DICtrl di ;
		/// <summary>
		/// Created only for DI modules whose type is not 2, like diCnt below; both stay null
		/// otherwise.
		/// </summary>
		private DILatchCtrl diLatch ;
		private DICntCtrl diCnt ;

		private System.Windows.Forms.StatusBar statusBar;

        /// <summary>
        /// Set by InitDO and InitDI and tested by RunMonitor to decide which controls to poll each
        /// pass.
        /// </summary>
        private bool hasDO = false ;
        private bool hasDI = false ;
        private bool hasDILatch = false ;
        private bool hasWDT = false ;
        private bool hasCnt = false ;
        /// <summary>
        /// Passed unchanged to every hosted control's constructor.
        /// </summary>
        private bool OfflineFlag = false ;
        private bool frmActivated = false ;
        /// <summary>
        /// Gates both EventCenter handlers and makes the monitor start only once; Closing clears it
        /// again.
        /// </summary>
        private bool activated = false ;
        /// <summary>
        /// The monitor loop's condition; Exit, Closing, a Warning event or a caught exception set
        /// it false.
        /// </summary>
        private bool runFlag = false ;

        /// <summary>
        /// Filled in the constructor from the executing assembly and shown as the first About line.
        /// </summary>
        public string assemName = string.Empty ;
        public string assemVer = string.Empty ;

        private System.Windows.Forms.TabControl tabDIO;
        private System.Windows.Forms.TabPage tbDO;
        private System.Windows.Forms.TabPage tbDI;
        private System.Windows.Forms.TabPage tbDILatch;
        private System.Windows.Forms.TabPage tbDICnt;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;
		private System.Windows.Forms.Button btnExit;
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// io must not be null, because every step below reads gIO.module through the DOCh, DICh
		/// and ID properties.
		/// </summary>
		public frmRemote8KDIO(CIO io , bool ifOffline)
		{
            System.Reflection.Assembly executingAssembly = 
                System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemblyName = executingAssembly.GetName();
            assemName = assemblyName.Name;
            assemVer = assemblyName.Version.ToString();
			//
			// windows Form 設計工具支援的必要項
			//
			InitializeComponent();
            // These subscriptions sit outside the try, so they stay attached even if setup fails,
            // until Closing detaches them.
            EventCenter.doConfigEvent +=new EventCenter.ConfigEventHandler(OnConfigEvent) ;
            EventCenter.ExceptionEvent +=new EventCenter.ExceptionHandler(OnExceptionMessage);
			try
			{
                // gIO is assigned before the DOCh and DICh checks below, which read it.
                gIO = io;
                OfflineFlag = ifOffline;
                activated = false;
                frmActivated = false;

                // Tab pages are removed before InitDO and InitDI run so only pages the module
                // supports remain.
                if(DOCh == 0)
                    tabDIO.Controls.Remove(this.tbDO ) ;
                // The latch and counter pages depend on inputs, so a module with no DI channels
                // loses all three input pages.
                if(DICh ==0)
                {
                    tabDIO.Controls.Remove(this.tbDI ) ;
                    tabDIO.Controls.Remove(this.tbDILatch ) ;
                    tabDIO.Controls.Remove(this.tbDICnt ) ;
                }

                if(DOCh >0)
                {
                    // The watchdog flag is set only for protocol values below 1.
                    if(gIO.useProtocol < 1 )
                        hasWDT = true;

					// DO setup runs before DI setup, but each only fills its own page, so the
					// order does not affect the result.
					InitDO(DOCh);
                }
                if (DICh >0)
                    InitDI(DICh);

                // *------------ set debug mode ----------------------------------*
                if(gIO.ifDebug == 0)
                {
                    // The tab index is counted by walking the pages because earlier removals shift
                    // positions, so a fixed index would point at the wrong page.
                    int tableIndex = 0 ;
                    // For example, a DI-only module leaves DI, DI Latch, DI Counter, Event Log,
                    // About, and the walk stops at index 3.
                    foreach(TabPage tb in tabDIO.TabPages)
                    {
                        if(tb.Name == "tbEvent")
                        {
                            break;
                        }
                        tableIndex ++;
                    }
                    // If no page is named "tbEvent" the index equals the page count and RemoveAt
                    // throws, which the catch below turns into an "Init UI failed" event.
                    tabDIO.TabPages.RemoveAt(tableIndex);
                }
			}
            catch(Exception e)
			{
				// Setup errors are reported, not thrown, so the form still opens with whatever
				// pages and controls were built.
				EventCenter.Raise(e.Message ,"Init UI failed ");
			}
		}
        #region ---------------- Load Event ------------------------
        /// <summary>
        /// LoadVer reads the hosted controls, so it depends on InitDO and InitDI having built them
        /// in the constructor.
        /// </summary>
        private void frmRemote8KDIO_Load(object sender, System.EventArgs e)
        {
            try
            {
                LoadVer() ;
                // Control texts are saved before LoadUILanguage runs.
                SaveUILanguage();
                LoadUILanguage();
            }
            catch(Exception expUILa)
            {
                EventCenter.Raise(expUILa.Message, "Exception at FormLoad");
            }
            // A remote module is labelled offline but still shows its firmware, printed as four
            // hex digits, e.g. 0x1A2 gives "01A2".
            if(gIO.isRemote)
                this.Text = ID + " Firmware[" + string.Format("{0:X4}" ,Firmware) + "] [Offline Configuration]"; 
            else
            {
                // In this branch isRemote is already false, so isOffline alone picks between the
                // offline title and the firmware title.
                if(gIO.isOffline && !gIO.isRemote)
                    this.Text = ID  + " [Offline Configuration]" ; 
                else
                    this.Text = ID + " Firmware[" + string.Format("{0:X4}" ,Firmware) + "]"; 
            }
            // Index 0 is the first remaining page: DO if present, otherwise DI, otherwise Event
            // Log or About.
            tabDIO.SelectedIndex = 0 ;
            // Announces this module's ID through EventCenter once the title is set.
            EventCenter.ActivatedEvent(ID);            
        }
        /// <summary>
        /// Shown only while the form is active; exceptionSource becomes the box text and msg its
        /// caption.
        /// </summary>
        private void OnExceptionMessage(string exceptionSource ,string msg)
        {
            if(activated)
            {
                MessageBox.Show(exceptionSource,msg);
            }
        } 
        #endregion
        #region ----------------- Init UI --------------------------
        /// <summary>
        /// Each control is placed at its page's left edge and sized to the page width before the
        /// monitor starts polling it.
        /// </summary>
        private void InitDI(int diCh)
        {
            try
            {
                this.hasDI = true ;
                di = new DICtrl(gIO, OfflineFlag);
                tbDI.Controls.Add(di);
                di.Left = tbDI.Left;
                di.Width = tbDI.Width ;

                // Type 2 modules have plain inputs only, so their latch and counter pages are
                // dropped here.
                if(gIO.module.moduleType ==2)
                {
                    tabDIO.Controls.Remove(tbDILatch) ;
                    tabDIO.Controls.Remove(tbDICnt) ;
                }
                else
                {
                    // Latch and counter controls get the same module handle and offline flag as
                    // the DI control, so all three poll the same module.
                    diLatch = new DILatchCtrl(gIO, OfflineFlag);
                    tbDILatch.Controls.Add(diLatch);
                    diLatch.Left = tbDILatch.Left;
                    diLatch.Width = tbDILatch.Width ;

                    diCnt = new DICntCtrl((CIO)gIO, OfflineFlag , false);
                    tbDICnt.Controls.Add(diCnt);
                    diCnt.Left = tbDICnt.Left;
                    diCnt.Width = tbDICnt.Width ;
                }
            }
            catch(Exception  e)
            {
                EventCenter.Raise(e.Message ,"InitDI failed ");
            }
        }
        /// <summary>
        /// DOCtrl is sized to its page before it is added; its left position is left at the
        /// default.
        /// </summary>
        private void InitDO(int doCh)
        {				
            try
            {
                this.hasDO = true ;
                dotrl= new DOCtrl(gIO, OfflineFlag);
                dotrl.Width = tbDO.Width ;
                tbDO.Controls.Add(dotrl);                   																					
            }			
			catch(Exception e)
			{
				EventCenter.Raise(e.Message ,"InitDO failed ");
			}
        }	
        #endregion
        #region ---------------- Event Driver Event ---------------	
        /// <summary>
        /// Status and Unkown always update the status bar but reach the list only when Log All
        /// Commands is checked; Err always shows a box and logs. Grades without a case do nothing
        /// except the DoEvents below.
        /// </summary>
        private void OnConfigEvent(int grade ,string title , string message)
        {
            // Events are ignored until the form is activated and after Closing clears the flag, so
            // nothing reaches controls that are not yet shown or are being torn down.
            if (activated )
            {
                switch (grade)
                {
                    case ((int)EventGrade.Status):
               	    case ((int)EventGrade.Unkown):
                    {
						if (ckLogOption .Checked ==true )
						{
                            lstEvent.Items.Add(title + "==>" + message);
						}
                        statusBar.Text = title + "==>" + message;
                        break;
                    }
                    case ((int)EventGrade.Err):
                    {
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break ;
                    }
                    case ((int)EventGrade.Warning):
                    {
                        if (ckLogOption .Checked ==true )lstEvent.Items.Add(title + "==>" + message);
                        // Here message becomes the caption and the fixed configuration text the
                        // body, the reverse of the Err case.
                        MessageBox.Show(Var.communicationConfigInfo, message);
                        // A warning grade ends the monitor loop and closes the dialog; clearing
                        // runFlag first stops the loop from polling during Close.
                        runFlag = false;
                        Close();
                        break;
                    }
                    case ((int)EventGrade.WarningOffline):
                    {
						lstEvent.Items.Add(title + "==>" + message) ;
                        MessageBox.Show(Var.communicationConfigError, message);
                        break;
                    }
                    case ((int)EventGrade.Confirm):
                    {
                        // Confirm and ConfirmZT show fixed texts under the event title; the
                        // event's own message is only logged.
                        MessageBox.Show(Var.possibleInitConfigInfo, title);
						lstEvent.Items.Add(title + "==>" + message) ;
						break;
                    }
                    case ((int)EventGrade.ConfirmZT):
                    {
                        MessageBox.Show(Var.ZTConfigInfo, title);
						lstEvent.Items.Add(title + "==>" + message) ;
						break;
                    }
                }
                // DoEvents lets the status text and list repaint at once even when the event
                // arrives while the monitor loop is busy.
                System.Windows.Forms.Application.DoEvents();
            }
        }
        /// <summary>
        /// Builds two parallel lists, so entry i of ctrlID names the control whose caption is entry
        /// i of ctrlMsg. ComboBox, TextBox and ListBox are skipped because their text is data, not
        /// a caption.
        /// </summary>
        private void SaveUILanguage()
        {
            string ctrl_ID = string.Empty;
            string ctrl_Text = string.Empty;
            System.Collections.ArrayList ctrlID = new System.Collections.ArrayList();
            System.Collections.ArrayList ctrlMsg = new System.Collections.ArrayList();
            string lang = string.Empty;
            try
            {
                // Only top-level controls and the direct children of each tab page are walked;
                // deeper nested controls are not collected.
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl is ComboBox)
                    { 
                        continue;                 
                    }
                    if (ctrl is TextBox)
                    {
                        continue;
                    }
                    if (ctrl is TabControl)
                    {

                        TabControl frmTabControl = (TabControl)ctrl;
                        for (int i = 0; i < frmTabControl.TabPages.Count; i++)
                        {
                            // Only pages still in the tab control are recorded, so pages removed
                            // in the constructor are not written.
                            ctrl_ID = frmTabControl.TabPages[i].Name;
                            ctrl_Text = frmTabControl.TabPages[i].Text;
                            ctrlID.Add(ctrl_ID);
                            ctrlMsg.Add(ctrl_Text);
                            foreach (Control ctrl2 in frmTabControl.TabPages[i].Controls)
                            {
                                if (ctrl2 is ComboBox)
                                {
                                    continue;
                                }
                                if (ctrl2 is TextBox) 
                                {
                                    continue;
                                }
                                if (ctrl2 is ListBox) 
                                {
                                    continue;                                    
                                }

                                // On the Event Log page this stores ckLogOption, btnSaveEvent and
                                // btnClear with their captions; lstEvent was skipped above.
                                ctrl_ID = ctrl2.Name.ToString();
                                ctrl_Text = ctrl2.Text;
                                // Controls with empty text are skipped, so only captions that can
                                // be translated are stored; tab page titles are stored even when
                                // empty.
                                if (ctrl_Text != "" && null != ctrl_Text)
                                {
                                    ctrlID.Add(ctrl_ID);
                                    ctrlMsg.Add(ctrl_Text);
                                }
                            }

                        }//for
                    }
                    else if (ctrl is ListBox)
                    {
                        continue;
                    }
                    else
                    {
                        // Top-level statusBar, tabDIO and btnExit reach this branch; statusBar and
                        // tabDIO have no designer text and are dropped, while btnExit stores
                        // "Exit".
                        ctrl_ID = ctrl.Name.ToString();

                        ctrl_Text = ctrl.Text;
                        if (ctrl_Text != "" && null != ctrl_Text)
                        {
                            ctrlID.Add(ctrl_ID);
                            ctrlMsg.Add(ctrl_Text);
                        }
                    }
                }
                // The captions are stored as English because LoadUILanguage has not yet replaced
                // the designer texts; running it first would store translated text under that
                // label.
                Document.SaveUILanguage(this.ID, "English", ctrlID, ctrlMsg, false);
            }
            catch (Exception exc)
            {
                EventCenter.Raise(exc.Message, "Exception at SaveUILanguage");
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
        #endregion

        #region ------------------- Run Monitor ------------------		
		/// <summary>
		/// Each pass polls inputs, then latch and counter, then outputs, with 2 ms sleeps between
		/// them. A DI and DO module of a type other than 2 sleeps 10 ms per pass; a DO-only module
		/// sleeps 4 ms.
		/// </summary>
		private void RunMonitor()
		{
            int step = 0 ;
            // This loop runs on the UI thread inside the Activated handler; DoEvents below is what
            // keeps the form responsive and lets Exit or Closing clear runFlag to end it.
            while(runFlag)
            {
                try
                {
                    if(hasDI)
                    {
                         // UpdateDI runs on every pass whenever hasDI is set; latch and counter
                         // also depend on the module type.
                         di.UpdateDI();
                         Thread.Sleep(2);
                         // Type 2 modules never create diLatch or diCnt in InitDI, so this check
                         // must match the one there or the calls hit null fields.
                         if (gIO.module.moduleType !=2)
                         {
                             diLatch.UpdateDILatch();
                             Thread.Sleep(2);
                             diCnt.UpdateCnt();
                             Thread.Sleep(2);
                         }
                    }
                    // Outputs are refreshed after inputs, with no sleep of their own between the
                    // DO update and the trailing sleeps.
                    if(hasDO) 
                          dotrl.UpdateDO();
                    Thread.Sleep(2);
                    Thread.Sleep(2);
                    // Button clicks and config events are handled inside this call, so a handler
                    // that clears runFlag ends the loop at the next while check.
                    Application.DoEvents();
                }
                catch (Exception e)
                {
                    // step is never changed, so this caption always reads Step 0; the loop stops
                    // after the message box is closed.
                    MessageBox.Show(e.Message,"Exception happened at Step "+ step.ToString());
                    runFlag = false;
                }
                
            }
		}
        #endregion
        #region ---------------- FormActivated ---------------
        private void frmRemote8KDIO_Activated(object sender, System.EventArgs e)
        {
            // Activated fires on every focus return; the flag makes the monitor loop start only
            // once per form lifetime.
            if(!activated)
            {
                frmActivated = true;
                runFlag = true;
                activated = true;
                try
                {
                    // This call does not return until runFlag is cleared, so the Activated handler
                    // stays on the stack for as long as the form is open.
                    RunMonitor();
                }
                catch(Exception exc)
                {
                    // RunMonitor catches its own errors inside the loop, so this handler only
                    // reports errors raised outside that try.
                    runFlag = false;
                    EventCenter.Raise(exc.Message , "Run Monitor Error");
                }          
            }
        }
        #endregion
        #region -------------- ButtonEvent ------------------
        /// <summary>
        /// Entries are written one at a time in list order under this module's ID; if any write
        /// throws, the loop stops and the status text stays unchanged.
        /// </summary>
        private void btnSaveEvent_Click(object sender, System.EventArgs e)
		{
			try
			{
				for (int i = 0; i < lstEvent .Items .Count  ; i ++)
				{
                    Document.TLog(ID, lstEvent.Items[i].ToString());
				}
				statusBar.Text = "Save Event Log OK";
			}
			catch (Exception exc)
			{
				EventCenter.Raise( exc .Message ,"Exception at SaveEventMessage");
			}
		}
		/// <summary>
		/// Clears only the on-screen list, with no effect on the loop or the status bar.
		/// </summary>
		private void btnClear_Click(object sender, System.EventArgs e)
		{
				lstEvent.Items .Clear();
		}
        /// <summary>
        /// runFlag is cleared before Close so the loop ends when DoEvents returns to it; Closing
        /// clears it again anyway.
        /// </summary>
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            runFlag = false;
            Close();
        }
        /// <summary>
        /// Converts the raw module firmware through Utility.ToFirmware; the Load title prints the
        /// result as four hex digits.
        /// </summary>
        public int Firmware
        {
            get { return Utility.ToFirmware(gIO.module.Firmware); }
        }
        /// <summary>
        /// About lines go in this order: this assembly, IOModule, Utility, then DO, DI, counter and
        /// latch controls when present.
        /// </summary>
        private void LoadVer()
        {
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            lstAbout.Items.Add(Utility.assemName + ".dll Version :" + Utility.assemVer);            

            // These checks must match the ones that created the controls, otherwise a null control
            // is read here.
            if(gIO.module.doCh >0)
            {
                lstAbout.Items.Add(dotrl.assemName + ".dll Version :" + dotrl.assemVer);       
            }
            if(gIO.module.diCh>0)
            {
                lstAbout.Items.Add(di.assemName + ".dll Version :" + di.assemVer);       
                if(gIO.module.moduleType!=2)
                {
                    lstAbout.Items.Add(diCnt.assemName + ".dll Version :" + diCnt.assemVer);
                    lstAbout.Items.Add(diLatch.assemName + ".dll Version :" + diLatch.assemVer);
                }
            }
        }
        public string ID
        {
            get { return gIO.module.ID; }
        }
        /// <summary>
        /// These properties read gIO.module on every access rather than caching it, so they see the
        /// current module values.
        /// </summary>
        public short DOCh
        {
            get { return gIO.module.doCh; }
        }
        public short DICh
        {
            get { return gIO.module.diCh; }
        }
        #endregion
        #region ----------------- Closing END -------------
        private void frmRemote8KDIO_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Handlers are detached on closing so the static EventCenter does not keep calling
            // into a closed form.
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            // Clearing activated here as well makes both EventCenter handlers ignore anything that
            // still arrives during teardown.
            runFlag = false ;
            activated = false;
        }

        /// <summary>
        /// Designer components are released only on an explicit dispose; the hosted controls belong
        /// to the tab pages and are disposed through the base Controls tree.
        /// </summary>
        protected override void Dispose(bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds all six tab pages and wires the Load, Activated and Closing handlers; the
        /// constructor then removes pages the module does not support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LANNOTRA.frmRemote8KDIO));
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.tabDIO = new System.Windows.Forms.TabControl();
            this.tbDO = new System.Windows.Forms.TabPage();
            this.tbDI = new System.Windows.Forms.TabPage();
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
            this.tabDIO.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 352);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(661, 24);
            // 
            // tabDIO
            // 
            this.tabDIO.Controls.Add(this.tbDO);
            this.tabDIO.Controls.Add(this.tbDI);
            this.tabDIO.Controls.Add(this.tbDILatch);
            this.tabDIO.Controls.Add(this.tbDICnt);
            this.tabDIO.Controls.Add(this.tbEvent);
            this.tabDIO.Controls.Add(this.tbAbout);
            this.tabDIO.Location = new System.Drawing.Point(3, 3);
            this.tabDIO.Name = "tabDIO";
            this.tabDIO.SelectedIndex = 0;
            this.tabDIO.Size = new System.Drawing.Size(651, 316);
            this.tabDIO.TabIndex = 51;
            // 
            // tbDO
            // 
            this.tbDO.Location = new System.Drawing.Point(4, 25);
            this.tbDO.Name = "tbDO";
            this.tbDO.Size = new System.Drawing.Size(643, 287);
            this.tbDO.Text = "DO";
            // 
            // tbDI
            // 
            this.tbDI.Location = new System.Drawing.Point(4, 25);
            this.tbDI.Name = "tbDI";
            this.tbDI.Size = new System.Drawing.Size(643, 287);
            this.tbDI.Text = "DI";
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
            this.btnExit.Location = new System.Drawing.Point(7, 325);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(74, 24);
            this.btnExit.TabIndex = 50;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // frmRemote8KDIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(661, 376);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.tabDIO);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRemote8KDIO";
            this.Text = "frmRemote8KDIO";
            this.Load += new System.EventHandler(this.frmRemote8KDIO_Load);
            this.Activated += new System.EventHandler(this.frmRemote8KDIO_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmRemote8KDIO_Closing);
            this.tabDIO.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion			
    }
}

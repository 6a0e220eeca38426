using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Resources;
using System.Configuration;
using System.Reflection;
using Microsoft.Win32;

namespace LANNOTRA
{
    public partial class frmRemoteConfig : Form
    {
        private RegistryKey programName;
        private RegistryKey start;
        string pathString = null;
        readonly string keyPathString = "SOFTWARE\\Apps\\Dcon_Utility";

        public frmRemoteConfig()
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            AssemblyName asmName = asm.GetName();
            assemName = asmName.Name;
            assemVer = asmName.Version.ToString();
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);

            InitializeComponent();

        }


        private void btnExit_Click(object sender, System.EventArgs e)
        {
            activated = false;
            this.Close();
        }



        private void frmRemoteConfig_Load(object sender, System.EventArgs e)
        {
            SearchComportOption opt = Utility.sOption;
            port = opt.portNumber;
            useTimeout = 500;

            cboProtocol.Items.Add(Var.protocolStr[0]);
            cboProtocol.Items.Add(Var.protocolStr[1]);
            cboProtocol.Items.Add(Var.protocolStr[2]);



            io.netAddress = 1;

            int i = 0;

            int index = -1;

            string portStr = "COM" + opt.portNumber.ToString();
            List<string> _comPortStringlist = new List<string>();
            _comPortStringlist = IOAPI.GetPortList();
            foreach (string str in _comPortStringlist)
            {
                this.cboComport.Items.Add(str);
                if (str == portStr) index = i;
                i++;
            }
            if (index == -1 && this.cboComport.Items.Count > 0) this.cboComport.SelectedIndex = 0;
            else this.cboComport.SelectedIndex = index;



            //use SelectBaudRateArray to initialed BaudRATE
            for (i = 10; i >= 3; i--)
            {
                this.cboBaudrate.Items.Add(Var.BaudRateSelection[i].ToString());
            }

            //use AccChecksumArray to initialized Checksum
            cboChecksum.Items.Add(Var.checksumStr[0]);
            cboChecksum.Items.Add(Var.checksumStr[1]);

            //use parityChk to initial parity
            for (i = 0; i < 4; i++)
            {
                cboParity.Items.Add(Var.parityS[i] + "-" + Var.parityString[i]);
            }

            string verAddr = string.Empty;
            // All 256 addresses are listed as decimal with two-digit hex, for example 10 shows as
            // "10[0A]", and index 1 selects address 1 by default.
            for (i = 0; i < 256; i++)
            {
                verAddr = string.Format("{0}[{1:X2}]", i, i);
                cboAddress.Items.Add(verAddr);
            }

            cboAddress.SelectedIndex = 1;

            this.cboProtocol.SelectedIndex = 0;
            this.cboBaudrate.SelectedIndex = 0;
            this.cboChecksum.SelectedIndex = 0;
            this.cboParity.SelectedIndex = 0;

            LoadVer();

            // Checking rdo7K last raises its handler, which fills the model list with the 7K
            // modules in place of the designer's fixed list.
            this.rdo7K.Checked = true;
        }


        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            // Error messages are shown only after the form has been activated and until Exit is
            // pressed.
            if (this.activated == true)
                System.Windows.Forms.MessageBox.Show(exceptionSource, msg);

        }

        private void OnConfigEvent(int grade, string title, string message)
        {

        }

        CmdDebug p = new CmdDebug("");
        CIO io = new CIO();
        private void frmRemoteConfig_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        string savePath = String.Empty;
        private void frmRemoteConfig_Activated(object sender, System.EventArgs e)
        {
            activated = true;

        }

        private void btnConfig_Click(object sender, System.EventArgs e)
        {

            this.lbSelIO.Visible = true;
            this.cboRemoteID.Visible = true;
            this.cboRemoteID.SelectedIndex = 0;
            this.rdo7K.Visible = true;
            this.rdo87K.Visible = true;
            
            
           
        }

        public string assemName = String.Empty;
        public string assemVer = String.Empty;
        public string protoVer = String.Empty;


        short readCnt = 0;
        short wT = 0;
        string recStr = String.Empty;
        private void cboRemoteID_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            if (cboRemoteID.SelectedIndex > 0)
            {
                io = new CIO();

                io.useInterface = 0;
                io.useTimeout = 500;
                io.useParity = 0;
                io.useDataBit = 8;
                io.useStopBit = 1;
                io.FF = 0; io.useProtocol = 0;
                io.slotLocate = 0;
                io.module.configFirmware = String.Empty;
                io.module.ID = cboRemoteID.Text;
                io.isRemote = true;
                io.isOffline = true;
                // The port number is the text after the first three characters of the selected
                // entry, so a name like "COM12" gives 12; an entry without a number after those
                // three characters throws here.
                io.usePort = Convert.ToInt16(cboComport.Text.Substring(3));

                io.netAddress = 1;

                // The INIT* baud (code 6 for IDs starting with "7" or "t", 10 for all others) is
                // set before LoadModuleINI, which receives io by reference and can change it.
                io.useBaudrate = Utility.InitBaudrate(io.module.ID);


                bool initAct = Document.LoadModuleINI(io.module.ID, ref io);

                // Checking the first two characters throws on a one-character ID, and it runs
                // after LoadModuleINI, so this module type overrides whatever the INI set.
                if ((io.module.ID.Substring(0, 2) == "80") || (io.module.ID.Substring(0, 2) == "81"))
                    io.module.moduleType = 0;
                else
                    io.module.moduleType = -1;

                int InInitMode = 0;
                string searchedID = string.Empty;
                // SearchINITIO reports through InInitMode: 0 means a module answered and
                // searchedID holds its ID, and -1 is the case reported as the INIT* switch not
                // being at the Init side.
                bool initWork = Utility.SearchINITIO(io, ref searchedID, ref InInitMode);
                // isOffline is set again after the search so the later offline steps see the
                // module as offline whatever the search left it at.
                io.isOffline = true;
                string comfirmID = string.Empty;
                if (InInitMode == 0)
                {
                    // A module that answers with a different ID stops the setup here, before any
                    // commands are built, so the wrong model is not configured.
                    if (searchedID != cboRemoteID.Text)
                    {
                        comfirmID = "Searched Module found " + searchedID + " is not the same as Configure ID " + io.module.ID + "\n";
                        comfirmID += "\n";
                        comfirmID += "Please select the correct module ID\n";
                        comfirmID += "And try again.";
                        MessageBox.Show(comfirmID);
                        lbSelIO.Visible = false;
                        cboRemoteID.Visible = false;
                        this.rdo7K.Visible = false;
                        this.rdo87K.Visible = false;

                        return;
                    }
                }
                if (initWork == false)
                {
                    if (InInitMode == -1)
                    {
                        comfirmID = "Module INIT* switch is not at Init side,\n";
                        comfirmID += "or INIT* is not connected to GND, \n";
                        comfirmID += "Please set INIT* switch to Init side or connected to GND\n";
                        comfirmID += "And reset the power.";
                        MessageBox.Show(comfirmID);
                    }

                    lbSelIO.Visible = false;
                    cboRemoteID.Visible = false;
                    this.rdo7K.Visible = false;
                    this.rdo87K.Visible = false;

                }
                else
                {
                    try
                    {
                        // The command list is replaced before GetOffLineIO so that the empty check
                        // below only counts commands made for this model.
                        OffLineIO.AutoConfigCmd[0] = new List<string>();
                        io.remoteProtocol = io.supportedProtocol;
                       
                        OffLineIO.GetOffLineIO(io);
                    }
                    catch (Exception ex)
                    {
                        lbSelIO.Visible = false;
                        cboRemoteID.Visible = false;
                        this.rdo7K.Visible = false;
                        this.rdo87K.Visible = false;

                        EventCenter.Raise(ex.Message, "Select IO Not Support For " + cboRemoteID.Text);
                        cboRemoteID.SelectedIndex = -1;

                        return;
                    }

                    // An empty command list means the chosen model has no offline configuration,
                    // so the module screen is not opened.
                    if ((io == null) || (OffLineIO.AutoConfigCmd[0].Count == 0))
                    {
                        lbSelIO.Visible = false;
                        cboRemoteID.Visible = false;

                        this.rdo7K.Visible = false;
                        this.rdo87K.Visible = false;

                        EventCenter.Raise("Select IO", "Not Support For " + cboRemoteID.Text);

                        return;
                    }
                    try
                    {
                        io.netAddress = 1;
                        // The module's screen comes from a DLL under system\ioLib named by
                        // moduleDLL, which LoadModuleINI is expected to fill in; netAddress is set
                        // to 1 again just before it loads.
                        Utility.LoadIO(FileUtil.GetAppPath() + "\\system\\ioLib\\" + io.module.moduleDLL + ".dll", io, true);
                        lbSelIO.Visible = false;
                        cboRemoteID.Visible = false;
                        this.rdo7K.Visible = false;
                        this.rdo87K.Visible = false;
                    }
                    catch (Exception ex)
                    {
                        lbSelIO.Visible = false;
                        cboRemoteID.Visible = false;
                        this.rdo7K.Visible = false;
                        this.rdo87K.Visible = false;

                        EventCenter.Raise(ex.Message, "Load " + io.module.ID + " UI Failed ");
                        
                    }
                }
            }
        }
        static string[] SlotStatusStr = new string[20];
        static string[] CmdStatusStr = new string[6];
        static string configFile = String.Empty;

        #region event

        #region Load configuartion file event

        private void btnByFile_Click(object sender, System.EventArgs e)
        {
            try
            {
                opDlg = new OpenFileDialog();
                opDlg.InitialDirectory = Document.remoteConfigPath;
                if (opDlg.ShowDialog() == DialogResult.OK)
                {
                    // The comments and Next of an earlier file are hidden until this file's
                    // module is found in init mode.
                    ShowComment(false);
                    // The chosen path is split on backslashes (or the slashes of a Linux path)
                    // into the file name, kept in configFile, and its folder, joined again with
                    // the system separator as iniComment's save joins it, so that a save to the
                    // same folder and name keeps the file (OffLineIO.SaveSlotConfig).
                    string[] parts = opDlg.FileName.Split('\\', '/');
                    configFile = parts[parts.Length - 1];
                    string folder = string.Empty;
                    for (int i = 0; i < parts.Length - 1; i++)
                    {
                        folder = folder + parts[i] + Path.DirectorySeparatorChar;
                    }
                    Document.remoteConfigPath = folder;

                    // The folder is written under HKEY_LOCAL_MACHINE so the next run starts from
                    // it; writing there needs administrator rights, and without them the catch
                    // below ends the load and reports it.
                    start = Registry.LocalMachine;
                    programName = start.CreateSubKey(keyPathString);
                    programName.SetValue("Remote", Document.remoteConfigPath);
                    programName.Close();

                    io.usePort = Convert.ToInt16(cboComport.Text.Substring(3));
                    string moduleID = "";
                    // GetOfflineIOFromFile fills moduleID from the file, and that ID, not the
                    // combo box, is compared with the searched module below. A file it refuses
                    // (null) has emptied io's module; io stays for the next file.
                    if (OffLineIO.GetOfflineIOFromFile(io, Document.remoteConfigPath, configFile, ref moduleID) == null)
                    {
                        return;
                    }

                    bool initAct = Document.LoadModuleINI(io.module.ID, ref io);

                    if ((io.module.ID.Substring(0, 2) == "80") || (io.module.ID.Substring(0, 2) == "81"))
                        io.module.moduleType = 0;
                    else
                        io.module.moduleType = -1;





                    int InInitMode = 0;
                    string searchedID = string.Empty;
                    // A module in INIT* talks 9600 (7K, tM) or 115200, as on the select path,
                    // whatever baud the file holds; the file's baud is kept for the write.
                    int fileBaudrate = io.useBaudrate;
                    io.useBaudrate = Utility.InitBaudrate(io.module.ID);
                    bool initWork = Utility.SearchINITIO(io, ref searchedID, ref InInitMode);
                    io.useBaudrate = fileBaudrate;
                    io.isOffline = true;
                    string comfirmID = string.Empty;
                    // A module that answers with another ID stops the load before the comments are
                    // shown.
                    if (InInitMode == 0)
                    {
                        if (searchedID != moduleID)
                        {
                            comfirmID = "Searched Module found " + searchedID + " is not the same as Configure ID " + moduleID + "\n";
                            comfirmID += "\n";
                            comfirmID += "Please select the correct module ID\n";
                            comfirmID += "And try again.";
                            MessageBox.Show(comfirmID);
                            return;
                        }
                    }
                    // With no working init mode, the instruction about the INIT* switch is shown
                    // when SearchINITIO found the switch at its normal side (-1).
                    if (initWork == false)
                    {
                        if (InInitMode == -1)
                        {
                            comfirmID = "Module INIT* switch is not at Init side,\n";
                            comfirmID += "or INIT* is not connected to GND, \n";
                            comfirmID += "Please set INIT* switch to Init side or connected to GND\n";
                            comfirmID += "And reset the power.";
                            MessageBox.Show(comfirmID);
                        }

                    }
                    else
                    {
                        // Only a module found in init mode gets its file comments shown; the Next
                        // button then opens its screen.
                        ShowComment(true);
                    }


                }
            }
            catch (Exception exc)
            {
                EventCenter.Raise(exc.Message, "Load " + configFile + " Failed");
                return;
            }
        }

        /// <summary>
        /// Shows or hides the comment panel with its Next and Cancel buttons; showing it reloads
        /// the comments of configFile from remoteConfigPath and clears the INIComment list first.
        /// </summary>
        public void ShowComment(bool s)
        {
            this.lbComments.Visible = s;
            txtComment.Visible = s;
            this.btnOK.Visible = s;
            this.btnCancel.Visible = s;
            if (s == true)
            {
                this.txtComment.Text = "";
                OffLineIO.INIComment = new List<string>();
                List<string> commentStr = new List<string>();
                commentStr = OffLineIO.LoadRemoteComment(Document.remoteConfigPath, configFile);
                // Each comment line is followed by CRLF so the multiline box shows one line per
                // entry.
                if (commentStr.Count > 0)
                {
                    foreach (string jk in commentStr)
                        this.txtComment.Text += jk + "\r\n";
                }
            }
        }

        private void LoadVer()
        {
            this.lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            this.lstAbout.Items.Add(Utility.assemName + ".dll Version :" + Utility.assemVer);
            this.lstAbout.Items.Add(this.assemName + ".dll Version :" + this.assemVer);
        }


        private void btnOK_Click(object sender, System.EventArgs e)
        {
            ShowComment(false);

            if (io == null)
            {
                MessageBox.Show("Invalid Configuration file for " + configFile, "Load File Error");

                return;
            }

            try
            {
                // The file name and folder are stored on OffLineIO before the DLL loads, so the
                // module screen can find the file it came from.
                OffLineIO.oldFile = configFile;
                OffLineIO.oldPath = Document.remoteConfigPath;
                FileInfo fi = new FileInfo(Document.remoteConfigPath + configFile);
                io.isRemote = true;
               
                Utility.LoadIO(FileUtil.GetAppPath() + "\\system\\ioLib\\" + io.module.moduleDLL + ".dll", io, true);
            }
            catch (Exception k)
            {
                EventCenter.Raise(k.Message, "Load " + io.module.ID + " UI Failed ");

                return;
            }


        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            ShowComment(false);
        }

        #endregion
        #endregion event

        short maxAA = 255;
        short miniAA = 0;
        short port = 1;
        short useTimeout = 500;
        bool activated = false;

        private void tbAutoConfig_Click(object sender, EventArgs e)
        {
            ShowComment(false);
        }

        

        private void rdo7K_CheckedChanged(object sender, EventArgs e)
        {
            if (rdo7K.Checked)
            {
                // The list is cleared and "Select I/O" goes back at index 0, because the selection
                // handler treats only indexes above 0 as a model.
                cboRemoteID.Items.Clear();
                cboRemoteID.Items.Add("Select I/O");
                List<string> moduleList = IOList.Load7KList();
                foreach (string kon in moduleList)
                {
                    cboRemoteID.Items.Add(kon);
                }
            }
        }

        private void rdo87K_CheckedChanged(object sender, EventArgs e)
        {
            if (rdo87K.Checked)
            {
                cboRemoteID.Items.Clear();
                cboRemoteID.Items.Add("Select I/O");
                List<string> moduleList = IOList.Load87KList();
                foreach (string kon in moduleList)
                    cboRemoteID.Items.Add(kon);
            }
        }

    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;


namespace LANNOTRA
{
    /// <summary>
    /// Editor for the linear mapping of analog input channels. It handles the enable flag and, per
    /// channel, the source range [a,b] and target range [c,d], read and written through AIProtocol.
    /// </summary>
    public class LinearCtrl : UserControl
    {
        public String assemName = String.Empty;
        public String assemVer = String.Empty;
        public String protoVer = String.Empty;
        private bool OffLineFlag = false;

        /// <summary>
        /// Stays true until the first UpdateLinearMap call returns.
        /// </summary>
        bool firstLoop = true;
        /// <summary>
        /// Limits are indexed as [channel, type code]. Only channels 0 and 1 exist, and a byte code
        /// always fits in the 256 columns. Entries that were never assigned stay 0..0 and do not
        /// clamp.
        /// </summary>
        float[,] rangeL = new float[2, 256];
        float[,] rangeH = new float[2, 256];

        /// <summary>
        /// chTypeCode is kept as the baseline type per channel. UpdateLinearMap compares against
        /// it, and it also supplies the per-channel type for 87016 modules when the mapping is
        /// written.
        /// </summary>
        public LinearCtrl(CIO io, bool ifOffline, byte[] chTypeCode)
        {
            Assembly thisAssem = Assembly.GetExecutingAssembly();
            AssemblyName thisAssemName = thisAssem.GetName();
            assemName = thisAssemName.Name;
            assemVer = thisAssemName.Version.ToString();

            // Controls exist only after this call, and everything below touches them.
            InitializeComponent();

            gIO = io;

            // Only an 87016 gets the second set of channel boxes. Every other module shows channel
            // 0 only. The loops elsewhere still send any channel index above 0 through the channel
            // 1 boxes.
            if (gIO.module.ID == "87016")
            {
                // This test is an exact match, while the type lookups in UpdateLinear and
                // UpdateLinearMap accept any ID that contains "87016".
                lbLinearCh1.Visible = true;
                lbSrcLow1.Visible = true;
                lbSrcHigh1.Visible = true;
                lbTgtLow1.Visible = true;
                lbTgtHigh1.Visible = true;
                txtSourceLow1.Visible = true;
                txtSourceHigh1.Visible = true;
                txtTargetLow1.Visible = true;
                txtTargetHigh1.Visible = true;
            }
            else
            {
                // The hidden channel 1 boxes are still filled by GetLinearConfig and read by
                // UpdateLinear whenever aiCh is above 1.
                lbLinearCh1.Visible = false;
                lbSrcLow1.Visible = false;
                lbSrcHigh1.Visible = false;
                lbTgtLow1.Visible = false;
                lbTgtHigh1.Visible = false;
                txtSourceLow1.Visible = false;
                txtSourceHigh1.Visible = false;
                txtTargetLow1.Visible = false;
                txtTargetHigh1.Visible = false;

            }
            // Only stored. The offline tests in this class read gIO.isOffline instead.
            OffLineFlag = ifOffline;
            // The caller's array is kept, not copied, so the caller sees what UpdateLinearMap
            // writes into channelTypeCode.
            channelTypeCode = chTypeCode;
            // The enable state is read before the ranges. GetLinearEnable is what turns on the
            // checkbox handler, and only after that is the device state loaded.
            GetLinearEnable();
            // The ranges are read whether or not mapping is enabled.
            GetLinearConfig();

            // When the module configures itself automatically, the user cannot toggle or write the
            // mapping. The values are still read and shown.
            if (gIO.module.ru87K && gIO.module.autoConfig)
            {
                ckLinearMap.Enabled = false;
                btnConfigLinear.Enabled = false;
            }


        }

        /// <summary>
        /// Stays false while the checkbox is being set from device data. This keeps the
        /// CheckStateChanged handler from writing the value straight back to the device.
        /// </summary>
        bool activated = false;
        /// <summary>
        /// Mirrors the device's mapping state and decides whether the Set button is usable.
        /// </summary>
        bool enableLinearMap = false;
        /******Linear Signal Conversion Section***************************/


        //CONFIGURE THE LINEAR MAPPING CONFIG
        private void btnConfigLinear_Click(object sender, EventArgs e)
        {
           
                // Parse errors thrown by UpdateLinear are not caught here.
                UpdateLinear();
           
        }
        /// <summary>
        /// linear mapping button click to update.
        /// </summary>
        private void UpdateLinear()
        {

            // Writes the source and target range of every analog channel to the device. Before
            // each write, the source pair is ordered and clamped into the limits for that
            // channel's type. Nothing is written unless mapping is checked or the module is
            // offline.
            short rtn = 0;
            short chType = 0;
            CmdDebug cmdDebug = new CmdDebug("SetLinearModeStatus");
            // A failed write for one channel does not stop the later channels. Each status
            // replaces rtn, and none is returned.
            if (ckLinearMap.Checked || gIO.isOffline)
            {
                // On non-87016 modules all channels share one type code, gIO.TT. On an 87016 each
                // channel uses its own entry in channelTypeCode, so that array must hold at least
                // aiCh entries.
                for (short i = 0; i < gIO.module.aiCh; i++)
                {
                    //87016 CAN output individual channel offset and slope
                    if (gIO.module.ID.IndexOf("87016") < 0)
                        chType = gIO.TT;
                    else
                        chType = channelTypeCode[i];
                    // Limits are looked up under the code chosen above. On other modules that code
                    // is gIO.TT, so the limits apply only when gIO.TT equals the code
                    // UpdateLinearMap stored them under.
                    bool filled = rangeL[i, chType] != rangeH[i, chType];

                    // Channel 0 has its own boxes. Every later index reuses the channel 1 boxes.
                    if (i == 0)
                    {
                        

                        // The text must parse as a float. Convert.ToSingle throws on empty or
                        // non-numeric text and reads it using the current culture. A reversed pair
                        // is swapped first, so low <= high holds before the clamping. For example,
                        // a=5, b=-5 becomes a=-5, b=5.
                        if (Convert.ToSingle(txtSourceLow0.Text) > Convert.ToSingle(txtSourceHigh0.Text))
                        {
                            String temp = txtSourceLow0.Text;
                            txtSourceLow0.Text = txtSourceHigh0.Text;
                            txtSourceHigh0.Text = temp;

                        }
                        // The clamp only narrows the source range to [rangeL, rangeH]. Target
                        // values are sent unchecked. The text box is rewritten so the screen shows
                        // the value that is actually written.
                        if (filled && Convert.ToSingle(txtSourceLow0.Text) < rangeL[i, chType])
                            txtSourceLow0.Text = rangeL[i, chType].ToString();
                        if (filled && Convert.ToSingle(txtSourceHigh0.Text) > rangeH[i, chType])
                            txtSourceHigh0.Text = rangeH[i, chType].ToString();

                        
                        //create the description object for this command.

                        cmdDebug = new CmdDebug("SetLinearMapConfig_" + i.ToString());
                        // The values are parsed again from the text boxes, so the swapped and
                        // clamped text is what reaches the device.
                        rtn = AIProtocol.SetLinearMapConfig(gIO, ref cmdDebug, chType, i, Convert.ToSingle(txtSourceLow0.Text), Convert.ToSingle(txtSourceHigh0.Text), Convert.ToSingle(txtTargetLow0.Text), Convert.ToSingle(txtTargetHigh0.Text));
                    }
                    else
                    {
                        
                        // Same order, swap and clamp as channel 0, applied to the channel 1 boxes.
                        if (Convert.ToSingle(txtSourceLow1.Text) > Convert.ToSingle(txtSourceHigh1.Text))
                        {
                            String temp = txtSourceLow1.Text;
                            txtSourceLow1.Text = txtSourceHigh1.Text;
                            txtSourceHigh1.Text = temp;

                        }
                        if (filled && Convert.ToSingle(txtSourceLow1.Text) < rangeL[i, chType])
                            txtSourceLow1.Text = rangeL[i, chType].ToString();
                        if (filled && Convert.ToSingle(txtSourceHigh1.Text) > rangeH[i, chType])
                            txtSourceHigh1.Text = rangeH[i, chType].ToString();

                        
                        //create the description object for this command.
                        cmdDebug = new CmdDebug("SetLinearMapConfig_" + i.ToString());
                        // The channel index i is sent together with the text from the channel 1
                        // boxes.
                        rtn = AIProtocol.SetLinearMapConfig(gIO, ref cmdDebug, chType, i, Convert.ToSingle(txtSourceLow1.Text), Convert.ToSingle(txtSourceHigh1.Text), Convert.ToSingle(txtTargetLow1.Text), Convert.ToSingle(txtTargetHigh1.Text));
                    }
                }
            }

        }

        /// <summary>
        /// Sends the new enable state to the device only after construction has finished, and never
        /// while the state is being loaded from the device.
        /// </summary>
        private void ckLinearMap_CheckStateChanged(object sender, EventArgs e)
        {
            if (activated)
            {
                
                short rtn = 0;
                short i = 0;

                CmdDebug cmdDebug = new CmdDebug("SetLinearModeStatus");
                // Writes 1 when checked and 0 when unchecked.
                if (ckLinearMap.Checked)
                    rtn = AIProtocol.SetLinearModeStatus(gIO, ref cmdDebug, 1);
                else
                    rtn = AIProtocol.SetLinearModeStatus(gIO, ref cmdDebug, 0);
                // After a successful write, the device state is read back. This resyncs the
                // checkbox and the Set button. If the write fails, the checkbox keeps the user's
                // choice and is not reverted.
                if (rtn == 0)
                    GetLinearEnable();

            }
        }
        /// <summary>
        /// get linear mapping setting from device
        /// </summary>
        private void GetLinearEnable()
        {
            // Suppresses the CheckStateChanged handler while Checked is set from the device value.
            activated = false;

            CmdDebug cmdDebug = new CmdDebug("GetLinearMode");
            short i = 0;
            short status = 0;
            short rtn = AIProtocol.GetLinearModeStatus(gIO, ref cmdDebug, ref status);
            // When the read fails, the checkbox keeps its state and the button follows the last
            // known enableLinearMap, which starts false.
            if (rtn == 0)
            {
                if (status == 1)
                {
                    ckLinearMap.Checked = true;
                    enableLinearMap = true;
                }
                else
                {
                    enableLinearMap = false;
                    ckLinearMap.Checked = false;
                }
            }
            // The Set button is enabled only while mapping is known to be on.
            btnConfigLinear.Enabled = enableLinearMap;
            // From here on, user clicks on the checkbox are sent to the device.
            activated = true;
            
        }
        /// <summary>
        /// Get channel source and target, slice and offset linear mapping coeficientent
        /// </summary>
        private void GetLinearConfig()
        {
            
            // These variables are shared across iterations. Each channel's values come from its
            // own successful read.
            float sourceLow = 0, sourceHigh = 0, targetLow = 0, targetHigh = 0;
            CmdDebug cmdDebug;
            short rtn = 0;
            short i = 0;

            // Every index above 0 fills the channel 1 boxes, so with more channels the last
            // successful read is the one left showing.
            for (i = 0; i < gIO.module.aiCh; i++)
            {
                cmdDebug = new CmdDebug("GetLinearConfig_" + i.ToString());
                rtn = AIProtocol.GetLinearMapConfig(gIO, ref cmdDebug,i, ref sourceLow, ref sourceHigh, ref targetLow, ref targetHigh);
                // A failed read leaves that channel's boxes as they were.
                if (rtn == 0)
                {
                    if (i == 0)
                    {
                        // With protocol 0 the values are padded to three integer digits and three
                        // decimals. For example, 1.5 shows as "001.500" and -2.5 as "-002.500".
                        // Other protocols use the plain float text, such as "15000".
                        if (gIO.useProtocol == 0)
                        {
                            // This formatting and Convert.ToSingle in UpdateLinear both use the
                            // current culture, so the decimal separator survives the round trip.
                            // Larger values keep all their digits, so 1000.5 shows as "1000.500".
                            txtSourceLow0.Text = String.Format("{0:000.000}", sourceLow);
                            txtSourceHigh0.Text = String.Format("{0:000.000}", sourceHigh);
                            txtTargetLow0.Text = String.Format("{0:000.000}", targetLow);
                            txtTargetHigh0.Text = String.Format("{0:000.000}", targetHigh);
                        }
                        else
                        {
                            txtSourceLow0.Text = sourceLow.ToString();
                            txtSourceHigh0.Text = sourceHigh.ToString();
                            txtTargetLow0.Text = targetLow.ToString();
                            txtTargetHigh0.Text = targetHigh.ToString();
                        }
                        
                    }
                    else
                    {
                        if (gIO.useProtocol == 0)
                        {
                            txtSourceLow1.Text = String.Format("{0:000.000}", sourceLow);
                            txtSourceHigh1.Text = String.Format("{0:000.000}", sourceHigh);
                            txtTargetLow1.Text = String.Format("{0:000.000}", targetLow);
                            txtTargetHigh1.Text = String.Format("{0:000.000}", targetHigh);
                        }
                        else
                        {
                            txtSourceLow1.Text = sourceLow.ToString();
                            txtSourceHigh1.Text = sourceHigh.ToString();
                            txtTargetLow1.Text = targetLow.ToString();
                            txtTargetHigh1.Text = targetHigh.ToString();
                        }
                        
                    }
                }
            }
        }
        private byte[] channelTypeCode;
        private CIO gIO;
        /// <summary>
        /// Update linear mapping source range after device channel type changed
        /// </summary>
        /// <param name="chType"></param>
        public void UpdateLinearMap(Byte[] chType)
        {
            // On an 87016, chType needs aiCh entries; otherwise it needs at least one.
            // channelTypeCode needs aiCh entries in both cases.
            Byte CType=0;
            // Set by the first channel whose code differs, and never cleared within the call.
            bool isChanged = false;
            // Does nothing unless mapping is checked or the module is offline. In that case the
            // stored type codes are not updated either.
            if (ckLinearMap.Checked || gIO.isOffline)
            {
                for (short i = 0; i < gIO.module.aiCh; i++)
                {
                    // Only an 87016 uses a separate code per channel. All other modules take
                    // chType[0] for every channel.
                    if (gIO.module.ID.IndexOf("87016") < 0)
                        CType = chType[0];
                    else
                        CType = chType[i];
                    // The first call only records the codes in channelTypeCode. No reset or write
                    // happens on it, even if the codes differ from the constructor's.
                    if (!firstLoop)
                    {
                        if (CType != channelTypeCode[i])
                            isChanged = true;

                        // isChanged is not cleared between channels. Once one channel differs,
                        // every later channel in this call is also reset to its defaults.
                        if (isChanged)
                        {
                            // Protocol 0 uses engineering units (mV, V, mA). Other protocols use
                            // integer counts, so limits such as 15000 replace 15.
                            if (gIO.useProtocol < 1)
                            {
                               
                                // This engineering-unit branch is taken for every protocol value
                                // below 1, while GetLinearConfig pads only protocol 0. Codes
                                // without a case here, such as 7 or 14 and above, leave that
                                // channel's boxes and limits unchanged.
                                switch (CType)
                                {
                                    // Target values are set equal to the source values, which
                                    // gives an identity mapping over the type's full range. The
                                    // label tells the user the allowed [a,b].
                                    case 0://15mV
                                        rangeL[i, CType] = -15;
                                        rangeH[i, CType] = 15;

                                        if (i == 0)
                                        {
                                            // Defaults are written as plain text such as "15", not
                                            // in the padded form GetLinearConfig uses for protocol
                                            // 0.
                                            txtSourceHigh0.Text = "15";
                                            txtTargetHigh0.Text = "15";
                                            txtSourceLow0.Text = "-15";
                                            txtTargetLow0.Text = "-15";
                                            lbLinearCh0.Text = "[a,b] must between [-15.0, 15.0] mV";
                                        }
                                        else
                                        {
                                            txtSourceHigh1.Text = "15";
                                            txtTargetHigh1.Text = "15";
                                            txtSourceLow1.Text = "-15";
                                            txtTargetLow1.Text = "-15";
                                            lbLinearCh1.Text = "[a,b] must between [-15.0, 15.0] mV";
                                        }
                                        break;
                                    case 1://50mV
                                        rangeL[i, CType] = -50;
                                        rangeH[i, CType] = 50;
                                        if (i == 0)
                                        {
                                            txtSourceHigh0.Text = "50";
                                            txtTargetHigh0.Text = "50";
                                            txtSourceLow0.Text = "-50";
                                            txtTargetLow0.Text = "-50";
                                            lbLinearCh0.Text = "[a,b] must between [-50.0, 50.0] mV";
                                        }
                                        else
                                        {
                                            txtSourceHigh1.Text = "50";
                                            txtTargetHigh1.Text = "50";
                                            txtSourceLow1.Text = "-50";
                                            txtTargetLow1.Text = "-50";
                                            lbLinearCh1.Text = "[a,b] must between [-50.0, 50.0] mV";
                                        }
                                        break;
                                    case 2://100mV
                                        rangeL[i, CType] = -100;
                                        rangeH[i, CType] = 100;
                                        if (i == 0)
                                        {
                                            txtSourceHigh0.Text = "100";
                                            txtTargetHigh0.Text = "100";
                                            txtSourceLow0.Text = "-100";
                                            txtTargetLow0.Text = "-100";
                                            lbLinearCh0.Text = "[a,b] must between [-100.0, 100.0] mV";
                                        }
                                        else
                                        {
                                            txtSourceHigh1.Text = "100";
                                            txtTargetHigh1.Text = "100";
                                            txtSourceLow1.Text = "-100";
                                            txtTargetLow1.Text = "-100";
                                            lbLinearCh1.Text = "[a,b] must between [-100.0, 100.0] mV";
                                        }
                                        break;
                                    case 3://500mV
                                    // Codes 3 and 11 share the ±500 range.
                                    case 11:
                                        rangeL[i, CType] = -500;
                                        rangeH[i, CType] = 500;
                                        if (i == 0)
                                        {
                                            txtSourceHigh0.Text = "500";
                                            txtTargetHigh0.Text = "500";
                                            txtSourceLow0.Text = "-500";
                                            txtTargetLow0.Text = "-500";
                                            lbLinearCh0.Text = "[a,b] must between [-500.0, 500.0] mV";
                                        }
                                        else
                                        {
                                            txtSourceHigh1.Text = "500";
                                            txtTargetHigh1.Text = "500";
                                            txtSourceLow1.Text = "-500";
                                            txtTargetLow1.Text = "-500";
                                            lbLinearCh1.Text = "[a,b] must between [-500.0, 500.0] mV";
                                        }
                                        break;
                                    case 4://1.0V
                                    // Codes 4 and 10 share the ±1 range.
                                    case 10://1.0V
                                        rangeL[i, CType] = -1;
                                        rangeH[i, CType] = 1;
                                        if (i == 0)
                                        {
                                            txtSourceHigh0.Text = "1";
                                            txtTargetHigh0.Text = "1";
                                            txtSourceLow0.Text = "-1";
                                            txtTargetLow0.Text = "-1";
                                            lbLinearCh0.Text = "[a,b] must between [-1.0, 1.0] V";
                                        }
                                        else
                                        {
                                            txtSourceHigh1.Text = "1";
                                            txtTargetHigh1.Text = "1";
                                            txtSourceLow1.Text = "-1";
                                            txtTargetLow1.Text = "-1";
                                            lbLinearCh1.Text = "[a,b] must between [-1.0, 1.0] V";
                                        }
                                        break;
                                    case 5://2.5V
                                        rangeL[i, CType] = -2.5f;
                                        rangeH[i, CType] = 2.5f;
                                        if (i == 0)
                                        {
                                            txtSourceHigh0.Text = "2.5";
                                            txtTargetHigh0.Text = "2.5";
                                            txtSourceLow0.Text = "-2.5";
                                            txtTargetLow0.Text = "-2.5";
                                            lbLinearCh0.Text = "[a,b] must between [-2.5, 2.5] V";
                                        }
                                        else
                                        {
                                            txtSourceHigh1.Text = "2.5";
                                            txtTargetHigh1.Text = "2.5";
                                            txtSourceLow1.Text = "-2.5";
                                            txtTargetLow1.Text = "-2.5";
                                            lbLinearCh1.Text = "[a,b] must between [-2.5, 2.5] V";
                                        }
                                        break;
                                    case 6://20mA
                                    // Codes 6 and 13 share the ±20 range.
                                    case 13://20mA
                                        rangeL[i, CType] = -20;
                                        rangeH[i, CType] = 20;
                                        if (i == 0)
                                        {
                                            txtSourceHigh0.Text = "20";
                                            txtTargetHigh0.Text = "20";
                                            txtSourceLow0.Text = "-20";
                                            txtTargetLow0.Text = "-20";
                                            lbLinearCh0.Text = "[a,b] must between [-20.0, 20.0] mA";
                                        }
                                        else
                                        {
                                            txtSourceHigh1.Text = "20";
                                            txtTargetHigh1.Text = "20";
                                            txtSourceLow1.Text = "-20";
                                            txtTargetLow1.Text = "-20";
                                            lbLinearCh1.Text = "[a,b] must between [-20.0, 20.0] mA"; 
                                        }
                                        break;
                                    // Codes 8, 9 and 12 only rewrite the channel 0 boxes. For a
                                    // later channel only the limits are updated.
                                    case 8://+/-10V
                                        rangeL[i, CType] = -10;
                                        rangeH[i, CType] = 10;
                                        if (i == 0)
                                        {
                                            txtSourceHigh0.Text = "10";
                                            txtTargetHigh0.Text = "10";
                                            txtSourceLow0.Text = "-10";
                                            txtTargetLow0.Text = "-10";
                                            lbLinearCh0.Text = "[a,b] must between [-10.0, 10.0] V";
                                        }
                                        break;
                                    case 9://+/-5V
                                        rangeL[i, CType] = -5;
                                        rangeH[i, CType] = 5;
                                        if (i == 0)
                                        {
                                            txtSourceHigh0.Text = "5";
                                            txtTargetHigh0.Text = "5";
                                            txtSourceLow0.Text = "-5";
                                            txtTargetLow0.Text = "-5";
                                            lbLinearCh0.Text = "[a,b] must between [-5.0, 5.0] V";
                                        }
                                        break;
                                    case 12://150V
                                        rangeL[i, CType] = -150;
                                        rangeH[i, CType] = 150;
                                        if (i == 0)
                                        {
                                            txtSourceHigh0.Text = "150";
                                            txtTargetHigh0.Text = "150";
                                            txtSourceLow0.Text = "-150";
                                            txtTargetLow0.Text = "-150";
                                            lbLinearCh0.Text = "[a,b] must between [-150.0, 150.0] V";
                                        }
                                        break;
                                }
                                
                            }
                            else
                            {
                                // Only codes 0–6 have count ranges here. Any other code leaves the
                                // boxes and limits unchanged.
                                switch (CType)
                                {
                                    case 0://15mV
                                        rangeL[i, CType] = -15000;
                                        rangeH[i, CType] = 15000;

                                        if (i == 0)
                                        {
                                            txtSourceHigh0.Text = "15000";
                                            txtTargetHigh0.Text = "15000";
                                            txtSourceLow0.Text = "-15000";
                                            txtTargetLow0.Text = "-15000";
                                            lbLinearCh0.Text = "[a,b] must between [-15000, 15000] ";
                                        }
                                        else
                                        {
                                            txtSourceHigh1.Text = "15000";
                                            txtTargetHigh1.Text = "15000";
                                            txtSourceLow1.Text = "-15000";
                                            txtTargetLow1.Text = "-15000";
                                            lbLinearCh1.Text = "[a,b] must between [-15000, 15000] ";
                                        }
                                        break;
                                    case 1://50mV
                                        // In this count table, codes 1 and 3 share ±5000, and
                                        // codes 2 and 4 share ±10000.
                                        rangeL[i, CType] = -5000;
                                        rangeH[i, CType] = 5000;
                                        if (i == 0)
                                        {
                                            txtSourceHigh0.Text = "5000";
                                            txtTargetHigh0.Text = "5000";
                                            txtSourceLow0.Text = "-5000";
                                            txtTargetLow0.Text = "-5000";
                                            lbLinearCh0.Text = "[a,b] must between [-5000, 5000] ";
                                        }
                                        else
                                        {
                                            txtSourceHigh1.Text = "5000";
                                            txtTargetHigh1.Text = "5000";
                                            txtSourceLow1.Text = "-5000";
                                            txtTargetLow1.Text = "-5000";
                                            lbLinearCh1.Text = "[a,b] must between [-5000, 5000] ";
                                        }
                                        break;
                                    case 2://100mV
                                        rangeL[i, CType] = -10000;
                                        rangeH[i, CType] = 10000;
                                        if (i == 0)
                                        {
                                            txtSourceHigh0.Text = "10000";
                                            txtTargetHigh0.Text = "10000";
                                            txtSourceLow0.Text = "-10000";
                                            txtTargetLow0.Text = "-10000";
                                            lbLinearCh0.Text = "[a,b] must between [-10000, 10000] ";
                                        }
                                        else
                                        {
                                            txtSourceHigh1.Text = "10000";
                                            txtTargetHigh1.Text = "10000";
                                            txtSourceLow1.Text = "-10000";
                                            txtTargetLow1.Text = "-10000";
                                            lbLinearCh1.Text = "[a,b] must between [-10000, 10000] ";
                                        }
                                        break;
                                    case 3://500mV
                                        rangeL[i, CType] = -5000;
                                        rangeH[i, CType] = 5000;
                                        if (i == 0)
                                        {
                                            txtSourceHigh0.Text = "5000";
                                            txtTargetHigh0.Text = "5000";
                                            txtSourceLow0.Text = "-5000";
                                            txtTargetLow0.Text = "-5000";
                                            lbLinearCh0.Text = "[a,b] must between [-5000, 5000] ";
                                        }
                                        else
                                        {
                                            txtSourceHigh1.Text = "5000";
                                            txtTargetHigh1.Text = "5000";
                                            txtSourceLow1.Text = "-5000";
                                            txtTargetLow1.Text = "-5000";
                                            lbLinearCh1.Text = "[a,b] must between [-5000, 5000] ";
                                        }
                                        break;
                                    case 4://1.0V
                                        rangeL[i, CType] = -10000;
                                        rangeH[i, CType] = 10000;
                                        if (i == 0)
                                        {
                                            txtSourceHigh0.Text = "10000";
                                            txtTargetHigh0.Text = "10000";
                                            txtSourceLow0.Text = "-10000";
                                            txtTargetLow0.Text = "-10000";
                                            lbLinearCh0.Text = "[a,b] must between [-10000, 10000] ";
                                        }
                                        else
                                        {
                                            txtSourceHigh1.Text = "10000";
                                            txtTargetHigh1.Text = "10000";
                                            txtSourceLow1.Text = "-10000";
                                            txtTargetLow1.Text = "-10000";
                                            lbLinearCh1.Text = "[a,b] must between [-10000, 10000] ";
                                        }
                                        break;
                                    case 5://2.5V
                                        rangeL[i, CType] = -25000;
                                        rangeH[i, CType] = 25000;
                                        if (i == 0)
                                        {
                                            txtSourceHigh0.Text = "25000";
                                            txtTargetHigh0.Text = "25000";
                                            txtSourceLow0.Text = "-25000";
                                            txtTargetLow0.Text = "-25000";
                                            lbLinearCh0.Text = "[a,b] must between [-25000, 25000] ";
                                        }
                                        else
                                        {
                                            txtSourceHigh1.Text = "25000";
                                            txtTargetHigh1.Text = "25000";
                                            txtSourceLow1.Text = "-25000";
                                            txtTargetLow1.Text = "-25000";
                                            lbLinearCh1.Text = "[a,b] must between [-25000, 25000] ";
                                        }
                                        break;
                                    case 6://20mA
                                        rangeL[i, CType] = -20000;
                                        rangeH[i, CType] = 20000;
                                        if (i == 0)
                                        {
                                            txtSourceHigh0.Text = "20000";
                                            txtTargetHigh0.Text = "20000";
                                            txtSourceLow0.Text = "-20000";
                                            txtTargetLow0.Text = "-20000";
                                            lbLinearCh0.Text = "[a,b] must between [-20000, 20000] ";
                                        }
                                        else
                                        {
                                            txtSourceHigh1.Text = "20000";
                                            txtTargetHigh1.Text = "20000";
                                            txtSourceLow1.Text = "-20000";
                                            txtTargetLow1.Text = "-20000";
                                            lbLinearCh1.Text = "[a,b] must between [-20000, 20000] ";
                                        }
                                        break;
                                }

                            }
                        }
                                // Under the count protocols this runs on every call after the first,
                                // whether or not a type changed. For codes 0–6, the count limits set
                                // here are the values left in rangeL/rangeH. Protocol 0 keeps the
                                // engineering-unit limits set above.
                                if (gIO.useProtocol >= 1)
                                switch (CType)
                                {
                                    case 0://0-+/-15mv
                                        rangeL[i, CType] = -15000;
                                        rangeH[i, CType] = 15000;

                                        break;
                                    case 1://1-+/-50mv
                                        rangeL[i, CType] = -5000;
                                        rangeH[i, CType] = 5000;

                                        break;
                                    case 2://2-+/-100 mv
                                        rangeL[i, CType] = -10000;
                                        rangeH[i, CType] = 10000;

                                        break;
                                    case 3://3-+/-500mv
                                        rangeL[i, CType] = -5000;
                                        rangeH[i, CType] = 5000;

                                        break;
                                    case 4://4-1.0V
                                        rangeL[i, CType] = -10000;
                                        rangeH[i, CType] = 10000;
                                        break;
                                    case 5://5-+/-25000
                                        rangeL[i, CType] = -25000;
                                        rangeH[i, CType] = 25000;
                                        break;
                                    case 6://6-+/-20mA
                                        rangeL[i, CType] = -20000;
                                        rangeH[i, CType] = 20000;
                                        break;

                                }
                        
                    }
                    // The current code becomes the baseline for the next comparison, and for the
                    // type used in UpdateLinear.
                    channelTypeCode[i] = CType;
                }

                    // Rewriting happens once, after all channels are processed, so the device gets
                    // the new boxes and the updated limits together.
                    if (isChanged)
                    {

                        // UpdateLinear tests the same condition as the block around this call, so
                        // its writes always run here. Its parse errors propagate to whoever called
                        // UpdateLinearMap.
                        UpdateLinear();
                }
            }
            // Cleared only after a call completes, so the second call is the first one that can
            // reset ranges.
            if (firstLoop)firstLoop = false;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard designer dispose. Components held in the container are released only when
        /// disposing is true.
        /// </summary>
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
            this.lbLinearCh1 = new System.Windows.Forms.Label();
            this.txtSourceLow1 = new System.Windows.Forms.TextBox();
            this.txtSourceHigh1 = new System.Windows.Forms.TextBox();
            this.txtTargetLow1 = new System.Windows.Forms.TextBox();
            this.txtTargetHigh1 = new System.Windows.Forms.TextBox();
            this.lbTgtHigh1 = new System.Windows.Forms.Label();
            this.lbTgtLow1 = new System.Windows.Forms.Label();
            this.lbSrcHigh1 = new System.Windows.Forms.Label();
            this.lbSrcLow1 = new System.Windows.Forms.Label();
            this.lbLinearCh0 = new System.Windows.Forms.Label();
            this.btnConfigLinear = new System.Windows.Forms.Button();
            this.ckLinearMap = new System.Windows.Forms.CheckBox();
            this.txtSourceLow0 = new System.Windows.Forms.TextBox();
            this.txtSourceHigh0 = new System.Windows.Forms.TextBox();
            this.txtTargetLow0 = new System.Windows.Forms.TextBox();
            this.txtTargetHigh0 = new System.Windows.Forms.TextBox();
            this.lbTgtHigh0 = new System.Windows.Forms.Label();
            this.lbTgtLow0 = new System.Windows.Forms.Label();
            this.lbSrcHigh0 = new System.Windows.Forms.Label();
            this.lbSrcLow0 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbLinearCh1
            // 
            this.lbLinearCh1.Location = new System.Drawing.Point(16, 136);
            this.lbLinearCh1.Name = "lbLinearCh1";
            this.lbLinearCh1.Size = new System.Drawing.Size(487, 20);
            this.lbLinearCh1.Text = "CH:1";
            // 
            // txtSourceLow1
            // 
            this.txtSourceLow1.Location = new System.Drawing.Point(167, 157);
            this.txtSourceLow1.Name = "txtSourceLow1";
            this.txtSourceLow1.Size = new System.Drawing.Size(85, 23);
            this.txtSourceLow1.TabIndex = 46;
            // 
            // txtSourceHigh1
            // 
            this.txtSourceHigh1.Location = new System.Drawing.Point(167, 181);
            this.txtSourceHigh1.Name = "txtSourceHigh1";
            this.txtSourceHigh1.Size = new System.Drawing.Size(85, 23);
            this.txtSourceHigh1.TabIndex = 45;
            // 
            // txtTargetLow1
            // 
            this.txtTargetLow1.Location = new System.Drawing.Point(418, 157);
            this.txtTargetLow1.Name = "txtTargetLow1";
            this.txtTargetLow1.Size = new System.Drawing.Size(87, 23);
            this.txtTargetLow1.TabIndex = 44;
            // 
            // txtTargetHigh1
            // 
            this.txtTargetHigh1.Location = new System.Drawing.Point(419, 181);
            this.txtTargetHigh1.Name = "txtTargetHigh1";
            this.txtTargetHigh1.Size = new System.Drawing.Size(87, 23);
            this.txtTargetHigh1.TabIndex = 43;
            // 
            // lbTgtHigh1
            // 
            this.lbTgtHigh1.Location = new System.Drawing.Point(265, 183);
            this.lbTgtHigh1.Name = "lbTgtHigh1";
            this.lbTgtHigh1.Size = new System.Drawing.Size(148, 21);
            this.lbTgtHigh1.Text = "Target  High Value (d):";
            // 
            // lbTgtLow1
            // 
            this.lbTgtLow1.Location = new System.Drawing.Point(266, 160);
            this.lbTgtLow1.Name = "lbTgtLow1";
            this.lbTgtLow1.Size = new System.Drawing.Size(141, 21);
            this.lbTgtLow1.Text = "Target  Low Value (c):";
            // 
            // lbSrcHigh1
            // 
            this.lbSrcHigh1.Location = new System.Drawing.Point(14, 183);
            this.lbSrcHigh1.Name = "lbSrcHigh1";
            this.lbSrcHigh1.Size = new System.Drawing.Size(147, 21);
            this.lbSrcHigh1.Text = "Source High Value (b):";
            // 
            // lbSrcLow1
            // 
            this.lbSrcLow1.Location = new System.Drawing.Point(16, 160);
            this.lbSrcLow1.Name = "lbSrcLow1";
            this.lbSrcLow1.Size = new System.Drawing.Size(141, 21);
            this.lbSrcLow1.Text = "Source Low Value (a):";
            // 
            // lbLinearCh0
            // 
            this.lbLinearCh0.Location = new System.Drawing.Point(16, 44);
            this.lbLinearCh0.Name = "lbLinearCh0";
            this.lbLinearCh0.Size = new System.Drawing.Size(487, 20);
            this.lbLinearCh0.Text = "CH:0";
            // 
            // btnConfigLinear
            // 
            this.btnConfigLinear.Location = new System.Drawing.Point(14, 223);
            this.btnConfigLinear.Name = "btnConfigLinear";
            this.btnConfigLinear.Size = new System.Drawing.Size(129, 30);
            this.btnConfigLinear.TabIndex = 42;
            this.btnConfigLinear.Text = "Set Linear Mapping";
            this.btnConfigLinear.Click += new System.EventHandler(this.btnConfigLinear_Click);
            // 
            // ckLinearMap
            // 
            this.ckLinearMap.Location = new System.Drawing.Point(12, 9);
            this.ckLinearMap.Name = "ckLinearMap";
            this.ckLinearMap.Size = new System.Drawing.Size(169, 23);
            this.ckLinearMap.TabIndex = 41;
            this.ckLinearMap.Text = "Enable Linear Mapping";
            this.ckLinearMap.CheckStateChanged += new System.EventHandler(this.ckLinearMap_CheckStateChanged);
            // 
            // txtSourceLow0
            // 
            this.txtSourceLow0.Location = new System.Drawing.Point(165, 65);
            this.txtSourceLow0.Name = "txtSourceLow0";
            this.txtSourceLow0.Size = new System.Drawing.Size(85, 23);
            this.txtSourceLow0.TabIndex = 40;
            // 
            // txtSourceHigh0
            // 
            this.txtSourceHigh0.Location = new System.Drawing.Point(165, 89);
            this.txtSourceHigh0.Name = "txtSourceHigh0";
            this.txtSourceHigh0.Size = new System.Drawing.Size(85, 23);
            this.txtSourceHigh0.TabIndex = 39;
            // 
            // txtTargetLow0
            // 
            this.txtTargetLow0.Location = new System.Drawing.Point(416, 67);
            this.txtTargetLow0.Name = "txtTargetLow0";
            this.txtTargetLow0.Size = new System.Drawing.Size(87, 23);
            this.txtTargetLow0.TabIndex = 38;
            // 
            // txtTargetHigh0
            // 
            this.txtTargetHigh0.Location = new System.Drawing.Point(416, 91);
            this.txtTargetHigh0.Name = "txtTargetHigh0";
            this.txtTargetHigh0.Size = new System.Drawing.Size(87, 23);
            this.txtTargetHigh0.TabIndex = 37;
            // 
            // lbTgtHigh0
            // 
            this.lbTgtHigh0.Location = new System.Drawing.Point(263, 91);
            this.lbTgtHigh0.Name = "lbTgtHigh0";
            this.lbTgtHigh0.Size = new System.Drawing.Size(148, 21);
            this.lbTgtHigh0.Text = "Target  High Value (d):";
            // 
            // lbTgtLow0
            // 
            this.lbTgtLow0.Location = new System.Drawing.Point(264, 67);
            this.lbTgtLow0.Name = "lbTgtLow0";
            this.lbTgtLow0.Size = new System.Drawing.Size(141, 21);
            this.lbTgtLow0.Text = "Target  Low Value (c):";
            // 
            // lbSrcHigh0
            // 
            this.lbSrcHigh0.Location = new System.Drawing.Point(12, 91);
            this.lbSrcHigh0.Name = "lbSrcHigh0";
            this.lbSrcHigh0.Size = new System.Drawing.Size(147, 21);
            this.lbSrcHigh0.Text = "Source High Value (b):";
            // 
            // lbSrcLow0
            // 
            this.lbSrcLow0.Location = new System.Drawing.Point(14, 67);
            this.lbSrcLow0.Name = "lbSrcLow0";
            this.lbSrcLow0.Size = new System.Drawing.Size(141, 21);
            this.lbSrcLow0.Text = "Source Low Value (a):";
            // 
            // LinearCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbLinearCh1);
            this.Controls.Add(this.txtSourceLow1);
            this.Controls.Add(this.txtSourceHigh1);
            this.Controls.Add(this.txtTargetLow1);
            this.Controls.Add(this.txtTargetHigh1);
            this.Controls.Add(this.lbTgtHigh1);
            this.Controls.Add(this.lbTgtLow1);
            this.Controls.Add(this.lbSrcHigh1);
            this.Controls.Add(this.lbSrcLow1);
            this.Controls.Add(this.lbLinearCh0);
            this.Controls.Add(this.btnConfigLinear);
            this.Controls.Add(this.ckLinearMap);
            this.Controls.Add(this.txtSourceLow0);
            this.Controls.Add(this.txtSourceHigh0);
            this.Controls.Add(this.txtTargetLow0);
            this.Controls.Add(this.txtTargetHigh0);
            this.Controls.Add(this.lbTgtHigh0);
            this.Controls.Add(this.lbTgtLow0);
            this.Controls.Add(this.lbSrcHigh0);
            this.Controls.Add(this.lbSrcLow0);
            this.Name = "linearCtrl";
            this.Size = new System.Drawing.Size(561, 264);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lbLinearCh1;
        private System.Windows.Forms.TextBox txtSourceLow1;
        private System.Windows.Forms.TextBox txtSourceHigh1;
        private System.Windows.Forms.TextBox txtTargetLow1;
        private System.Windows.Forms.TextBox txtTargetHigh1;
        private System.Windows.Forms.Label lbTgtHigh1;
        private System.Windows.Forms.Label lbTgtLow1;
        private System.Windows.Forms.Label lbSrcHigh1;
        private System.Windows.Forms.Label lbSrcLow1;
        private System.Windows.Forms.Label lbLinearCh0;
        private System.Windows.Forms.Button btnConfigLinear;
        private System.Windows.Forms.CheckBox ckLinearMap;
        private System.Windows.Forms.TextBox txtSourceLow0;
        private System.Windows.Forms.TextBox txtSourceHigh0;
        private System.Windows.Forms.TextBox txtTargetLow0;
        private System.Windows.Forms.TextBox txtTargetHigh0;
        private System.Windows.Forms.Label lbTgtHigh0;
        private System.Windows.Forms.Label lbTgtLow0;
        private System.Windows.Forms.Label lbSrcHigh0;
        private System.Windows.Forms.Label lbSrcLow0;

    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace LANNOTRA
{
    /// <summary>
    /// Dip Switch UI component.
    /// <para>You should call the "UpdateDipSwich" function to draw dip switch status after parsed the response of hardware. </para>
    /// <para>You also can set the color of ON/OFF, and change the number that positioned on the right side. </para>
    /// </summary>
    public partial class dipSwCtrl : UserControl
    {
        public string assemName = String.Empty;
        public string assemVer = String.Empty;
        public string protoVer = String.Empty;
        private CIO gIO;
        private Label[] lbBar;
        private Label[] lbSwitch;
        private Label[] lbIndex;
        private bool OffLineFlag = false;
        private bool actived = false;
        private bool leftSide = false;
        private int ONPos = 0;
        private int OFFPos = 0;
        private int dipCount = 0;

        /// <summary>
        /// These hold the values from the last successful read and are used to detect changes.
        /// </summary>
        private bool preHardwareBit = false;
        private int preDataformat = 0;
        private int preTypeCode = 0;

        private bool firstUpdate = true;

        public dipSwCtrl(CIO io, bool ifOffline, int height, int dipCnt, Color bColor)
        {
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemName = assem.GetName();
            this.assemName = assemName.Name;
            this.assemVer = assemName.Version.ToString();

            //UI init start
            InitializeComponent();

            gIO = io;
            OffLineFlag = ifOffline;
            dipCount = dipCnt;

            //resize height
            this.Height = height;

            // ZT-2060, ZT-2052 and LC504 put ON at the left end of each bar; every other module
            // puts it at the right end.
            if ((io.module.ID == "ZT-2060") || (io.module.ID == "ZT-2052") || (gIO.module.ID == "LC504"))
            {
                leftSide = false;
            }
            else
            {
                leftSide = true;
            }

            //palce the label n the bottom
            if (!leftSide) lbON.Location = new Point(0, height - 23);
            else lbON.Location = new Point(this.Width - lbON.Width - 2, height - 23);


            if (gIO.module.ID == "LC504")
            {
                // With lbON still at height - 23, this puts the bottom of the rotary picture at
                // the bottom edge of the control. lbON then moves to just above the picture, so
                // the switch rows sit above it.
                pRotary.Top = lbON.Top - pRotary.Height + 23;
                lbON.Top = pRotary.Top - 22;
                pRotary.Visible = true;
            }
            else pRotary.Visible = false;


            lbON.BackColor = bColor;
            this.BackColor = bColor;

            //allocate the memory for array
            lbBar = new Label[dipCnt];
            lbSwitch = new Label[dipCnt];
            lbIndex = new Label[dipCnt];

            //calc how many height and the height of each dip
            int space;
            int distance;

            // The space between the title (plus a 15-pixel gap) and lbON is split evenly, and
            // integer division drops the remainder. Example: height 433 without the rotary gives
            // lbON.Top 410 and space 410 - 36 = 374, so 12 dips get 31 pixels each. dipCnt must be
            // above zero.
            space = lbON.Top - (lbDipTitle.Top + lbDipTitle.Height + 15);
            distance = space / dipCnt;

            //***Bar & Switch***//

            int index;


            for (index = 0; index < dipCnt; index++)
            {
                //allocate memory
                lbIndex[index] = new Label();
                lbBar[index] = new Label();
                lbSwitch[index] = new Label();


                lbIndex[index].Size = new Size(28, 20);
                lbIndex[index].ForeColor = Color.White;
                if (gIO.module.ID == "LC504") lbIndex[index].Text = ((dipCount - index)).ToString();
                else lbIndex[index].Text = ((index + 1)).ToString();

                lbSwitch[index].Size = new Size(15, 18);
                lbSwitch[index].BackColor = Color.White;

                lbBar[index].Size = new Size(30, 8);
                lbBar[index].BackColor = Color.White;

                this.Controls.Add(lbIndex[index]);
                this.Controls.Add(lbBar[index]);
                this.Controls.Add(lbSwitch[index]);


                //Since dip index seen from top view, calc from bottom
                lbBar[index].Location = new Point(10, lbON.Top - ((index + 1) * distance));
                lbIndex[index].Location = new Point(50, lbON.Top - ((index + 1) * distance));


                if (!leftSide)
                {
                    lbSwitch[index].Location = new Point(lbBar[index].Left, lbBar[index].Top - 5);
                    // Every bar has the same Left and width, so the values left by the last pass
                    // hold for all switches.
                    ONPos = lbSwitch[index].Left;
                    OFFPos = lbBar[index].Left + lbBar[index].Width - lbSwitch[index].Width;
                }
                else
                {
                    lbSwitch[index].Location = new Point((lbBar[index].Left + lbBar[index].Width - lbSwitch[index].Width), lbBar[index].Top - 5);
                    ONPos = lbSwitch[index].Left;
                    OFFPos = lbBar[index].Left;
                }


            }
        }

        /// <summary>
        /// This will send the "ReadDipSwitch" request to hardware, parse the response, then redraw the dip switch UI
        /// </summary>
        /// <param name="dipArr"> input, you should declare a buffer for retrive the response</param>
        /// <param name="aa">the A + A config, refer to user's manual, set zero if you didn't known what this argument is </param>
        /// <param name="hardwareConfig">refer to user's manual, set true if you didn't known what this argument is</param>
        /// <param name="dataformat">refer to user's manual, set 0 if you didn't known what this argument is</param>
        /// <param name="typeCode">refer to user's manual</param>
        /// <param name="needUpdate">When this been set, it means there are some change(s) was detected, you should parse other argument such as "typecode" </param>
        public void UpdateDipSwich(byte[] dipArr, ref int aa, ref bool hardwareConfig, ref int dataformat,
                                 ref int typeCode, ref bool needUpdate)
        {

            short err = 0;
            CmdDebug cmdDbg = new CmdDebug("ReadDipSwitch");
            short rotaryDipSW = 0, modTypeCode = 0;
            int index = 0;



            err = Protocol.ReadDipSW(gIO, ref cmdDbg, ref rotaryDipSW, dipArr);

            // On a failed read nothing is redrawn and no ref argument is written, so needUpdate
            // keeps the caller's value.
            if (err == 0)
            {
                // Only bits 4-7 of the low byte are used, giving 0-15, one value for each of the
                // 16 images in imgList. Example: 0x35 gives 3.
                byte pos = (byte)(((byte)rotaryDipSW & 0xF0) >> 4);
                pRotary.Image = imgList.Images[pos];

                if (gIO.module.ID == "LC504")
                {
                    // dipArr[3] down to dipArr[0] drive lbSwitch[0] to lbSwitch[3], so this module
                    // needs at least four switches. dataformat and typeCode are not written on
                    // this path.
                    for (index = 3; index >= 0; index--)
                    {
                        if (dipArr[index] == 1) lbSwitch[3 - index].Left = ONPos;
                        else lbSwitch[3 - index].Left = OFFPos;
                    }

                    if (dipArr[1] == 1) hardwareConfig = true;
                    else hardwareConfig = false;

                }
                else
                {
                    for (index = 0; index < 5; index++)
                    {
                        aa += dipArr[index] << index;
                    }

                    // On this path dipArr must hold at least dipCount + 4 entries, and 16 when
                    // dipCount is 12.
                    if (dipArr[11] == 1) hardwareConfig = true;
                    else hardwareConfig = false;

                    if (dipArr[12] == 1) dataformat = 2;
                    else dataformat = 0;

                    // With any other count, typeCode keeps the caller's value.
                    if (dipCount == 12)
                    {
                        // Bits 13-15 form a 3-bit value with bit 13 lowest. Example: 1, 0, 1 gives
                        // 5, which ZBTypeCodeConvert turns into 10 for ZT-2026.
                        for (index = 13; index < 16; index++)
                        {
                            modTypeCode = (short)(modTypeCode + (dipArr[index] << (index - 13)));
                        }
                        typeCode = ZBTypeCodeConvert(modTypeCode);
                    }


                    //switch 1-12
                    for (index = 4; index < (dipCount + 4); index++)
                    {
                        if (dipArr[index] == 1) lbSwitch[index - 4].Left = ONPos;
                        else lbSwitch[index - 4].Left = OFFPos;
                    }


                }
                // The first successful read always reports a change. Later reads report one only
                // when the type code, hardware bit or data format differs from the previous
                // successful read.
                if (firstUpdate)
                {
                    needUpdate = true;
                    firstUpdate = false;
                }
                else
                {
                    if ((preTypeCode != typeCode) || (preHardwareBit != hardwareConfig) || (preDataformat != dataformat))
                    {
                        needUpdate = true;
                    }
                    else
                    {
                        needUpdate = false;
                    }
                }

                // These are saved after the comparison, so the next call compares against this
                // read.
                preDataformat = dataformat;
                preHardwareBit = hardwareConfig;
                preTypeCode = typeCode;

            }
        }
        /// <summary>
        /// This function will convert the Dip Switch to Type Code
        /// </summary>
        /// <param name="dipVal">Current Dip Switch setup</param>
        /// <returns>Type Code will return 0 if no corresbonding type code can be found</returns>
        private byte ZBTypeCodeConvert(int dipVal)
        {
            byte typeCode = 0;


            // Only Z2026 and ZT-2026 have a table. Any other module, or a value outside 0-7,
            // yields 0.
            switch (gIO.module.ID)
            {
                case "Z2026": //i-7062
                case "ZT-2026": //new model i-7062
                    switch (dipVal)
                    {
                        case 0:
                            typeCode = 26;
                            break;
                        case 1:
                            typeCode = 7;
                            break;
                        case 2:
                            typeCode = 13;
                            break;
                        case 3:
                            typeCode = 12;
                            break;
                        case 4:
                            typeCode = 11;
                            break;
                        case 5:
                            typeCode = 10;
                            break;
                        case 6:
                            typeCode = 9;
                            break;
                        case 7:
                            typeCode = 8;
                            break;
                    }
                    break;
            }
            return typeCode;
        }
        //just default code
        private void dipSwCtrl_Click(object sender, EventArgs e)
        {

        }


    }
}

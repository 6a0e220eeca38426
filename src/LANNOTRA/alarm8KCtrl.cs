using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    public partial class alarm8KCtrl : UserControl
    {
        /// <summary>
        /// Shared I/O handle; every alarm read and write below goes through it with the currently
        /// selected channel.
        /// </summary>
        private CIO gIO;
        /// <summary>
        /// Type code of the selected channel, refreshed on each UpdateAlarmStatus call; it stays 0
        /// until the first status update, and the limit writes pass it along.
        /// </summary>
        private short useTypeCode;
        short aiChIndex = 0;
        /// <summary>
        /// Keeps the channel combo's change handler from reading alarm settings while InitUI is
        /// still filling the list.
        /// </summary>
        bool activated = false;

        public alarm8KCtrl(CIO io)
        {
            gIO = io;
            InitializeComponent();
            InitUI();
        }
        private void InitUI()
        {
            cboAIChIndex.Items.Clear();
            // One entry per analog input channel. If the module reports zero channels, setting
            // SelectedIndex to 0 below throws.
            for (int i = 0; i < gIO.module.aiCh; i++)
            {
                cboAIChIndex.Items.Add(i.ToString());
            }

            aiChIndex = 0;
            // This runs while activated is still false, so the change handler does nothing; the
            // explicit reads follow.
            cboAIChIndex.SelectedIndex = 0;

            activated = true;

            // get the alarm mode, connect DO, alarm limit
            GetAlarmConfig(0);
            GetAlarmConfig(1);

        }
        /// <summary>
        /// Reads mode, DO connection and limit for the selected channel: hilo 1 is the high alarm,
        /// any other value the low alarm. Each read updates its controls only when it returns 0, so
        /// a failed read leaves the previous channel's values on screen.
        /// </summary>
        private void GetAlarmConfig(short hilo)
        {
            short ret = -1;
            short DOslot = -1;
            short DOch = -1;
            CmdDebug cmd;
            short hexMode = 0;
            float limit = 0;

            if (hilo == 1)
            {
                cmd = new CmdDebug("Get_8K_High_AlarmMode_AICh_" + aiChIndex.ToString());
                ret = i8KProtocol.Get_8K_AlarmMode(gIO, ref cmd, aiChIndex, hilo, ref hexMode);
                if (ret == 0)
                {
                    // The mode code is used directly as an index into Disable, Momentary, Latch,
                    // so it must be 0 to 2.
                    cboHiAlarmType.SelectedIndex = hexMode;
                }

                cmd = new CmdDebug("Get_8K_High_DOConnection_AICh_" + aiChIndex.ToString());
                ret = i8KProtocol.Get_8K_AlarmConnection(gIO, ref cmd, aiChIndex, hilo, ref DOslot, ref DOch);
                if (ret == 0)
                {
                    // A negative slot or channel means no DO is connected; index -1 clears the
                    // combo.
                    if (DOslot >= 0)
                        cboHiDOSlot.SelectedIndex = DOslot;
                    else
                        cboHiDOSlot.SelectedIndex = -1;

                    if (DOch >= 0)
                        cboHiDOCh.SelectedIndex = DOch;
                    else
                        cboHiDOCh.SelectedIndex = -1;

                    // The DO box is checked only when both slot and channel are non-negative.
                    if (DOslot >= 0 && DOch >= 0)
                    {
                        ckEnHiDOMap.Checked = true;
                    }
                    else
                    {
                        ckEnHiDOMap.Checked = false;
                    }
                }

                cmd = new CmdDebug("Get_8K_High_AlarmLimit_AICh_" + aiChIndex.ToString());
                ret = i8KProtocol.Get_8K_AlarmLimit(gIO, ref cmd, aiChIndex, hilo, ref limit);
                if (ret == 0)
                {
                    txtHiLimit.Text = limit.ToString();
                }

            }
            else
            {
                cmd = new CmdDebug("Get_8K_Low_AlarmMode_AICh_" + aiChIndex.ToString());
                ret = i8KProtocol.Get_8K_AlarmMode(gIO, ref cmd, aiChIndex, hilo, ref hexMode);
                if (ret == 0)
                {
                    cboLoAlarmType.SelectedIndex = hexMode;
                }

                cmd = new CmdDebug("Get_8K_Low_DOConnection_AICh_" + aiChIndex.ToString());
                ret = i8KProtocol.Get_8K_AlarmConnection(gIO, ref cmd, aiChIndex, hilo, ref DOslot, ref DOch);
                if (ret == 0)
                {
                    if (DOslot >= 0)
                        cboLoDOSlot.SelectedIndex = DOslot;
                    else
                        cboLoDOSlot.SelectedIndex = -1;

                    if (DOch >= 0)
                        cboLoDOCh.SelectedIndex = DOch;
                    else
                        cboLoDOCh.SelectedIndex = -1;

                    if (DOslot >= 0 && DOch >= 0)
                    {
                        ckEnLoDOMap.Checked = true;
                    }
                    else
                    {
                        ckEnLoDOMap.Checked = false;
                    }
                }

                cmd = new CmdDebug("Get_8K_Low_AlarmLimit_AICh_" + aiChIndex.ToString());
                ret = i8KProtocol.Get_8K_AlarmLimit(gIO, ref cmd, aiChIndex, hilo, ref limit);
                if (ret == 0)
                {
                    txtLoLimit.Text = limit.ToString();
                }
            }
        }

        private void cboAIChIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (activated)
            {
                // The combo holds 0..aiCh-1 in order, so its index is the channel number.
                aiChIndex = (short)cboAIChIndex.SelectedIndex;

                // Get the Alarm configuration
                GetAlarmConfig(1);
                GetAlarmConfig(0);

            }
        }

        /// <summary>
        /// Called with per-channel arrays indexed by channel number; each must be longer than the
        /// selected channel index. Alarm status is read only for channels whose enable flag is 1,
        /// so a disabled channel keeps its last colours.
        /// </summary>
        public void UpdateAlarmStatus(float[] aiValues, short[] hexVal, byte[] typeCodes, byte[] chEnalbe)
        {
            CmdDebug cmd = new CmdDebug("Get_8K_AlarmStatus_" + aiChIndex.ToString());
            short ret = -1;
            short highAlarm = 0;
            short lowAlarm = 0;

            lbAIVal.Text = aiValues[aiChIndex].ToString();
            useTypeCode = (short)typeCodes[aiChIndex];

            if (chEnalbe[aiChIndex] == 1)
            {
                // Get the Alarm Status
                ret = i8KProtocol.Get_8K_AlarmStatus(gIO, ref cmd, aiChIndex, ref highAlarm, ref lowAlarm);
                if (ret == 0)
                {
                    if (highAlarm == 1)
                        lbHiStatus.BackColor = Color.Red;
                    else
                        lbHiStatus.BackColor = Color.White;

                    if (lowAlarm == 1)
                        lbLoStatus.BackColor = Color.Red;
                    else
                        lbLoStatus.BackColor = Color.White;
                }
            }
        }

        private void btnSetHiAlarm_Click(object sender, EventArgs e)
        {
            short ret = -1;
            short DOslot, DOch, hexValue;
            float limit;
            CmdDebug cmd;

            // When the DO box is checked, the mode, limit and DO from the form are written. When
            // it is unchecked, mode 0, limit 0 and DO -1/-1 are written no matter what the other
            // controls show.
            if (ckEnHiDOMap.Checked == true)
            {
                hexValue = (short)cboHiAlarmType.SelectedIndex;
                // Convert.ToSingle uses the current culture and throws on empty or non-numeric
                // text, before anything is written.
                limit = Convert.ToSingle(txtHiLimit.Text);
                DOslot = (short)cboHiDOSlot.SelectedIndex;
                DOch = (short)cboHiDOCh.SelectedIndex;
                cmd = new CmdDebug("Set_8K_AlarmMode_" + aiChIndex);
                ret = i8KProtocol.Set_8K_AlarmMode(gIO, ref cmd, aiChIndex, 1, hexValue);

                cmd = new CmdDebug("Set_8K_AlarmLimit_" + aiChIndex);
                ret = i8KProtocol.Set_8K_AlarmLimit(gIO, ref cmd, aiChIndex, useTypeCode, 1, limit);

                // This reuses the limit command's debug object.
                ret = i8KProtocol.Set_8K_AlarmConnection(gIO, ref cmd, aiChIndex, 1, DOslot, DOch);
            }
            else
            {
                cmd = new CmdDebug("Set_8K_AlarmMode_" + aiChIndex);
                ret = i8KProtocol.Set_8K_AlarmMode(gIO, ref cmd, aiChIndex, 1, 0);

                cmd = new CmdDebug("Set_8K_AlarmLimit_" + aiChIndex);
                ret = i8KProtocol.Set_8K_AlarmLimit(gIO, ref cmd, aiChIndex, useTypeCode, 1, (float)0.0);

                ret = i8KProtocol.Set_8K_AlarmConnection(gIO, ref cmd, aiChIndex, 1, -1, -1);

            }

            // Only the connection write's result decides the message, because ret is overwritten
            // by each call.
            if (ret != 0)
            {
                MessageBox.Show("Set High Alarm Failed!", "Cofigure Error");
            }
            else
            {
                MessageBox.Show("Set High Alarm OK!", "Cofigure OK");
            }

            // Re-reading shows what the module actually stored, not what was typed.
            GetAlarmConfig(1);
        }

        /// <summary>
        /// Same sequence as the high alarm, with hilo 0.
        /// </summary>
        private void btnSetLoAlarm_Click(object sender, EventArgs e)
        {
            short ret = -1;
            short DOslot, DOch, hexValue;
            float limit;
            CmdDebug cmd;

            if (ckEnLoDOMap.Checked == true)
            {
                hexValue = (short)cboLoAlarmType.SelectedIndex;
                limit = Convert.ToSingle(txtLoLimit.Text);
                DOslot = (short)cboLoDOSlot.SelectedIndex;
                DOch = (short)cboLoDOCh.SelectedIndex;
                cmd = new CmdDebug("Set_8K_AlarmMode_" + aiChIndex);
                ret = i8KProtocol.Set_8K_AlarmMode(gIO, ref cmd, aiChIndex, 0, hexValue);

                cmd = new CmdDebug("Set_8K_AlarmLimit_" + aiChIndex);
                ret = i8KProtocol.Set_8K_AlarmLimit(gIO, ref cmd, aiChIndex, useTypeCode, 0, limit);

                ret = i8KProtocol.Set_8K_AlarmConnection(gIO, ref cmd, aiChIndex, 0, DOslot, DOch);
            }
            else
            {
                cmd = new CmdDebug("Set_8K_AlarmMode_" + aiChIndex);
                ret = i8KProtocol.Set_8K_AlarmMode(gIO, ref cmd, aiChIndex, 0, 0);

                cmd = new CmdDebug("Set_8K_AlarmLimit_" + aiChIndex);
                ret = i8KProtocol.Set_8K_AlarmLimit(gIO, ref cmd, aiChIndex, useTypeCode, 0, (float)0.0);

                ret = i8KProtocol.Set_8K_AlarmConnection(gIO, ref cmd, aiChIndex, 0, -1, -1);

            }

            if (ret != 0)
            {
                MessageBox.Show("Set Low Alarm Failed!", "Cofigure Error");
            }
            else
            {
                MessageBox.Show("Set Low Alarm OK!", "Cofigure OK");
            }

            GetAlarmConfig(0);
        }
    }
}

namespace LANNOTRA
{
    partial class alarm8KCtrl
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ckEnHiDOMap = new System.Windows.Forms.CheckBox();
            this.lbHiSlot = new System.Windows.Forms.Label();
            this.cboHiDOSlot = new System.Windows.Forms.ComboBox();
            this.lbHiDOCh = new System.Windows.Forms.Label();
            this.cboHiDOCh = new System.Windows.Forms.ComboBox();
            this.cboHiAlarmType = new System.Windows.Forms.ComboBox();
            this.lbHiAlarmType = new System.Windows.Forms.Label();
            this.txtHiLimit = new System.Windows.Forms.TextBox();
            this.lbHiLimit = new System.Windows.Forms.Label();
            this.lbHiStatus = new System.Windows.Forms.Label();
            this.lbHiAlarmStatus = new System.Windows.Forms.Label();
            this.btnClearHiLatch = new System.Windows.Forms.Button();
            this.btnSetHiAlarm = new System.Windows.Forms.Button();
            this.lbAI = new System.Windows.Forms.Label();
            this.lbAIVal = new System.Windows.Forms.Label();
            this.lbChIndex = new System.Windows.Forms.Label();
            this.cboAIChIndex = new System.Windows.Forms.ComboBox();
            this.btnSetLoAlarm = new System.Windows.Forms.Button();
            this.btnClearLoLatch = new System.Windows.Forms.Button();
            this.lbLoAlarmStatus = new System.Windows.Forms.Label();
            this.lbLoStatus = new System.Windows.Forms.Label();
            this.lbLoLimit = new System.Windows.Forms.Label();
            this.txtLoLimit = new System.Windows.Forms.TextBox();
            this.cboLoAlarmType = new System.Windows.Forms.ComboBox();
            this.lbLoAlarmType = new System.Windows.Forms.Label();
            this.cboLoDOCh = new System.Windows.Forms.ComboBox();
            this.lbLoDOCh = new System.Windows.Forms.Label();
            this.cboLoDOSlot = new System.Windows.Forms.ComboBox();
            this.lbLoSlot = new System.Windows.Forms.Label();
            this.ckEnLoDOMap = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // ckEnHiDOMap
            // 
            this.ckEnHiDOMap.Location = new System.Drawing.Point(18, 79);
            this.ckEnHiDOMap.Name = "ckEnHiDOMap";
            this.ckEnHiDOMap.Size = new System.Drawing.Size(169, 16);
            this.ckEnHiDOMap.TabIndex = 0;
            this.ckEnHiDOMap.Text = "Enable High Alarm DO";
            // 
            // lbHiSlot
            // 
            this.lbHiSlot.Location = new System.Drawing.Point(18, 110);
            this.lbHiSlot.Name = "lbHiSlot";
            this.lbHiSlot.Size = new System.Drawing.Size(53, 18);
            this.lbHiSlot.Text = "DO Slot";
            // 
            // cboHiDOSlot
            // 
            this.cboHiDOSlot.Items.Add("0");
            this.cboHiDOSlot.Items.Add("1");
            this.cboHiDOSlot.Items.Add("2");
            this.cboHiDOSlot.Items.Add("3");
            this.cboHiDOSlot.Items.Add("4");
            this.cboHiDOSlot.Items.Add("5");
            this.cboHiDOSlot.Items.Add("6");
            this.cboHiDOSlot.Items.Add("7");
            this.cboHiDOSlot.Location = new System.Drawing.Point(117, 110);
            this.cboHiDOSlot.Name = "cboHiDOSlot";
            this.cboHiDOSlot.Size = new System.Drawing.Size(84, 23);
            this.cboHiDOSlot.TabIndex = 4;
            // 
            // lbHiDOCh
            // 
            this.lbHiDOCh.Location = new System.Drawing.Point(219, 115);
            this.lbHiDOCh.Name = "lbHiDOCh";
            this.lbHiDOCh.Size = new System.Drawing.Size(84, 18);
            this.lbHiDOCh.Text = "DO Channel";
            // 
            // cboHiDOCh
            // 
            this.cboHiDOCh.Items.Add("0");
            this.cboHiDOCh.Items.Add("1");
            this.cboHiDOCh.Items.Add("2");
            this.cboHiDOCh.Items.Add("3");
            this.cboHiDOCh.Items.Add("4");
            this.cboHiDOCh.Items.Add("5");
            this.cboHiDOCh.Items.Add("6");
            this.cboHiDOCh.Items.Add("7");
            this.cboHiDOCh.Items.Add("8");
            this.cboHiDOCh.Items.Add("9");
            this.cboHiDOCh.Items.Add("10");
            this.cboHiDOCh.Items.Add("11");
            this.cboHiDOCh.Items.Add("12");
            this.cboHiDOCh.Items.Add("13");
            this.cboHiDOCh.Items.Add("14");
            this.cboHiDOCh.Items.Add("15");
            this.cboHiDOCh.Location = new System.Drawing.Point(309, 110);
            this.cboHiDOCh.Name = "cboHiDOCh";
            this.cboHiDOCh.Size = new System.Drawing.Size(68, 23);
            this.cboHiDOCh.TabIndex = 7;
            // 
            // cboHiAlarmType
            // 
            this.cboHiAlarmType.Items.Add("Disable");
            this.cboHiAlarmType.Items.Add("Momentary");
            this.cboHiAlarmType.Items.Add("Latch");
            this.cboHiAlarmType.Location = new System.Drawing.Point(117, 147);
            this.cboHiAlarmType.Name = "cboHiAlarmType";
            this.cboHiAlarmType.Size = new System.Drawing.Size(84, 23);
            this.cboHiAlarmType.TabIndex = 9;
            // 
            // lbHiAlarmType
            // 
            this.lbHiAlarmType.Location = new System.Drawing.Point(18, 147);
            this.lbHiAlarmType.Name = "lbHiAlarmType";
            this.lbHiAlarmType.Size = new System.Drawing.Size(84, 18);
            this.lbHiAlarmType.Text = "Alarm Type";
            // 
            // txtHiLimit
            // 
            this.txtHiLimit.Location = new System.Drawing.Point(309, 147);
            this.txtHiLimit.Name = "txtHiLimit";
            this.txtHiLimit.Size = new System.Drawing.Size(93, 23);
            this.txtHiLimit.TabIndex = 11;
            // 
            // lbHiLimit
            // 
            this.lbHiLimit.Location = new System.Drawing.Point(223, 152);
            this.lbHiLimit.Name = "lbHiLimit";
            this.lbHiLimit.Size = new System.Drawing.Size(84, 18);
            this.lbHiLimit.Text = "Alarm Limit";
            // 
            // lbHiStatus
            // 
            this.lbHiStatus.BackColor = System.Drawing.Color.White;
            this.lbHiStatus.Location = new System.Drawing.Point(309, 72);
            this.lbHiStatus.Name = "lbHiStatus";
            this.lbHiStatus.Size = new System.Drawing.Size(37, 23);
            // 
            // lbHiAlarmStatus
            // 
            this.lbHiAlarmStatus.Location = new System.Drawing.Point(219, 77);
            this.lbHiAlarmStatus.Name = "lbHiAlarmStatus";
            this.lbHiAlarmStatus.Size = new System.Drawing.Size(84, 18);
            this.lbHiAlarmStatus.Text = "Alarm Status";
            // 
            // btnClearHiLatch
            // 
            this.btnClearHiLatch.Location = new System.Drawing.Point(408, 72);
            this.btnClearHiLatch.Name = "btnClearHiLatch";
            this.btnClearHiLatch.Size = new System.Drawing.Size(88, 23);
            this.btnClearHiLatch.TabIndex = 17;
            this.btnClearHiLatch.Text = "Clear Latch";
            // 
            // btnSetHiAlarm
            // 
            this.btnSetHiAlarm.Location = new System.Drawing.Point(408, 147);
            this.btnSetHiAlarm.Name = "btnSetHiAlarm";
            this.btnSetHiAlarm.Size = new System.Drawing.Size(88, 23);
            this.btnSetHiAlarm.TabIndex = 18;
            this.btnSetHiAlarm.Text = "Set Alarm";
            this.btnSetHiAlarm.Click += new System.EventHandler(this.btnSetHiAlarm_Click);
            // 
            // lbAI
            // 
            this.lbAI.Location = new System.Drawing.Point(215, 17);
            this.lbAI.Name = "lbAI";
            this.lbAI.Size = new System.Drawing.Size(68, 21);
            this.lbAI.Text = "AI Value";
            // 
            // lbAIVal
            // 
            this.lbAIVal.BackColor = System.Drawing.Color.White;
            this.lbAIVal.Location = new System.Drawing.Point(305, 13);
            this.lbAIVal.Name = "lbAIVal";
            this.lbAIVal.Size = new System.Drawing.Size(84, 23);
            // 
            // lbChIndex
            // 
            this.lbChIndex.Location = new System.Drawing.Point(14, 15);
            this.lbChIndex.Name = "lbChIndex";
            this.lbChIndex.Size = new System.Drawing.Size(98, 21);
            this.lbChIndex.Text = "Select Channel";
            // 
            // cboAIChIndex
            // 
            this.cboAIChIndex.Location = new System.Drawing.Point(113, 15);
            this.cboAIChIndex.Name = "cboAIChIndex";
            this.cboAIChIndex.Size = new System.Drawing.Size(84, 23);
            this.cboAIChIndex.TabIndex = 43;
            this.cboAIChIndex.SelectedIndexChanged += new System.EventHandler(this.cboAIChIndex_SelectedIndexChanged);
            // 
            // btnSetLoAlarm
            // 
            this.btnSetLoAlarm.Location = new System.Drawing.Point(408, 294);
            this.btnSetLoAlarm.Name = "btnSetLoAlarm";
            this.btnSetLoAlarm.Size = new System.Drawing.Size(88, 23);
            this.btnSetLoAlarm.TabIndex = 56;
            this.btnSetLoAlarm.Text = "Set Alarm";
            this.btnSetLoAlarm.Click += new System.EventHandler(this.btnSetLoAlarm_Click);
            // 
            // btnClearLoLatch
            // 
            this.btnClearLoLatch.Location = new System.Drawing.Point(408, 226);
            this.btnClearLoLatch.Name = "btnClearLoLatch";
            this.btnClearLoLatch.Size = new System.Drawing.Size(88, 23);
            this.btnClearLoLatch.TabIndex = 55;
            this.btnClearLoLatch.Text = "Clear Latch";
            // 
            // lbLoAlarmStatus
            // 
            this.lbLoAlarmStatus.Location = new System.Drawing.Point(219, 231);
            this.lbLoAlarmStatus.Name = "lbLoAlarmStatus";
            this.lbLoAlarmStatus.Size = new System.Drawing.Size(84, 18);
            this.lbLoAlarmStatus.Text = "Alarm Status";
            // 
            // lbLoStatus
            // 
            this.lbLoStatus.BackColor = System.Drawing.Color.White;
            this.lbLoStatus.Location = new System.Drawing.Point(309, 226);
            this.lbLoStatus.Name = "lbLoStatus";
            this.lbLoStatus.Size = new System.Drawing.Size(37, 23);
            // 
            // lbLoLimit
            // 
            this.lbLoLimit.Location = new System.Drawing.Point(219, 295);
            this.lbLoLimit.Name = "lbLoLimit";
            this.lbLoLimit.Size = new System.Drawing.Size(84, 22);
            this.lbLoLimit.Text = "Alarm Limit";
            // 
            // txtLoLimit
            // 
            this.txtLoLimit.Location = new System.Drawing.Point(307, 295);
            this.txtLoLimit.Name = "txtLoLimit";
            this.txtLoLimit.Size = new System.Drawing.Size(95, 23);
            this.txtLoLimit.TabIndex = 54;
            // 
            // cboLoAlarmType
            // 
            this.cboLoAlarmType.Items.Add("Disable");
            this.cboLoAlarmType.Items.Add("Momentary");
            this.cboLoAlarmType.Items.Add("Latch");
            this.cboLoAlarmType.Location = new System.Drawing.Point(113, 295);
            this.cboLoAlarmType.Name = "cboLoAlarmType";
            this.cboLoAlarmType.Size = new System.Drawing.Size(84, 23);
            this.cboLoAlarmType.TabIndex = 53;
            // 
            // lbLoAlarmType
            // 
            this.lbLoAlarmType.Location = new System.Drawing.Point(18, 294);
            this.lbLoAlarmType.Name = "lbLoAlarmType";
            this.lbLoAlarmType.Size = new System.Drawing.Size(84, 18);
            this.lbLoAlarmType.Text = "Alarm Type";
            // 
            // cboLoDOCh
            // 
            this.cboLoDOCh.Items.Add("0");
            this.cboLoDOCh.Items.Add("1");
            this.cboLoDOCh.Items.Add("2");
            this.cboLoDOCh.Items.Add("3");
            this.cboLoDOCh.Items.Add("4");
            this.cboLoDOCh.Items.Add("5");
            this.cboLoDOCh.Items.Add("6");
            this.cboLoDOCh.Items.Add("7");
            this.cboLoDOCh.Items.Add("8");
            this.cboLoDOCh.Items.Add("9");
            this.cboLoDOCh.Items.Add("10");
            this.cboLoDOCh.Items.Add("11");
            this.cboLoDOCh.Items.Add("12");
            this.cboLoDOCh.Items.Add("13");
            this.cboLoDOCh.Items.Add("14");
            this.cboLoDOCh.Items.Add("15");
            this.cboLoDOCh.Location = new System.Drawing.Point(309, 259);
            this.cboLoDOCh.Name = "cboLoDOCh";
            this.cboLoDOCh.Size = new System.Drawing.Size(84, 23);
            this.cboLoDOCh.TabIndex = 52;
            // 
            // lbLoDOCh
            // 
            this.lbLoDOCh.Location = new System.Drawing.Point(219, 264);
            this.lbLoDOCh.Name = "lbLoDOCh";
            this.lbLoDOCh.Size = new System.Drawing.Size(84, 18);
            this.lbLoDOCh.Text = "DO Channel";
            // 
            // cboLoDOSlot
            // 
            this.cboLoDOSlot.Items.Add("0");
            this.cboLoDOSlot.Items.Add("1");
            this.cboLoDOSlot.Items.Add("2");
            this.cboLoDOSlot.Items.Add("3");
            this.cboLoDOSlot.Items.Add("4");
            this.cboLoDOSlot.Items.Add("5");
            this.cboLoDOSlot.Items.Add("6");
            this.cboLoDOSlot.Items.Add("7");
            this.cboLoDOSlot.Location = new System.Drawing.Point(113, 261);
            this.cboLoDOSlot.Name = "cboLoDOSlot";
            this.cboLoDOSlot.Size = new System.Drawing.Size(84, 23);
            this.cboLoDOSlot.TabIndex = 51;
            // 
            // lbLoSlot
            // 
            this.lbLoSlot.Location = new System.Drawing.Point(18, 264);
            this.lbLoSlot.Name = "lbLoSlot";
            this.lbLoSlot.Size = new System.Drawing.Size(53, 18);
            this.lbLoSlot.Text = "DO Slot";
            // 
            // ckEnLoDOMap
            // 
            this.ckEnLoDOMap.Location = new System.Drawing.Point(14, 233);
            this.ckEnLoDOMap.Name = "ckEnLoDOMap";
            this.ckEnLoDOMap.Size = new System.Drawing.Size(169, 16);
            this.ckEnLoDOMap.TabIndex = 50;
            this.ckEnLoDOMap.Text = "Enable Low Alarm DO";
            // 
            // alarm8KCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnSetLoAlarm);
            this.Controls.Add(this.btnClearLoLatch);
            this.Controls.Add(this.lbLoAlarmStatus);
            this.Controls.Add(this.lbLoStatus);
            this.Controls.Add(this.lbLoLimit);
            this.Controls.Add(this.txtLoLimit);
            this.Controls.Add(this.cboLoAlarmType);
            this.Controls.Add(this.lbLoAlarmType);
            this.Controls.Add(this.cboLoDOCh);
            this.Controls.Add(this.lbLoDOCh);
            this.Controls.Add(this.cboLoDOSlot);
            this.Controls.Add(this.lbLoSlot);
            this.Controls.Add(this.ckEnLoDOMap);
            this.Controls.Add(this.cboAIChIndex);
            this.Controls.Add(this.lbChIndex);
            this.Controls.Add(this.lbAIVal);
            this.Controls.Add(this.lbAI);
            this.Controls.Add(this.btnSetHiAlarm);
            this.Controls.Add(this.btnClearHiLatch);
            this.Controls.Add(this.lbHiAlarmStatus);
            this.Controls.Add(this.lbHiStatus);
            this.Controls.Add(this.lbHiLimit);
            this.Controls.Add(this.txtHiLimit);
            this.Controls.Add(this.cboHiAlarmType);
            this.Controls.Add(this.lbHiAlarmType);
            this.Controls.Add(this.cboHiDOCh);
            this.Controls.Add(this.lbHiDOCh);
            this.Controls.Add(this.cboHiDOSlot);
            this.Controls.Add(this.lbHiSlot);
            this.Controls.Add(this.ckEnHiDOMap);
            this.Name = "alarm8KCtrl";
            this.Size = new System.Drawing.Size(519, 344);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.CheckBox ckEnHiDOMap;
        private System.Windows.Forms.Label lbHiSlot;
        private System.Windows.Forms.ComboBox cboHiDOSlot;
        private System.Windows.Forms.Label lbHiDOCh;
        private System.Windows.Forms.ComboBox cboHiDOCh;
        private System.Windows.Forms.ComboBox cboHiAlarmType;
        private System.Windows.Forms.Label lbHiAlarmType;
        private System.Windows.Forms.TextBox txtHiLimit;
        private System.Windows.Forms.Label lbHiLimit;
        private System.Windows.Forms.Label lbHiStatus;
        private System.Windows.Forms.Label lbHiAlarmStatus;
        private System.Windows.Forms.Button btnClearHiLatch;
        private System.Windows.Forms.Button btnSetHiAlarm;
        private System.Windows.Forms.Label lbAI;
        private System.Windows.Forms.Label lbAIVal;
        private System.Windows.Forms.Label lbChIndex;
        private System.Windows.Forms.ComboBox cboAIChIndex;
        private System.Windows.Forms.Button btnSetLoAlarm;
        private System.Windows.Forms.Button btnClearLoLatch;
        private System.Windows.Forms.Label lbLoAlarmStatus;
        private System.Windows.Forms.Label lbLoStatus;
        private System.Windows.Forms.Label lbLoLimit;
        private System.Windows.Forms.TextBox txtLoLimit;
        private System.Windows.Forms.ComboBox cboLoAlarmType;
        private System.Windows.Forms.Label lbLoAlarmType;
        private System.Windows.Forms.ComboBox cboLoDOCh;
        private System.Windows.Forms.Label lbLoDOCh;
        private System.Windows.Forms.ComboBox cboLoDOSlot;
        private System.Windows.Forms.Label lbLoSlot;
        private System.Windows.Forms.CheckBox ckEnLoDOMap;
    }
}

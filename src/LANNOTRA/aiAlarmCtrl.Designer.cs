namespace LANNOTRA
{
    partial class aiAlarmCtrl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lbAlarmMode = new System.Windows.Forms.Label();
            this.lbLowAlarm = new System.Windows.Forms.Label();
            this.lbHighAlarm = new System.Windows.Forms.Label();
            this.btnSetAlarm = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbAlarmMode
            // 
            this.lbAlarmMode.Location = new System.Drawing.Point(236, 10);
            this.lbAlarmMode.Name = "lbAlarmMode";
            this.lbAlarmMode.Size = new System.Drawing.Size(83, 20);
            this.lbAlarmMode.Text = "Alarm Mode";
            this.lbAlarmMode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbLowAlarm
            // 
            this.lbLowAlarm.Location = new System.Drawing.Point(122, 10);
            this.lbLowAlarm.Name = "lbLowAlarm";
            this.lbLowAlarm.Size = new System.Drawing.Size(104, 20);
            this.lbLowAlarm.Text = "Low Alarm Limit";
            this.lbLowAlarm.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbHighAlarm
            // 
            this.lbHighAlarm.Location = new System.Drawing.Point(10, 10);
            this.lbHighAlarm.Name = "lbHighAlarm";
            this.lbHighAlarm.Size = new System.Drawing.Size(108, 20);
            this.lbHighAlarm.Text = "High Alarm Limit";
            this.lbHighAlarm.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnSetAlarm
            // 
            this.btnSetAlarm.Location = new System.Drawing.Point(242, 115);
            this.btnSetAlarm.Name = "btnSetAlarm";
            this.btnSetAlarm.Size = new System.Drawing.Size(79, 23);
            this.btnSetAlarm.TabIndex = 66;
            this.btnSetAlarm.Text = "Set Alarm";
            this.btnSetAlarm.Click += new System.EventHandler(this.btnSetAlarm_Click);
            // 
            // aiAlarmCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbAlarmMode);
            this.Controls.Add(this.lbLowAlarm);
            this.Controls.Add(this.lbHighAlarm);
            this.Controls.Add(this.btnSetAlarm);
            this.Name = "aiAlarmCtrl";
            this.Size = new System.Drawing.Size(358, 168);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbAlarmMode;
        private System.Windows.Forms.Label lbLowAlarm;
        private System.Windows.Forms.Label lbHighAlarm;
        private System.Windows.Forms.Button btnSetAlarm;
    }
}

// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the soft keyboard of Windows CE, which a
// desktop has not got: it only keeps the Enabled flag and raises EnabledChanged, which is what
// frmTerminal's and frm_Logger's designers use. Compiled into the program.
using System;
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        private bool enabled;

        public event EventHandler EnabledChanged;

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value)
                    return;
                enabled = value;
                if (EnabledChanged != null)
                    EnabledChanged(this, EventArgs.Empty);
            }
        }
    }
}

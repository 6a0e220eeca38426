namespace LANNOTRA
{
	using System;
	using System.Windows.Forms;
	
	public class DALI : IPlugin
	{
		public void Execute(CIO io, bool ifOffline)
		{
			try
			{
				frmDALI frm = new frmDALI(io, ifOffline);
				if ((frm.ShowDialog() == System.Windows.Forms.DialogResult.OK))
				{
					frm.Text = io.module.ID + "====[" + io.module.Firmware + "]";
				}
				// Disposed on every normal return, because ShowDialog does not dispose the form
				// when it closes.
				frm.Dispose();
			}
			catch (Exception ex)
			{
				// Any failure in building or showing the form is reported through EventCenter
				// instead of propagating to the caller.
				EventCenter.Raise(ex.Message, io.module.ID + "Load Form Failed");
			}
		}
	}
	
	public enum DALI_WAIT_OPT
	{
		wait_Response = 1,
		wait_LampResponse = 2,
		wait_Searching = 3,
		wait_Changing = 4,
		wait_Allocating = 5
	}
	
	public struct DALIStruct
	{
		public short address;
		public bool addrAllocated;
		public short group;
	}
}

using System;

namespace LANNOTRA
{
    /// <summary>
    /// The I-8084W counter card in a slot of the controller: the window of the remote I-8084 card,
    /// with the channels read and set through the platform library (the slot card has no DCON).
    /// </summary>
    public class frmI8084W : frmRemote8K84
    {
        public frmI8084W(CIO io)
            : base(io, false)
        {
        }

        protected override short ReadChannel(short ch, ref int value)
        {
            value = (int)Platform.i8084ReadCnt(gIO.slotLocate, ch);
            return (short)IOSTATUS.IO_OK;
        }

        protected override short ClearChannel(short ch)
        {
            Platform.i8084ClearCnt(gIO.slotLocate, ch);
            return (short)IOSTATUS.IO_OK;
        }

        protected override short GetChConfig(short ch, ref short mode, ref short xor)
        {
            return (short)Platform.i8084GetConfig(gIO.slotLocate, ch, ref mode, ref xor);
        }

        protected override short SetChConfig(short ch, short mode, short xor)
        {
            return (short)Platform.i8084SetConfig(gIO.slotLocate, ch, mode, xor);
        }
    }
}

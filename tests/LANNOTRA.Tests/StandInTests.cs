using Xunit;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one at a time, so these never share a simulated port with
    /// another test in "Sim".
    /// </summary>
    [Collection("Sim")]
    public class StandInTests
    {
        /// <summary>
        /// The port is opened at the rate picked by baudCode, so each call reopens port 1 at the
        /// module's own baud.
        /// </summary>
        private static CIO Module(short port, short address, int baudCode, short checksum)
        {
            CIO io = new CIO();
            io.usePort = port;
            io.netAddress = address;
            io.useBaudrate = baudCode;
            io.useChecksum = checksum;
            io.useTimeout = 300;
            IOAPI.uart_Open(port, Var.BaudRateSelection[baudCode], 8, 0, 1);
            return io;
        }

        [Fact]
        public void BusModules_AnswerNameAndFirmwareAtTheirOwnBaud()
        {
            try
            {
                string name = string.Empty, firm = string.Empty;
                CIO dio = Module(1, 1, (int)BAUD.B_9600, 0);
                Assert.Equal(0, Protocol.GetModuleName(dio, ref name));
                Assert.Equal("7060", name);
                Assert.Equal(0, Protocol.GetFirmware(dio, ref firm));
                Assert.Equal("A1.06", firm);

                CIO ao = Module(1, 3, (int)BAUD.B_9600, 0);
                // The module at address 3 stays silent at 9600 and answers only after the port is
                // reopened at 115200.
                Assert.Equal(IOAPI.ERR_TIMEOUT, Protocol.GetModuleName(ao, ref name));
                ao = Module(1, 3, (int)BAUD.B_115200, 0);
                Assert.Equal(0, Protocol.GetModuleName(ao, ref name));
                Assert.Equal("87024", name);

                CIO empty = Module(1, 0x30, (int)BAUD.B_9600, 0);
                // Nothing sits at 0x30, so an empty address ends in a timeout, not an error code
                // of its own.
                Assert.Equal(IOAPI.ERR_TIMEOUT, Protocol.GetModuleName(empty, ref name));
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void ChecksumModule_IgnoresCommandWithoutChecksum()
        {
            try
            {
                string name = string.Empty;
                // With the checksum flag off, the module at 2 never answers; the same call with
                // the flag on gets its name.
                Assert.Equal(IOAPI.ERR_TIMEOUT, Protocol.GetModuleName(Module(1, 2, 7, 0), ref name));
                Assert.Equal(0, Protocol.GetModuleName(Module(1, 2, 7, 1), ref name));
                Assert.Equal("7017", name);
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void Backplane_ChangeToSlotSelectsTheModuleThatAnswers()
        {
            try
            {
                IOAPI.uart_Open(0);
                CIO io = new CIO();
                io.usePort = 0;
                // Slots 1 and 2 return an empty string; slot 3 returns a non-empty one instead.
                Assert.Equal("", Platform.ChangeToSlot(1));
                Assert.Equal(0, Protocol.GetModuleName(1, ref io));
                Assert.Equal("87057", io.module.ID);
                Assert.Equal("", Platform.ChangeToSlot(2));
                Assert.Equal(0, Protocol.GetModuleName(2, ref io));
                Assert.Equal("87017", io.module.ID);
                Assert.Equal("8017H", Platform.ChangeToSlot(3));
            }
            finally
            {
                IOAPI.uart_Close(0);
            }
        }
    }
}

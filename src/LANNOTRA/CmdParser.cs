using System.Collections.Generic;

namespace LANNOTRA
{
    /// <summary>
    /// The commands a model supports, by name, for the terminal and the logger. Entry 0 is the
    /// module-name query, whose reply the search kept in module.searchedIDResult. The list follows
    /// the model's channels in the module data; AA stands for the address.
    /// </summary>
    public static class CmdParser
    {
        private static readonly string[,] dconCmd =
        {
            { "Read Module Name", "$AAM" },
            { "Read Firmware Version", "$AAF" },
            { "Read Configuration", "$AA2" },
            { "Read Analog Input", "#AA" },
            { "Read Digital I/O", "@AA" },
            { "Read Counter 0", "#AA0" },
        };

        private static readonly string[,] modbusCmd =
        {
            { "Read Module Name", "AA 46 00" },
            { "Read Firmware Version", "AA 46 20" },
            { "Read Communication Settings", "AA 46 05 00" },
            { "Read Analog Input", "AA 04 00 00 00 01" },
            { "Read Digital Input", "AA 02 00 00 00 08" },
            { "Read Counter 0", "AA 04 00 00 00 02" },
        };

        private static string[,] Table(CIO io)
        {
            return io.useProtocol == (short)PROTOCOL.DCON ? dconCmd : modbusCmd;
        }

        public static bool LoadSupportCmdName(CIO io, List<string> names)
        {
            CIO model = new CIO();
            // frmTerminal lists 7017Z, 87017Z and 87017D with a channel suffix ("7017Z/10Ch").
            if (!Document.LoadModuleINI(io.module.ID, ref model) && !Document.LoadModuleINI(io.module.ID.Split('/')[0], ref model))
                return false;
            string[,] table = Table(io);
            bool[] supported = { true, true, true,
                model.module.aiCh > 0, model.module.diCh + model.module.doCh > 0, model.module.cfCh > 0 };
            for (int i = 0; i < table.GetLength(0); i++)
                if (supported[i])
                    names.Add(table[i, 0]);
            return true;
        }

        /// <summary>
        /// cd.cmd becomes the named command for io's address; an unknown name leaves it as it is.
        /// </summary>
        public static void GetCmdByName(CIO io, ref CmdDebug cd)
        {
            string[,] table = Table(io);
            for (int i = 0; i < table.GetLength(0); i++)
                if (table[i, 0] == cd.cmdName)
                    cd.cmd = table[i, 1].Replace("AA", Protocol.AA(io));
        }
    }
}

using System;
using System.Collections.Generic;

namespace LANNOTRA
{
    /// <summary>
    /// This class provide Interface management functions
    /// </summary>
    public static class NodeManager
    {
        public static List<ClientInterface> InterfaceList = new List<ClientInterface>();

        /// <summary>
        /// Workers are indexed by interface index, so valid indexes are 0 to 255. A larger index
        /// throws IndexOutOfRangeException.
        /// </summary>
        private static MasterWorker[] masterWorker = new MasterWorker[256];

        public static void StartupInterface(int interfaceNodeIndex)
        {
            ClientInterface Node = InterfaceList[interfaceNodeIndex];
            // Starting the same index again replaces the stored worker. The earlier thread keeps
            // running and can no longer be reached through ShutdownInterface.
            masterWorker[interfaceNodeIndex] = new MasterWorker(Node);
            System.Threading.ThreadStart ts = new System.Threading.ThreadStart(masterWorker[interfaceNodeIndex].Scanning);
            System.Threading.Thread t = new System.Threading.Thread(ts);
            // The thread is created with default settings, so it is a foreground thread and keeps
            // the process alive until Shutdown clears its flag.
            t.Start();
        }

        public static void ShutdownInterface(int interfaceNodeIndex)
        {
            // StartupInterface must have run for this index first, because otherwise the slot is
            // null. The worker stops only after finishing its current pass over the modules.
            masterWorker[interfaceNodeIndex].Shutdown();
        }
        // This function is simulation master polling
        // It should be revised according to the actual 
        //      Memoryregs and it's sizes

        private class MasterWorker
        {
            ClientInterface Node;
            bool scanFlag = false;
            public MasterWorker(ClientInterface node)
            {
                scanFlag = true;
                Node = node;
            }

            public void Scanning()
            {
                long startT;
                
                float aiValue = 0.0f;
                short aiStatus = 0;
                int slot = 0;
                short ilog = 0;
                short flag = 0;

                // scanFlag is checked only at the start of each full pass, so a shutdown request
                // takes effect after every module has been visited.
                while (scanFlag)
                {
                    foreach (CIO module in Node)
                    {
                        if (module.module.aiCh > 0)
                        {
                            // Modules with no analog inputs skip the reads but still get the 100
                            // ms pause below.
                            for (short ch = 0; ch < module.module.aiCh; ch++)
                            {
                                CmdDebug debug = new  CmdDebug("Read AI "+ch.ToString());
                                // aiValue and aiStatus are overwritten on each channel, so only
                                // the last channel's reading remains after the loop.
                                AIProtocol.ReadAI(module, ref debug, ch, ilog, flag, ref aiValue, ref aiStatus);
                            }
                        }
                        // The timing brackets only the Sleep call, not the AI reads.
                        startT = System.DateTime.Now.Ticks;
                        System.Threading.Thread.Sleep(100);
                        // Ticks are 100 ns units, so dividing by 10000 gives milliseconds.
                        // Example: 1,000,000 ticks prints 100.
                        System.Console.WriteLine(module.ToString()+"  "+((System.DateTime.Now.Ticks - startT)/10000).ToString());
                    }
                }
            }

            public void Shutdown()
            {
                scanFlag = false;
            }
        }
    }
}

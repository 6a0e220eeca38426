using System.Collections.Generic;


namespace LANNOTRA
{
    // Use ClientInterface, class, I-7K/87K Device etc
   
    /// <summary>
    /// This class provide interface management functions
    /// All functions are static.
    /// If Save/Load funciton was implemented, the management 
    /// got complicated since the communication port has been revised.
    /// Test carefully if you redesign the Load/Save functions
    /// </summary>
    public static class InterfaceManager
    {
        /// <summary>
        /// The full list of client interfaces
        /// The client interface include device list
        /// </summary>
        public static List<ClientInterface> InterfaceList = new List<ClientInterface>();
        /// <summary>
        /// One global register list per register type. Each list's Count is the next free memory
        /// address for that type.
        /// </summary>
        public static List<MemoryReg> GlobalDIRegsList = new List<MemoryReg>();
        public static List<MemoryReg> GlobalDORegsList = new List<MemoryReg>();
        public static List<MemoryReg> GlobalAIRegsList = new List<MemoryReg>();
        public static List<MemoryReg> GlobalAORegsList = new List<MemoryReg>();
        
        /// <summary>
        /// Get the memory address of the 2nd element of the MemoryReg List
        /// when the Interface is put at the firt one. 
        /// </summary>
        /// <param name="type">The type of the memory address to return</param>
        /// <returns>
        /// Return the size of memory reg list, which is the memory address of the
        /// 2nd element of the memoryRegList (count from 0)
        /// </returns>
        public static int GetStartMemoryAddress(RegType type)
        {   
            // Example: if GlobalAIRegsList holds 8 registers, AI returns 8, so the next
            // interface's first AI register sits at address 8.
            switch(type)
            { 
                case RegType.DO:
                    return GlobalDORegsList.Count;
                 case RegType.DI:
                    return GlobalDIRegsList.Count;
                 case RegType.AI:
                    return GlobalAIRegsList.Count;
                 case RegType.AO:
                    return GlobalAORegsList.Count;
            }
            // Any RegType not handled in the switch starts at address 0.
            return 0;
        }
    }
}

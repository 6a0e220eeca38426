namespace LANNOTRA
{
    /// <summary>
    /// A note per slot of what a module window changed in the slot's module beyond its command
    /// database (frmRemote8KAI records the 8017Z wiring as "single0"/"single1"); indexed by slot,
    /// as OffLineIO.AutoConfigCmd is.
    /// </summary>
    public static class ChLogEvent
    {
        public static string[] LogId = new string[8];
    }
}

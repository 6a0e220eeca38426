namespace LANNOTRA
{
    /// <summary>
    /// The program's message hub. Every event is raised synchronously on the caller's thread; the
    /// handlers check their own activated flags and pump DoEvents themselves.
    /// </summary>
    public static class EventCenter
    {
        public delegate void ExceptionHandler(string exceptionSource, string msg);
        public delegate void ConfigEventHandler(int grade, string title, string message);
        public delegate void IOFoundEventHandler(CIO io);
        public delegate void SearchingProgressHandler(CIO io);
        public delegate void ProtocolChangedHandler(int protocol);
        public delegate void ActivatedHandler(string moduleId);
        public delegate void AddressHandler(int address);

        /// <summary>
        /// These events are static, so every subscriber stays referenced until it unsubscribes.
        /// </summary>
        public static event ExceptionHandler ExceptionEvent;
        public static event ConfigEventHandler doConfigEvent;
        public static event IOFoundEventHandler FindIOEvent;
        public static event SearchingProgressHandler SearchingEvent;
        public static event ProtocolChangedHandler ProtocolChangedEvent;
        public static event ActivatedHandler ModuleActivatedEvent;
        public static event AddressHandler AddressChangedEvent;

        /// <summary>
        /// With no subscriber the message goes to the console as "msg: source", so it is not lost.
        /// </summary>
        public static void Raise(string exceptionSource, string msg)
        {
            if (ExceptionEvent != null)
                ExceptionEvent(exceptionSource, msg);
            else
                System.Console.WriteLine(msg + ": " + exceptionSource);
        }

        /// <summary>
        /// With no subscriber the event is simply dropped.
        /// </summary>
        public static void ConfigEvent(int grade, string title, string message)
        {
            if (doConfigEvent != null)
                doConfigEvent(grade, title, message);
        }

        public static void FindIO(CIO io)
        {
            if (FindIOEvent != null)
                FindIOEvent(io);
        }

        /// <summary>
        /// Raised once per probed candidate of a search, before its name query.
        /// </summary>
        public static void Searching(CIO io)
        {
            if (SearchingEvent != null)
                SearchingEvent(io);
        }

        /// <summary>
        /// The value passed on is the protocol combo's index.
        /// </summary>
        public static void OnProtocolChanged(int comboIndex)
        {
            if (ProtocolChangedEvent != null)
                ProtocolChangedEvent(comboIndex);
        }

        public static void ActivatedEvent(string moduleId)
        {
            if (ModuleActivatedEvent != null)
                ModuleActivatedEvent(moduleId);
        }

        public static void UpdateAddress(int address)
        {
            if (AddressChangedEvent != null)
                AddressChangedEvent(address);
        }
    }
}

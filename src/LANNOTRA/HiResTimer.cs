namespace LANNOTRA
{
    /// <summary>
    /// Milliseconds of the platform's performance counter, for the logger's send interval and
    /// response time.
    /// </summary>
    public class HiResTimer
    {
        private long frequency = 0;

        public HiResTimer()
        {
            Platform.QueryPerformanceFrequency(ref frequency);
        }

        public long Value
        {
            get
            {
                long count = 0;
                Platform.QueryPerformanceCounter(ref count);
                return count / (frequency / 1000);
            }
        }
    }
}

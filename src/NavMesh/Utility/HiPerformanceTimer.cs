using System.Diagnostics;

namespace NavMesh.Utility
{
    /// <summary>
    /// Measures the time between Start and Stop with the system's high resolution counter.
    /// </summary>
    public class HiPerformanceTimer
    {
        private static double _secondsPerTick;
        private long _start;
        private long _stop;

        /// <summary>
        /// Reads the counter's frequency; call it before CurrentDuration.
        /// </summary>
        public static void Initialize()
        {
            _secondsPerTick = 1.0 / Stopwatch.Frequency;
        }

        public void Start()
        {
            _start = Stopwatch.GetTimestamp();
        }

        public void Stop()
        {
            _stop = Stopwatch.GetTimestamp();
        }

        /// <summary>
        /// Seconds from Start to Stop.
        /// </summary>
        public double CurrentDuration
        {
            get { return (_stop - _start) * _secondsPerTick; }
        }
    }
}

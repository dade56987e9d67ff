using System.Diagnostics;

namespace PluginCore.Helpers
{
    public class StopwatchHelper
    {
        private Stopwatch stopwatch = new Stopwatch();

        public void Start()
        {
            stopwatch.Restart();
        }

        public long GetElapsedMilliSecAndReset()
        {
            long elapsed = stopwatch.ElapsedMilliseconds;
            stopwatch.Restart();
            return elapsed;
        }
    }
}

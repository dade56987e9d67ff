using System;
using System.Threading;

namespace PowerMeterUtility.Actions
{
    /// <summary>
    /// A thread-pool timer whose callback gets the current Args. Start after Stop re-arms it;
    /// Start, Stop and Dispose do nothing once it is disposed.
    /// </summary>
    public class ComTimer : IDisposable
    {
        private readonly Timer timer;
        private bool disposed;

        public object Args;
        public object Param;

        public ComTimer(TimerCallback callback, object args)
        {
            Args = args;
            timer = new Timer(state => callback(Args), null, Timeout.Infinite, Timeout.Infinite);
        }

        public void Start(int dueTime, int period)
        {
            lock (timer)
            {
                if (!disposed)
                {
                    timer.Change(dueTime, period);
                }
            }
        }

        public void Stop()
        {
            Start(Timeout.Infinite, Timeout.Infinite);
        }

        public void Dispose()
        {
            lock (timer)
            {
                if (!disposed)
                {
                    disposed = true;
                    timer.Dispose();
                }
            }
        }
    }
}

using System;
using System.Threading;

namespace WelmeRa.UtilityClasses
{
    /// <summary>
    /// Runs an action every interval until stopped. A tick that is still running when the next one is
    /// due is not started twice. The name only labels the timer in the trace log.
    /// </summary>
    public class SharedTimer
    {
        private readonly TimeSpan interval;
        private readonly Action tick;
        private readonly bool tickAtStart;
        private readonly string name;
        private readonly object gate = new object();
        private Timer timer;
        private int running;

        public SharedTimer(TimeSpan Interval, Action Tick, bool TickAtStart = false, string Name = null)
        {
            interval = Interval;
            tick = Tick;
            tickAtStart = TickAtStart;
            name = Name;
        }

        public SharedTimer Start()
        {
            lock (gate)
            {
                timer?.Dispose();
                timer = new Timer(OnTick, null, tickAtStart ? TimeSpan.Zero : interval, interval);
            }
            return this;
        }

        public void Stop()
        {
            lock (gate)
            {
                timer?.Dispose();
                timer = null;
            }
        }

        private void OnTick(object state)
        {
            if (Interlocked.Exchange(ref running, 1) == 1)
                return;
            try
            {
                tick();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SharedTimer " + name + " " + ex.Message);
            }
            finally
            {
                Interlocked.Exchange(ref running, 0);
            }
        }
    }
}

// Part of the Android device stand-in (stubs/Android): the phone's main (UI) thread. A single-threaded
// SynchronizationContext whose queue the phone runs on the calling thread until the app is idle.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Android.StandIn
{
    public sealed class MainThread : SynchronizationContext
    {
        readonly object gate = new object();
        readonly Queue<(SendOrPostCallback callback, object state)> queue = new Queue<(SendOrPostCallback, object)>();
        readonly List<IDisposable> timers = new List<IDisposable>();
        int outstanding;
        bool closed;

        // Called with what the app's code throws on this thread (Android would crash the app).
        public Action<Exception> Error { get; set; }

        // Async-void operations (event handlers, commands with async lambdas) started and not finished.
        public int Outstanding { get { lock (gate) return outstanding; } }

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (gate)
            {
                if (closed) return;
                queue.Enqueue((d, state));
                Monitor.PulseAll(gate);
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Current == this) { d(state); return; }
            using var done = new ManualResetEventSlim();
            Exception error = null;
            Post(_ =>
            {
                try { d(state); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            }, null);
            done.Wait();
            if (error != null) ExceptionDispatchInfo.Throw(error);
        }

        public override void OperationStarted() { lock (gate) outstanding++; }

        public override void OperationCompleted()
        {
            lock (gate)
            {
                outstanding--;
                Monitor.PulseAll(gate);
            }
        }

        public override SynchronizationContext CreateCopy() => this;

        // Timers post to this thread; they stop when the phone is switched off.
        internal void Track(IDisposable timer)
        {
            lock (gate)
            {
                if (closed) timer.Dispose();
                else timers.Add(timer);
            }
        }

        // Runs the queued work on the calling thread. Each time the queue is empty `settle` runs (it may post
        // more work); it returns true to stop waiting (e.g. an alert waits for the user). Returns true when
        // idle: queue empty and no async-void operation outstanding; false when `limit` passed first.
        public bool RunUntilIdle(TimeSpan limit, Func<bool> settle)
        {
            var previous = Current;
            SetSynchronizationContext(this);
            var deadline = DateTime.UtcNow + limit;
            try
            {
                while (true)
                {
                    (SendOrPostCallback callback, object state) item;
                    bool have;
                    lock (gate) have = queue.TryDequeue(out item);
                    if (have)
                    {
                        try { item.callback(item.state); }
                        catch (Exception e) { Error?.Invoke(e); }
                        continue;
                    }
                    bool stop = settle();
                    lock (gate)
                    {
                        if (queue.Count > 0) continue;
                        if (stop || outstanding <= 0) return true;
                        var left = deadline - DateTime.UtcNow;
                        if (left <= TimeSpan.Zero) return false;
                        Monitor.Wait(gate, left);
                    }
                }
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }

        public void Close()
        {
            lock (gate)
            {
                closed = true;
                queue.Clear();
                foreach (var timer in timers) timer.Dispose();
                timers.Clear();
            }
        }
    }
}

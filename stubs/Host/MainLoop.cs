// Part of the host program (stands in for Android's main thread and its looper): one main thread per
// process with a SynchronizationContext; Forms' Device.BeginInvokeOnMainThread posts here. An exception
// that escapes a posted piece of work is printed, not thrown, so the program goes on as a phone would
// show an error and stay on screen.
using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Host
{
    public sealed class MainLoop : SynchronizationContext
    {
        public static readonly MainLoop Instance = new MainLoop();

        private readonly BlockingCollection<(SendOrPostCallback, object)> _queue = new BlockingCollection<(SendOrPostCallback, object)>();
        private readonly Thread _thread;
        private volatile bool _busy;
        private long _lastWork = Environment.TickCount64;

        private MainLoop()
        {
            _thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            _thread.Start();
        }

        public static Action<string> ErrorOutput { get; set; } = Console.WriteLine;

        private void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var (callback, state) in _queue.GetConsumingEnumerable())
            {
                _busy = true;
                try
                {
                    callback(state);
                }
                catch (Exception e)
                {
                    ErrorOutput("[exception] " + e);
                }
                finally
                {
                    _lastWork = Environment.TickCount64;
                    _busy = false;
                }
            }
        }

        public override void Post(SendOrPostCallback d, object state) => _queue.Add((d, state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == _thread)
            {
                d(state);
                return;
            }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(_ =>
                {
                    try { d(state); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                }, null);
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>Runs <paramref name="function"/> on the main thread and returns its result.</summary>
        public T Run<T>(Func<T> function)
        {
            T result = default;
            Send(_ => result = function(), null);
            return result;
        }

        public void Run(Action action) => Send(_ => action(), null);

        /// <summary>Waits until nothing has run on the main thread for <paramref name="quiet"/>; false on timeout.</summary>
        public bool WaitIdle(TimeSpan timeout, TimeSpan quiet)
        {
            var end = Environment.TickCount64 + (long)timeout.TotalMilliseconds;
            while (Environment.TickCount64 < end)
            {
                if (_queue.Count == 0 && !_busy && Environment.TickCount64 - _lastWork >= quiet.TotalMilliseconds)
                    return true;
                Thread.Sleep(10);
            }
            return false;
        }
    }
}

// Stands in for Android's main thread (Android.OS.Looper and Handler) on a host with no device:
// one thread runs a queue of work with its own SynchronizationContext, so awaits made on it
// come back to it, as on a device's UI thread.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Android.OS
{
    public sealed class Looper
    {
        [ThreadStatic]
        static Looper _mine;

        readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();

        readonly Thread _thread;

        Looper(Thread thread)
        {
            _thread = thread;
        }

        public static Looper MainLooper { get; private set; }

        public bool IsCurrentThread => Thread.CurrentThread == _thread;

        /// <summary>
        /// Runs when the queue has nothing left to do (the host draws the screen then).
        /// </summary>
        internal static Action Idle { get; set; }

        /// <summary>
        /// Receives what a work item throws; on a device the app would crash.
        /// </summary>
        internal static Action<Exception> Uncaught { get; set; }

        public static Looper MyLooper() => _mine;

        /// <summary>
        /// Calling this again replaces the main looper in this stub, whereas Android throws once
        /// the main looper has already been prepared.
        /// </summary>
        public static void PrepareMainLooper()
        {
            _mine = new Looper(Thread.CurrentThread);
            MainLooper = _mine;
        }

        /// <summary>
        /// Runs the calling thread's queue until Quit.
        /// </summary>
        public static void Loop()
        {
            var looper = _mine ?? throw new InvalidOperationException("No Looper; Looper.PrepareMainLooper() wasn't called on this thread.");
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(looper));
            foreach (var work in looper._queue.GetConsumingEnumerable())
            {
                Run(work);
                if (looper._queue.Count == 0 && Idle != null)
                    Run(Idle);
            }
        }

        /// <summary>
        /// Here items already queued still run before Loop returns, and any looper, the main one
        /// included, can quit; Android's quit drops pending messages and refuses to quit the main
        /// looper.
        /// </summary>
        public void Quit() => _queue.CompleteAdding();

        internal bool Post(Action work)
        {
            try
            {
                _queue.Add(work);
                return true;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        static void Run(Action work)
        {
            try
            {
                work();
            }
            catch (Exception ex)
            {
                if (Uncaught != null)
                    Uncaught(ex);
                else
                    Console.Error.WriteLine("[error] " + ex);
            }
        }

        sealed class LooperSynchronizationContext : SynchronizationContext
        {
            readonly Looper _looper;

            public LooperSynchronizationContext(Looper looper)
            {
                _looper = looper;
            }

            public override void Post(SendOrPostCallback d, object state) => _looper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (_looper.IsCurrentThread)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    Exception error = null;
                    _looper.Post(() =>
                    {
                        try
                        {
                            d(state);
                        }
                        catch (Exception ex)
                        {
                            error = ex;
                        }
                        finally
                        {
                            done.Set();
                        }
                    });
                    done.Wait();
                    if (error != null)
                        throw error;
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public class Handler : Java.Lang.Object
    {
        readonly Looper _looper;

        public Handler(Looper looper)
        {
            _looper = looper ?? throw new ArgumentNullException(nameof(looper));
        }

        public bool Post(Action action) => _looper.Post(action);

        /// <summary>
        /// This always returns true in this stub, even if the looper has quit by the time the delay
        /// ends, whereas Android returns false when the looper is quitting.
        /// </summary>
        public bool PostDelayed(Action action, long delayMillis)
        {
            Task.Delay(TimeSpan.FromMilliseconds(Math.Max(0, delayMillis))).ContinueWith(_ => _looper.Post(action), TaskScheduler.Default);
            return true;
        }
    }
}

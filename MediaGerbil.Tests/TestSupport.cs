using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share the process's working folder, from which the program reads and writes its files.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MediaGerbil.Tests
{
    /// <summary>
    /// An empty temporary working folder for the length of one test.
    /// </summary>
    public sealed class WorkingFolder : IDisposable
    {
        private readonly string previous = Environment.CurrentDirectory;

        public WorkingFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "MediaGerbilTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            Environment.CurrentDirectory = path;
        }

        public void Dispose()
        {
            string path = Environment.CurrentDirectory;
            Environment.CurrentDirectory = previous;
            Directory.Delete(path, true);
        }
    }

    /// <summary>
    /// One thread that plays the program's UI thread for every test: Mono's Windows Forms
    /// synchronization context marshals to the first thread that used it, so all forms and
    /// AsyncBindingLists of the tests must live on the same thread.
    /// </summary>
    public static class UiThread
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        /// <summary>
        /// Why Windows Forms could not start on the thread (no display, for one), or null.
        /// </summary>
        private static Exception startError;

        private static volatile bool started;

        static UiThread()
        {
            var thread = new Thread(() =>
            {
                try
                {
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                }
                catch (Exception e)
                {
                    startError = e;
                }

                started = true;

                foreach (Action action in Work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action action)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                try
                {
                    if (startError != null)
                    {
                        throw new InvalidOperationException("Windows Forms could not start on the UI thread.", startError);
                    }

                    action();
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    done.Set();
                }
            });

            if (!done.Wait(TimeSpan.FromMinutes(1)))
            {
                throw new TimeoutException(started ? "The UI thread did not finish within a minute." : "Windows Forms did not start on the UI thread within a minute.");
            }

            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>
        /// Handles the UI thread's messages until the condition holds or five seconds pass.
        /// </summary>
        public static void PumpUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}

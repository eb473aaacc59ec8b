// Stands in for the Android launcher: starts the app as a tap on its icon would and runs it
// until Ctrl+C or the end of standard input.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Navigator.Launcher
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            NavigatorHost host;
            try
            {
                host = NavigatorHost.StartAsync().GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("[host] the app did not start: " + ex.Message);
                return 1;
            }
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            Task.Run(() =>
            {
                while (Console.In.ReadLine() != null)
                {
                }
                stop.Set();
            });
            stop.Wait();
            host.Stop();
            return host.Errors.Count == 0 ? 0 : 1;
        }
    }
}

using System;
using System.IO;
using System.IO.IsolatedStorage;
using Phone;
using Xunit;

// The app keeps its state in statics and in isolated storage, as on the phone, so tests run one
// at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MathRocks.Tests
{
    /// <summary>
    /// Starts the app on the phone host, runs the commands a user would type, and returns what was
    /// printed: message boxes, launchers and the last screen.
    /// </summary>
    public static class PhoneSession
    {
        public static string Run(params string[] commands)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                var host = new PhoneHost();
                host.Start();
                foreach (var command in commands)
                {
                    host.Execute(command);
                }
                output.Write(host.Screen());
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString().Replace("\r\n", "\n");
        }

        public static void ClearStorage()
        {
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            var store = IsolatedStorageFile.GetUserStoreForApplication();
            foreach (var file in store.GetFileNames())
            {
                store.DeleteFile(file);
            }
        }
    }
}

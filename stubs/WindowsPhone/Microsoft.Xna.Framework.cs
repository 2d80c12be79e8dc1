// Stand-in for the phone's keyboard prompt (XNA GamerServices): prints the prompt and takes the
// typed text from the host's next input line; an empty line or the end of input cancels it.
using System;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework
{
    public enum PlayerIndex
    {
        One
    }
}

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description, string defaultText, AsyncCallback callback, object state)
        {
            Console.WriteLine("== keyboard: " + title + " ==");
            Console.WriteLine(description);
            string line = Console.ReadLine();
            var result = new Task<string>(s => string.IsNullOrEmpty(line) ? null : line, state);
            result.RunSynchronously();
            callback(result);
            return result;
        }

        /// <summary>
        /// The typed text, or null when the prompt was cancelled.
        /// </summary>
        public static string EndShowKeyboardInput(IAsyncResult result)
        {
            return ((Task<string>)result).Result;
        }
    }
}

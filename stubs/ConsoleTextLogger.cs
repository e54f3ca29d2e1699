// Stand-in for the host service's logger: writes INFO and ERROR lines to the console.
using System;
using Common.Internal;

namespace Stubs
{
    public class ConsoleTextLogger : ITextLogger
    {
        public void Info(string message)
        {
            Console.WriteLine("INFO " + message);
        }

        public void Error(string message)
        {
            Console.WriteLine("ERROR " + message);
        }
    }
}

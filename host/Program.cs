// The start: loads the first scene (or the scene named as the argument), then reads one typed
// command a line from standard input (tap, left, right, goto, wait, show, key, gui, touch, send,
// quit) until the input ends, running frames between them.
using System;

namespace GameHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var host = new Host();
            host.Start(args.Length > 0 ? args[0] : Host.FirstScene);
            Console.WriteLine(host.Show());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (line == "quit") break;
                string answer = host.Do(line);
                if (answer.Length > 0) Console.WriteLine(answer);
            }
            host.Quit();
            return 0;
        }
    }
}

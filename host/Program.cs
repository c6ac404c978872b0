// The start: loads the first scene, then reads one typed command a line from standard input
// (tap, left, right, goto, wait, show, quit) until the input ends, running frames between them.
using System;

namespace GameHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var host = new Host();
            host.Start();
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

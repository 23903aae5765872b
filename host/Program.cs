// The host's start: `dotnet run --project host [--scene NAME] [--prefs FILE] [< commands]`.
using System;

namespace GameHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string scene = "0_Menu", prefs = null;
            // The loop stops one short of the end, so each flag needs a value after it: a trailing
            // --scene with nothing after it is ignored. Unmatched arguments are skipped one by
            // one.
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--scene") scene = args[++i];
                else if (args[i] == "--prefs") prefs = args[++i];
            }
            var host = new Host();
            host.Start(scene, prefs);
            string line;
            while ((line = Console.ReadLine()) != null) host.Run(line);
            host.End();
            return 0;
        }
    }
}

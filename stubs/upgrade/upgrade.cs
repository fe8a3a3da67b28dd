// Stand-in for the updater program: writes the arguments it was started with
// to upgrade-args.txt beside it. stubs/start compiles it into the upgrade.exe that the server serves.
using System;
using System.IO;

static class Upgrade
{
    static void Main(string[] args)
    {
        string dir = Path.GetDirectoryName(typeof(Upgrade).Assembly.Location);
        File.WriteAllText(Path.Combine(dir, "upgrade-args.txt"), string.Join(" ", args));
    }
}

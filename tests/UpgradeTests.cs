/*
 * Checks the version check at start-up. Each test raises the served AppVerCode from 5 to 6 so the
 * server reports a newer version, then answers the prompt with Yes. The served config.ini is
 * restored in finally from Original, which holds the file as read once when the class is first
 * used.
 */
using System.IO;
using Xunit;

namespace AgingRack.Tests
{
    //版本检查: 服务器(经 http_proxy)提供 config.ini 与升级程序替身
    public class UpgradeTests
    {
        const string Served = Rack.Run + "/www/pcTools/AgingRack/config.ini";
        static readonly string Original = File.ReadAllText(Served);

        [Fact]
        public void NewVersionStartsUpdaterAndExits()
        {
            Rack.Settings();
            // The local version state starts at 1 and must read 2 afterwards.
            File.WriteAllText(Rack.Dir + "config.ini", "[VERSION]\nUpgradeVerCode=1\n");
            // With no local updater and no earlier output, the args file appearing means an
            // updater was started in this run.
            File.Delete(Rack.Dir + "upgrade.exe");
            File.Delete(Rack.Dir + "upgrade-args.txt");
            var seen = Rack.Answer(1, (dialog, message) => dialog.DialogResult = System.Windows.Forms.DialogResult.Yes);
            File.WriteAllText(Served, Original.Replace("AppVerCode=5", "AppVerCode=6"));
            var form = Rack.Start();
            try
            {
                Assert.True(Rack.WaitFor(() => File.Exists(Rack.Dir + "upgrade-args.txt")));
                Assert.Equal(new[] { "发现新版本，是否立即升级？" }, seen.ToArray());
                // The stub joins its arguments with spaces, and no spaces appear here. So the
                // updater gets a single argument holding the run directory, the download location,
                // the program file and the two config file names, separated by '|'.
                Assert.Equal(Rack.Dir + "|http://updates.example/pcTools/AgingRack/|AgingRack-485.exe|config.ini|config_.ini",
                    File.ReadAllText(Rack.Dir + "upgrade-args.txt"));
                // After launching the updater, the program exits and its form is disposed.
                Assert.True(form.IsDisposed);
                Assert.Equal(2, FenvoVel.Profile.ReadIntValue("VERSION", "UpgradeVerCode", Rack.Dir + "config.ini"));
            }
            finally { File.WriteAllText(Served, Original); }
        }

        [Fact]
        public void MissingUpdaterIsReported()
        {
            Rack.Settings();
            // Without a local config.ini, the same Yes answer ends in the missing-file message
            // instead, and the form stays open.
            File.Delete(Rack.Dir + "config.ini");
            File.Delete(Rack.Dir + "upgrade.exe");
            var seen = Rack.Answer(2, (dialog, message) => dialog.DialogResult = System.Windows.Forms.DialogResult.Yes);
            File.WriteAllText(Served, Original.Replace("AppVerCode=5", "AppVerCode=6"));
            var form = Rack.Start();
            try
            {
                Assert.True(Rack.WaitFor(() => seen.Count == 2));
                Assert.Equal(new[] { "发现新版本，是否立即升级？", "升级文件缺失，无法完成版本升级。" }, seen.ToArray());
                Assert.False(form.IsDisposed);
                // A local config.ini exists again after the check.
                Assert.True(File.Exists(Rack.Dir + "config.ini"));
            }
            finally
            {
                File.WriteAllText(Served, Original);
                Rack.Stop(form);
            }
        }
    }
}

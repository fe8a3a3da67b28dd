/*
 * Drives the settings, license and tray behaviour of the main form through the Rack helpers. Each
 * modal dialog is answered by a timer callback registered with Rack.Answer before the click that
 * opens it, because the opening call blocks until the dialog closes. Assertions then check what
 * reached Setting.ini, the static Setting fields and the form's status line.
 */
using System.IO;
using System.Windows.Forms;
using Aging_Rack;
using uPLibrary.Networking.M2Mqtt;
using FenvoVel;
using Xunit;

namespace AgingRack.Tests
{
    //设置, 授权, 托盘
    public class DialogTests
    {
        [Fact]
        public void SettingsDialogSavesAndAppliesAtOnce()
        {
            Rack.Settings();
            var form = Rack.Start();
            try
            {
                Assert.True(Rack.WaitFor(() => Rack.Cell(form, 0, "EUI") != null));
                string shown = null;
                int inquireAtError = -1;
                // Three dialogs are expected: the settings form, the error box after the rejected
                // "abc" interval, and the settings form again once that box closes. Answer only
                // skips a form equal to the last one it saw, so the settings form counts a second
                // time. The branches tell the passes apart by whether shown is set and by the
                // dialog's type.
                var seen = Rack.Answer(3, (dialog, message) =>
                {
                    if (shown == null)
                    {
                        shown = Field(dialog, "sn").Text + " " + Field(dialog, "server").Text + " " + Field(dialog, "inquire").Text + " " + Field(dialog, "com").Text;
                        Field(dialog, "inquire").Text = "abc";
                        Field(dialog, "com").Text = Rack.Run + "/noSuchPort";
                        Rack.Get<Button>(dialog, "btnSave").PerformClick();
                    }
                    else if (dialog is SettingForm)
                    {
                        Field(dialog, "inquire").Text = "2";
                        Rack.Get<Button>(dialog, "btnSave").PerformClick();
                    }
                    else
                    {
                        // This runs while the error box is open, so reading 1 here proves nothing
                        // was saved before validation failed.
                        inquireAtError = Profile.ReadIntValue("SETTING", "inquire", Rack.Dir + "Setting.ini");
                        dialog.Close();
                    }
                });
                // Returns only after the whole dialog sequence has finished, so the asserts below
                // see the final state.
                Rack.Call(form, "MenuItemSetting_Click", null, null);

                Assert.Equal(new[] { "设置", "查询间隔须为整数分钟", "设置" }, seen.ToArray());
                Assert.Equal("GW0001 http://127.0.0.1:8085 1 " + Rack.Run + "/ttyRack", shown);
                Assert.Equal(1, inquireAtError);
                Assert.Equal(2, Profile.ReadIntValue("SETTING", "inquire", Rack.Dir + "Setting.ini"));
                // The port entered on the first pass is what ends up saved, together with the
                // corrected interval.
                Assert.Equal(Rack.Run + "/noSuchPort", Profile.ReadStringValue("SETTING", "com", Rack.Dir + "Setting.ini"));
                Assert.Equal(2, Setting.mInquirePeriod);
                // The new port is applied without a restart, so the nonexistent path surfaces as
                // the serial failure status.
                Assert.True(Rack.WaitFor(() => Rack.Status(form) == "操作串口失败。"));

                Rack.Answer(1, (dialog, message) =>
                {
                    Field(dialog, "sn").Text = "GW0002";
                    // Cancel must discard the edit, so both the file and the static Setting.mSN
                    // keep GW0001.
                    Rack.Get<Button>(dialog, "btnCancel").PerformClick();
                });
                Rack.Call(form, "MenuItemSetting_Click", null, null);
                Assert.Equal("GW0001", Profile.ReadStringValue("SETTING", "sn", Rack.Dir + "Setting.ini"));
                Assert.Equal("GW0001", Setting.mSN);
            }
            finally { Rack.Stop(form); }
        }

        [Fact]
        public void LicenseDialogRefusesEmptyAndWrongCodes()
        {
            // The path is relative, so this clears any stored license in the working directory and
            // the dialog starts unlicensed.
            File.Delete("License.ini");
            using (var dialog = new LicenseForm())
            {
                dialog.Show();
                Assert.Equal("unknow", Field(dialog, "pcCode").Text);
                // Each rejected click opens a message box that blocks PerformClick until the timer
                // closes it.
                var seen = Rack.Answer(2, (box, message) => box.Close());
                var button = Rack.Get<Button>(dialog, "btnLicense");
                button.PerformClick();
                Field(dialog, "license").Text = "0123ABCD";
                button.PerformClick();

                Assert.Equal(new[] { "请输入授权码", "授权码错误" }, seen.ToArray());
                Assert.True(button.Enabled);
                // An unknown key reads back as an empty string, which shows that no license was
                // stored.
                Assert.Equal("", Profile.ReadStringValue("LICENSE", "License", "License.ini"));
            }
        }

        [Fact]
        public void TrayHidesShowsAndExits()
        {
            Rack.Settings();
            var form = Rack.Start();
            Assert.Equal("Aging Rack V1.0.5", form.Text);
            Assert.Equal(new[] { "打开", "退出" }, new[] { Rack.Get<ToolStripItem>(form, "open").Text, Rack.Get<ToolStripItem>(form, "exit").Text });

            // Closing only hides the form to the tray; both the open item and a double click on
            // the icon bring it back.
            form.Close();
            Assert.False(form.Visible);
            Rack.Get<ToolStripItem>(form, "open").PerformClick();
            Assert.True(form.Visible);
            form.Close();
            Rack.Call(form, "NotifyIcon1_MouseDoubleClick", null, null);
            Assert.True(form.Visible);

            Assert.True(Rack.WaitFor(() => Rack.Get<MqttClient>(form, "mqttClient").IsConnected));
            // There is no Stop here: the exit item itself must dispose the form, end the task
            // thread and disconnect MQTT, which the last three asserts check.
            Rack.Get<ToolStripItem>(form, "exit").PerformClick();
            Assert.True(form.IsDisposed);
            Assert.False(Rack.Get<System.Threading.Thread>(form, "mTaskThread").IsAlive);
            Assert.False(Rack.Get<MqttClient>(form, "mqttClient").IsConnected);
        }

        static TextBox Field(Form dialog, string name)
        {
            return Rack.Get<TextBox>(dialog, name);
        }
    }
}

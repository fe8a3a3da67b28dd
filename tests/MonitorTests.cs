using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using uPLibrary.Networking.M2Mqtt;
using Xunit;

namespace AgingRack.Tests
{
    //监控流程: 服务器设备列表, RS485轮询, MQTT上报/状态 (需 stubs/start 的替身)
    public class MonitorTests
    {
        [Fact]
        public void DeviceListComesFromServer()
        {
            Rack.Settings();
            var form = Rack.Start();
            try
            {
                // Waiting for the third row means the whole list has arrived, since Cell returns
                // null until a row exists.
                Assert.True(Rack.WaitFor(() => Rack.Cell(form, 2, "EUI") != null));
                Assert.Equal("老化位1", Rack.Cell(form, 0, "名称"));
                Assert.Equal("0A0B0C02", Rack.Cell(form, 1, "EUI"));
                Assert.Equal("3", Rack.Cell(form, 2, "序号"));
            }
            finally { Rack.Stop(form); }
        }

        [Fact]
        public void BadEuiIsLoggedAndSkipped()
        {
            // The GW0002 list holds one valid EUI and one with a non-hex character; the bad entry
            // must be logged and dropped without stopping the rest of the list.
            Rack.Settings(sn: "GW0002");
            var form = Rack.Start();
            try
            {
                Assert.True(Rack.WaitFor(() => Rack.Cell(form, 0, "EUI") != null));
                Assert.Single(form.mDevList.device);
                Assert.Equal("0A0B0C01", Rack.Cell(form, 0, "EUI"));
                Assert.True(Rack.WaitFor(() => ReadLog().Contains("error eui=0A0B0C0Z")));
            }
            finally { Rack.Stop(form); }
        }

        [Fact]
        public void DevicesArePolledOverRs485()
        {
            Rack.Settings();
            var form = Rack.Start();
            try
            {
                // Waits for both outcomes at once, because the simulator answers for the first two
                // devices and stays silent for the third.
                Assert.True(Rack.WaitFor(() => Rack.Cell(form, 1, "状态") == "老化中" && Rack.Cell(form, 2, "状态") == "离线"));
                Assert.Equal("老化中", Rack.Cell(form, 0, "状态"));
                Assert.NotEqual("", Rack.Cell(form, 0, "电流(uA)"));
                // Differing currents show that each row holds its own device's reading rather than
                // a copy.
                Assert.NotEqual(Rack.Cell(form, 0, "电流(uA)"), Rack.Cell(form, 1, "电流(uA)"));
                Assert.NotEqual("", Rack.Cell(form, 1, "采集时间"));
                // An offline device gets no reading, so its temperature cell stays empty.
                Assert.Equal("", Rack.Cell(form, 2, "温度(℃)"));
                Assert.Equal(Color.Red, StatusColor(form, "离线"));
                Assert.True(Rack.WaitFor(() => ReadLog().Contains("dev id 2 recv nothing")));
            }
            finally { Rack.Stop(form); }
        }

        [Fact]
        public void ReadingsAreReportedAndWorkStatusComesBack()
        {
            var reports = new ConcurrentQueue<string>();
            // The listener subscribes before the form starts so that the first data report is not
            // missed.
            var client = new MqttClient("127.0.0.1");
            client.MqttMsgPublishReceived += (s, e) => reports.Enqueue(Encoding.UTF8.GetString(e.Message));
            client.Connect("test-listener", "", "");
            client.Subscribe(new[] { "VL/LH/GW0001/data" }, new byte[] { 0 });
            Rack.Settings();
            var form = Rack.Start();
            try
            {
                string report = null;
                // This allows 30 seconds instead of the default 20, because the report must
                // already include the second device's reading. The offline third EUI must not
                // appear in it.
                Assert.True(Rack.WaitFor(() => (report = reports.FirstOrDefault(r => r.Contains("0A0B0C02"))) != null, 30));
                Assert.Contains("\"username\":\"admin\"", report);
                Assert.Contains("\"gateway\":\"GW0001\"", report);
                Assert.Contains("\"eui\":\"0A0B0C01\"", report);
                Assert.DoesNotContain("0A0B0C03", report);

                // Plays the server's role by sending a status for the first EUI only, so just row
                // 0 turns complete.
                client.Publish("VL/LH/GW0001/status", Encoding.UTF8.GetBytes("{\"eui\":\"0A0B0C01\",\"workStatus\":1}"), 0, false);
                Assert.True(Rack.WaitFor(() => Rack.Cell(form, 0, "状态") == "已完成"));
                Assert.Equal("老化中", Rack.Cell(form, 1, "状态"));
                Assert.Equal(Color.Green, StatusColor(form, "已完成"));
                Assert.True(Rack.WaitFor(() => File.ReadAllText(Rack.Run + "/rack.log").Contains("0A0B0C01 status=1")));
            }
            finally
            {
                Rack.Stop(form);
                client.Disconnect();
            }

            // A second run against a broker that requires credentials, which are taken from
            // mqttusername and mqttpwd.
            Rack.Settings(mqtt: "127.0.0.3", mqttUserName: "rack", mqttPwd: "rack485");     //要求用户名密码的代理
            form = Rack.Start();
            try { Assert.True(Rack.WaitFor(() => Rack.Get<MqttClient>(form, "mqttClient").IsConnected)); }
            finally { Rack.Stop(form); }
        }

        [Fact]
        public void HarmlessMistakesShowInStatusLine()
        {
            Rack.Settings();
            var form = Rack.Start();
            try
            {
                Assert.True(Rack.WaitFor(() => Rack.Cell(form, 0, "EUI") != null));
                Aging_Rack.Setting.mPassword = "wrong";
                // Zeroing the last fetch time makes the form fetch the list again, this time with
                // the wrong password.
                Rack.Set(form, "mLastGetDevTime", 0u);
                Assert.True(Rack.WaitFor(() => Rack.Status(form) == "获取设备信息失败。"));
                // A fixed three-second pause, since the condition never holds, checks that the
                // failure message stays and the old list is not restored.
                Rack.WaitFor(() => false, 3);
                Assert.Equal("获取设备信息失败。", Rack.Status(form));
                Assert.Empty(form.mDevList.device);
                Assert.Null(Rack.Cell(form, 0, "EUI"));
            }
            finally { Rack.Stop(form); }

            Rack.Settings(com: Rack.Run + "/noSuchPort");
            form = Rack.Start();
            try { Assert.True(Rack.WaitFor(() => Rack.Status(form) == "操作串口失败。")); }
            finally { Rack.Stop(form); }

            // One address has no broker behind it and the other cannot resolve, because the
            // .invalid domain is reserved; both must end in the MQTT failure message.
            foreach (string mqtt in new[] { "127.0.0.2", "mqtt.invalid" })
            {
                Rack.Settings(mqtt: mqtt);
                form = Rack.Start();
                try { Assert.True(Rack.WaitFor(() => Rack.Status(form) == "连接MQTT失败。")); }
                finally { Rack.Stop(form); }
            }
        }

        static Color StatusColor(Aging_Rack.AgingRack form, string value)
        {
            // Column 7 is treated here as the status column; the handler is called directly with a
            // fabricated event for row 0, and the fore colour it chose is read back.
            var args = new DataGridViewCellFormattingEventArgs(7, 0, value, typeof(string), new DataGridViewCellStyle());
            Rack.Call(form, "deviceList_CellFormatting", form, args);
            return args.CellStyle.ForeColor;
        }

        static string ReadLog()
        {
            // FileShare.ReadWrite lets the log be read while the running form still has it open
            // for writing.
            using (var reader = new StreamReader(new FileStream(Rack.Dir + "AgingRack.log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }
    }
}

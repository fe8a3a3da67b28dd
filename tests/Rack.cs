using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Aging_Rack;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AgingRack.Tests
{
    //测试辅助: 指向 stubs/start 启动的替身(服务器127.0.0.1:8085, 串口模拟器, mosquitto)
    static class Rack
    {
        public const string Run = "/tmp/agingrack";
        /// <summary>
        /// Always ends in a slash, so file names can be appended directly.
        /// </summary>
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";

        //写 Setting.ini, 程序的文件目录指向测试目录
        public static void Settings(string sn = "GW0001", string pwd = "123456", string com = Run + "/ttyRack", string mqtt = "127.0.0.1",
            string mqttUserName = "", string mqttPwd = "")
        {
            // Must come before Start so that the new form picks these paths and settings up.
            SetStatic(typeof(Setting), "mSettingPath", Dir + "Setting.ini");
            SetStatic(typeof(Aging_Rack.AgingRack), "mRunDir", Dir);
            File.WriteAllText(Dir + "Setting.ini", "[SETTING]\nsn=" + sn + "\nserver=http://127.0.0.1:8085\nusername=admin\npwd=" + pwd +
                "\ninquire=1\ncom=" + com + "\nmqtt=" + mqtt + "\nmqttusername=" + mqttUserName + "\nmqttpwd=" + mqttPwd + "\n");
        }

        public static Aging_Rack.AgingRack Start()
        {
            Aging_Rack.AgingRack form = new Aging_Rack.AgingRack();
            form.Show();
            return form;
        }

        //结束任务线程并关闭窗口
        public static void Stop(Aging_Rack.AgingRack form)
        {
            // The flag asks the task thread to finish. The join waits up to ten seconds, and
            // DoEvents then runs any invokes it queued before the form is disposed.
            Set(form, "mAppExit", true);
            Get<Thread>(form, "mTaskThread").Join(10000);
            Application.DoEvents();
            form.Dispose();
        }

        public static bool WaitFor(Func<bool> done, int seconds = 20)
        {
            // Returns false on timeout instead of throwing, so callers must assert the result.
            // With the default 20 seconds and 50 ms sleeps, the condition is checked about 400
            // times.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }

        public static string Cell(Aging_Rack.AgingRack form, int row, string column)
        {
            System.Data.DataTable table = Get<System.Data.DataTable>(form, "mTableDevList");
            // Returns null for a row that does not exist yet, which tests use to tell a list that
            // has not loaded from an empty cell.
            return row < table.Rows.Count ? table.Rows[row][column].ToString() : null;
        }

        public static string Status(Aging_Rack.AgingRack form)
        {
            return Get<Label>(form, "form_status").Text;
        }

        //之后打开的 count 个模态对话框, 依次执行 act(对话框, 消息文本); 返回各对话框的消息文本
        public static List<string> Answer(int count, Action<Form, string> act)
        {
            List<string> seen = new List<string>();
            // A forms timer ticks on the UI thread, so it only fires while messages are pumped,
            // whether by WaitFor, by DoEvents or inside a blocking modal dialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            Form last = null;
            timer.Interval = 200;
            timer.Tick += delegate
            {
                Form top = null;
                // The last entry in OpenForms is taken as the topmost form.
                foreach (Form f in Application.OpenForms)
                    top = f;
                // Skipping the form already handled keeps one dialog from being answered twice; a
                // form counts again once another form has been seen in between.
                if (top == null || top == last || !top.Modal)
                    return;
                last = top;
                FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                // Message boxes expose their text through msgbox_text; other dialogs fall back to
                // the window title.
                string message = text != null ? (string)text.GetValue(top) : top.Text;
                seen.Add(message);
                if (seen.Count == count)
                    timer.Stop();
                top.BeginInvoke((Action)(() => act(top, message)));     //不在Tick中执行, 以便应答其中打开的对话框
            };
            timer.Start();
            // The list is filled later as dialogs appear, so callers should read it only after the
            // dialogs have run.
            return seen;
        }

        public static T Get<T>(object obj, string name)
        {
            return (T)obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);
        }

        public static void Set(object obj, string name, object value)
        {
            obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(obj, value);
        }

        public static object Call(object obj, string name, params object[] args)
        {
            // Looks the method up by name only, with no parameter types.
            return obj.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(obj, args);
        }

        static void SetStatic(Type type, string name, object value)
        {
            // Finds only non-public static fields.
            type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using ZentaNiaCom;
using FenvoVel;
using System.Diagnostics;
using uPLibrary.Networking.M2Mqtt;
using Newtonsoft.Json;
using System.Globalization;
using uPLibrary.Networking.M2Mqtt.Messages;
using System.IO.Ports;
using System.Management;
using System.Runtime.InteropServices;

namespace Aging_Rack
{
    public partial class AgingRack : CCWin.CCSkinMain, IMessageFilter
    {
        private static string mRunDir = Application.StartupPath + "\\";
        private static string mUpgradeExeUrl = "http://updates.example/pcTools/upgrade/";
        private static string mAppUrl = "http://updates.example/pcTools/AgingRack/";
        private static string mUpgradeName = "upgrade.exe";
        private static string mAppName = "AgingRack-485.exe";
        private static string mIniName = "config.ini";
        private static string mIniName_ = "config_.ini";
        private static int TIMER_INTERVAL = 30 * 60 * 1000;
        static string mLicensePath = (Environment.CurrentDirectory + "\\License.ini");
        static string mLicense = ("");
        private Uart uartObj;

        private const string TITLE_NAME = "Aging Rack V";
        private const int SW_VER_CODE = 5;
        private const string SW_VER_NAME = "1.0.5";
        private const string INI_VER_SECTION = "VERSION";
        private const string APP_VERCODE_KEY = "AppVerCode";
        private const string UPGRADE_VERCODE_KEY = "UpgradeVerCode";
        private const string UPGRADE_VERNAME_KEY = "UpgradeVerName";
        private const string INI_LICENSE_SECTION = "LICENSE";
        private const string LICENSE_KEY = "License";

        private DataTable mTableDevList;
        public DeviceList mDevList;

        private Thread mTaskThread = null;
        private Semaphore mSema;
        private bool mAppExit;
        private bool bUpgrade;

        private uint mLastGetDevTime;
        private Log mObjLog;
        private bool bTaskRun;
        private bool bDevListOk = true;
        byte[] bDataBuf;
        RESPONSE_ST bResp;
        MqttClient mqttClient;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000; //防止闪烁
                return cp;
            }
        }

        void Application_Exit(bool isUpgrade)
        {
            bUpgrade = isUpgrade;
            mAppExit = true;
            Hide();
            mTaskThread.Join(5000);     //等待任务线程断开MQTT、关闭日志
            Close();
            Dispose(true);
            Application.Exit();
        }
        //加载时设置开机启动
        private void AgingRack_Load(object sender, EventArgs e)
        {
            try
            {
#if !DEBUG
                Microsoft.Win32.RegistryKey registry = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                registry.SetValue(mAppName.Substring(0, mAppName.LastIndexOf('.')), Application.ExecutablePath);  // 设置为开机启动
                registry.Close();
#endif
            }
            catch { }
        }
        public AgingRack()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true); //解决闪烁
            UpdateStyles();
            InitializeComponent();

            //双缓冲
            Type dgvtype = deviceList.GetType();
            System.Reflection.PropertyInfo pi = dgvtype.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            pi.SetValue(deviceList, true, null);

            Text = TITLE_NAME + SW_VER_NAME;
            Notify_Init();

            mAppExit = false;
            bUpgrade = false;

            skinTabCtrl.SelectedTab = tabPage_devList;

            DevList_Init();

            mSema = new Semaphore(1, 1);

            uartObj=new Uart(this.serialPort, 9600, 8, Parity.None, StopBits.One);
            Setting.Read();
            uartObj.SetPortName(Setting.mComName);

            Task_Init();
            
        }

        private void AgingRack_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
                this.Hide();
            }
        }
        #region 界面交互函数
        private void skinTabCtrl_Deselected(object sender, TabControlEventArgs e)
        {
        }

        private void skinTabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region 菜单函数
        private void MenuItemLicense_Click(object sender, EventArgs e)
        {
            LicenseForm form = new LicenseForm();
            form.ShowDialog();
        }
        private void MenuItemSetting_Click(object sender, EventArgs e)
        {
            SettingForm form = new SettingForm(uartObj);
            bTaskRun = false;
            form.ShowDialog();
            if (form.bResult)
            {
                Setting.Read();
                uartObj.SetPortName(Setting.mComName);
                mLastGetDevTime = 0;
            }
            bTaskRun = true;
        }
        #endregion

        #region 视图函数
        private void deviceList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            //字体颜色
            string colName = deviceList.Columns[e.ColumnIndex].Name;
            switch (colName)
            {
                case "状态":
                    {
                        if (e.Value.Equals("已完成"))
                        {
                            e.CellStyle.ForeColor = Color.Green;
                        }
                        else if (e.Value.Equals("离线"))
                        {
                            e.CellStyle.ForeColor = Color.Red;
                        }
                        else
                        {
                            e.CellStyle.ForeColor = Color.Black;
                        }
                        break;
                    }
            }
        }
        #endregion

        #region 任务函数
        private void Task_Init()
        {            
            mLastGetDevTime = 0;
            bTaskRun = true;
            mObjLog = new Log();
            bDataBuf =new  byte[2048];
            bResp = new RESPONSE_ST();
            bResp.EUI = new byte[4];

            try
            {
                mqttClient = new MqttClient(Setting.mMqttAddr);
                mqttClient.MqttMsgPublishReceived += new MqttClient.MqttMsgPublishEventHandler(Task_MqttMsgPublishEventHandler);
            }
            catch { }       //地址无法解析时由任务线程重试

            mTaskThread = new Thread(Task_Thread);
            mTaskThread.IsBackground = true;
            mTaskThread.Start();
        }
        void Task_MqttMsgPublishEventHandler(object sender, MqttMsgPublishEventArgs e)
        {
            string mqttResult = System.Text.Encoding.UTF8.GetString(e.Message);
            Task_AppendLog("mqtt recv:" + mqttResult);
            WorkResult result = JsonConvert.DeserializeObject<WorkResult>(mqttResult);
            lock (mDevList.device)      //任务线程会增删设备
            {
                for (int i = 0; i < mDevList.device.Count; i++)
                {
                    if (mDevList.device[i].eui == result.eui)
                    {
                        mDevList.device[i].workStatus = result.workStatus;
                    }
                }
            }
        }
        //委托回调，输出日志
        delegate void AppendLogDelegate(string logStr);
        private void Task_AppendLog(string logStr)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AppendLogDelegate(Task_AppendLog), new object[] { logStr });
                return;
            }

            string oneLine = "[" + DateTime.Now.ToString("MM/dd HH:mm:ss:fff", DateTimeFormatInfo.InvariantInfo) + "]: " + logStr + "\r\n";
            if (mObjLog != null)
            {
                mObjLog.Write(oneLine, MsgType.Information);
            }
        }

        //委托回调，更新状态
        delegate void UpdateStatusDelegate(string info);
        private void UpdateStatus(string info)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateStatusDelegate(UpdateStatus), new object[] { info });
                return;
            }

            form_status.Text = info;

        }
        //委托回调，创建设备列表UI
        delegate void BuildListDelegate();
        private void Task_BuildList()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BuildListDelegate(Task_BuildList), new object[] {});
                return;
            }
            DevList_Rebuild();
        }
        //委托回调，更新设备通知UI
        delegate void UpdateListDelegate(int no);
        private void Task_UpdateList(int no)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateListDelegate(Task_UpdateList), new object[] { no });
                return;
            }
            if (no >= mDevList.device.Count)
                return;

            DataRow row = mTableDevList.Rows[no];
            if (mDevList.device[no].updated)
            {
                row["电流(uA)"] = (mDevList.device[no].current / 10.0f).ToString("F1");
                row["电压(mV)"] = (mDevList.device[no].voltage / 10.0f).ToString("F1");
                row["温度(℃)"] = (mDevList.device[no].temp / 10.0f).ToString("F1");
                row["采集时间"] = Common.UnixTimeStampToString(mDevList.device[no].timestamp);
            }
            if (mDevList.device[no].aDevStatus == 0 && mDevList.device[no].vDevStatus == 0)
            {
                row["状态"] = "离线";
            }
            else
            {
                if (mDevList.device[no].workStatus == 1)
                {
                    row["状态"] = "已完成";
                }
                else
                {
                    row["状态"] = "老化中";
                }
            }
        }
        private bool Task_GetDevList()
        {
            bool ret = bDevListOk;      //未到获取时间则保持上次结果
            //根据间隔获取设备列表
            if (mLastGetDevTime + Setting.mInquirePeriod * 60 < Common.GetTimeStampSeconds())
            {
                ret = true;
                try
                {
                    string url = Setting.mServerAddr + "/api/g?u=" + Setting.mUserName + "&p=" + Setting.mPassword + "&g=" + Setting.mSN;
                    string json = HttpUitls.Get(url);
                    lock (mDevList.device)
                    {
                        if (DevList_DeserializeJson(json) != 0)
                        {
                            ret = false;
                        }
                    }
                    mLastGetDevTime = Common.GetTimeStampSeconds();
                }
                catch
                {
                    ret = false;
                }
                Task_BuildList();
                mLastGetDevTime = Common.GetTimeStampSeconds();
                bDevListOk = ret;
            }
            return ret;
        }
        //读取单台设备信息
        private void Task_ReadDevice(int no, byte status)
        {
            //构建报文
            int i = 0;
            bDataBuf[i++] = 0xAA;
            bDataBuf[i++] = 0xBB;
            Array.Copy(mDevList.device[no].bEUI, 0, bDataBuf, i, mDevList.device[no].bEUI.Length);
            i += mDevList.device[no].bEUI.Length;
            bDataBuf[i++] = 0x01;
            if (status == 1)
            {
                bDataBuf[i++] = 0x01;
            }
            else
            {
                bDataBuf[i++] = 0x00;
            }

            UInt16 crc = Common.COM_RtuCRC(bDataBuf, 0, i);
            bDataBuf[i++] = (byte)(crc >> 8);
            bDataBuf[i++] = (byte)(crc & 0xff);

            byte aLastStatus = mDevList.device[no].aDevStatus, vLastStatus = mDevList.device[no].vDevStatus;
            mDevList.device[no].updated = false;
            mDevList.device[no].aDevStatus = 0;
            mDevList.device[no].vDevStatus = 0;
            uartObj.Send(bDataBuf, i);

            //等待反馈
            int count = uartObj.Receive(bDataBuf, bDataBuf.Length);
            if (count >= Marshal.SizeOf(typeof(RESPONSE_ST)))   //应该收到的数据
            {
                count = Marshal.SizeOf(typeof(RESPONSE_ST));
                //解码
                bResp = (RESPONSE_ST)Common.COM_BytesToStruct(bDataBuf, 0, count, typeof(RESPONSE_ST));
                //解析
                crc = Common.COM_SwapUInt16(Common.COM_RtuCRC(bDataBuf, 0, (count-2)));
                if ((crc == bResp.crc) && (bResp.msgType == 0x81) && Common.COM_BytesCompare(mDevList.device[no].bEUI, bResp.EUI))
                {
                    if (bResp.devNo != mDevList.device[no].devNo)
                    {
                        mDevList.device[no].devNo = bResp.devNo;
                        mDevList.device[no].needReport = true;
                    }
                    if (((bResp.aDevState != aLastStatus) || (bResp.vDevState != vLastStatus)) 
                        )
                    {
                        mDevList.device[no].needReport = true;
                    }
                    mDevList.device[no].aDevStatus = bResp.aDevState;
                    mDevList.device[no].vDevStatus = bResp.vDevState;
                    mDevList.device[no].updated = true;
                    mDevList.device[no].current = bResp.current;
                    mDevList.device[no].voltage = bResp.voltage;
                    mDevList.device[no].temp = bResp.temp;
                    mDevList.device[no].timestamp = Common.GetTimeStampSeconds();
                }
                else
                {
                    Task_AppendLog("dev id " + no + " resp error");
                }
            }
            else
            {
                Task_AppendLog("dev id " + no +" recv nothing,"+ count);
            }

            Task_AppendLog("devNo=" + no +", aStatus=" + mDevList.device[no].aDevStatus + ", vStatus="+mDevList.device[no].vDevStatus + ", rpt="+mDevList.device[no].needReport + ", update=" + mDevList.device[no].updated);

            Task_UpdateList(no);
        }
        private void Task_BuildData()
        {
            DataList data = new DataList();
            data.data = new List<DataItem>();
            data.username = Setting.mUserName;
            data.gateway = mDevList.gateway;
            DataItem item;
            for (int i = 0; i < mDevList.device.Count; i++)
            {
                if (mDevList.device[i].updated == true)
                {
                    mDevList.device[i].updated = false;
                    item = new DataItem();
                    item.eui = mDevList.device[i].eui;
                    item.aDevStatus = mDevList.device[i].aDevStatus;
                    item.vDevStatus = mDevList.device[i].vDevStatus;
                    item.devID = mDevList.device[i].devNo;
                    item.current = mDevList.device[i].current;
                    item.voltage = mDevList.device[i].voltage;
                    item.temp = mDevList.device[i].temp;
                    item.timestamp = mDevList.device[i].timestamp;
                    data.data.Add(item);
                }
            }
            if(mqttClient != null)   //MQTT上报
            {
                string sendJsonData = JsonConvert.SerializeObject(data);
                mqttClient.Publish("VL/LH/" + data.gateway + "/data", System.Text.Encoding.Default.GetBytes(sendJsonData), 0, false);
            }
        }
        private void Task_Thread()
        {
            int no = 0;
            bool bReport =  false;

            int alarm=0;

            uint lastReportTime = 0;
            while (mAppExit == false)
            {
                Thread.Sleep(1000);
                if (bTaskRun == false)
                    continue;
                //获取设备列表
                if (Task_GetDevList() == true)
                {
                    alarm &= ~0x04;        
                }
                else
                {
                    alarm |= 0x04;
                }

                if (mDevList.device.Count == 0)      //无设备
                {
                    UpdateStatus((alarm & 0x04) > 0 ? "获取设备信息失败。" : "");
                    continue;
                }
                //连接服务器
                if (mqttClient == null || mqttClient.IsConnected == false)
                {
                    try
                    {
                        mqttClient = new MqttClient(Setting.mMqttAddr);
                        mqttClient.MqttMsgPublishReceived += new MqttClient.MqttMsgPublishEventHandler(Task_MqttMsgPublishEventHandler);
                        mqttClient.Connect(Guid.NewGuid().ToString(), Setting.mMqttUserName, Setting.mMqttPassword);
                        mqttClient.Subscribe(new string[] { "VL/LH/" + mDevList.gateway + "/status" }, new byte[] { MqttMsgBase.QOS_LEVEL_AT_MOST_ONCE });      //状态
                        alarm &= ~0x02;                    
                    }
                    catch
                    {
                        alarm |= 0x02;                        
                    }                    
                }  
                
                //若需要，则上报数据 
                if (bReport && mqttClient != null && mqttClient.IsConnected == true)
                {
                    bReport = false;
                    Task_BuildData();       //上报数据
                    lastReportTime = Common.GetTimeStampSeconds();                    
                }

                try
                {
                    uartObj.mSerialPort.WriteTimeout = -1;
                    uartObj.mSerialPort.ReadTimeout = 700;
                    if (uartObj.Open() == true)
                    {
                        alarm &= ~0x01;                    
                        no = 0;
                        while (no < mDevList.device.Count)
                        {
                            UpdateStatus("读取序号[" + (no + 1) + "]...");
                            Task_ReadDevice(no, mDevList.device[no].workStatus);
                            if (mDevList.device[no].needReport == true)
                            {
                                mDevList.device[no].needReport = false;
                                bReport = true;
                            }

                            if ((mAppExit == true) || (bTaskRun == false))
                            {
                                break;
                            }
                            Thread.Sleep(500);
                            no++;
                        }
                        uartObj.Close();
                    }
                    else
                    {
                        alarm |= 0x01;
                    }
                }
                catch
                {
                    alarm |= 0x01;
                }

                //计算时间
                if (lastReportTime + 180 < Common.GetTimeStampSeconds())  //180秒不上报，强制上报一次
                {
                    bReport = true;
                }    

                //状态状态指示
                if ((alarm & 0x04) > 0)
                {
                    UpdateStatus("获取设备信息失败。");
                }
                else if ((alarm & 0x01) > 0)
                {
                    UpdateStatus("操作串口失败。");
                }
                else if ((alarm & 0x02) > 0)
                {
                    UpdateStatus("连接MQTT失败。");
                }
                else
                {
                    UpdateStatus("");
                }                
            }
            //断开MQTT
            if(mqttClient != null && mqttClient.IsConnected == true)
            {
                try
                {
                    mqttClient.Disconnect();
                }
                catch{}
            }            
            mObjLog.Dispose();
        }
        #endregion

        #region 升级函数
        private void StartUpgradeProcess()
        {
            string param = mRunDir + "|" + mAppUrl + "|" + mAppName + "|" + mIniName + "|" + mIniName_;
            if (File.Exists(mRunDir + mUpgradeName))
            {
                Process.Start(mRunDir + mUpgradeName, param);
                Application_Exit(true);
            }
            else
            {
                MessageBox.Show("升级文件缺失，无法完成版本升级。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void timerCheckVer_Tick(object sender, EventArgs e)
        {
            timerCheckVer.Stop();
            //download ini
            if (true == Upgrade.Download(mAppUrl, mIniName, mRunDir, mIniName_))
            {
                if (!File.Exists(mRunDir + mIniName))           //本地config.ini不存在(老版本)则未做升级处理
                {
                    File.Copy(mRunDir + mIniName_, mRunDir + mIniName, true);       //考贝新版本的配置文件
                }

                int localUpgradeVer = Profile.ReadIntValue(INI_VER_SECTION, UPGRADE_VERCODE_KEY, mRunDir + mIniName);
                int newUpgradeVer = Profile.ReadIntValue(INI_VER_SECTION, UPGRADE_VERCODE_KEY, mRunDir + mIniName_);
                if (localUpgradeVer < newUpgradeVer)
                {
                    //下载新的升级程序
                    Upgrade.Download(mUpgradeExeUrl, mUpgradeName, mRunDir, mUpgradeName);     //check update
                    //无论下载升级程序是否成功都覆盖本地配置文件
                    //update ini
                    Profile.WriteIntValue(INI_VER_SECTION, UPGRADE_VERCODE_KEY, newUpgradeVer, mRunDir + mIniName);
                    Profile.WriteStringValue(INI_VER_SECTION, UPGRADE_VERNAME_KEY, Profile.ReadStringValue(INI_VER_SECTION, UPGRADE_VERNAME_KEY, mRunDir + mIniName_), mRunDir + mIniName);
                }
                int newAppVer = Profile.ReadIntValue(INI_VER_SECTION, APP_VERCODE_KEY, mRunDir + mIniName_);
                if (SW_VER_CODE < newAppVer) //找到新版本
                {
                    if (timerCheckVer.Interval != TIMER_INTERVAL)
                    {
                        if (DialogResult.Yes == CCWin.MessageBoxEx.Show("发现新版本，是否立即升级？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            StartUpgradeProcess();
                        }
                    }
                    else     //定时检查时自动启动升级进程
                    {
                        StartUpgradeProcess();
                    }
                }
            }
            //重新启动timer
            timerCheckVer.Interval = TIMER_INTERVAL;
            timerCheckVer.Start();
        }
        #endregion

        #region 设备数据集函数

        private void DevList_Init()
        {
            //初始化mDevList
            mDevList = new DeviceList();
            mDevList.device = new List<DeviceItem>();

            mTableDevList = new DataTable();            
            deviceList.DataSource = mTableDevList;
            mTableDevList.Rows.Clear();
            mTableDevList.Columns.Clear();

            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = "序号";
            col.DataPropertyName = col.Name;
            col.HeaderText = col.Name;
            col.Width = 40;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            deviceList.Columns.Add(col);
            mTableDevList.Columns.Add(col.Name, Type.GetType("System.String"));

            col = new DataGridViewTextBoxColumn();
            col.Name = "名称";
            col.DataPropertyName = col.Name;
            col.HeaderText = col.Name;
            col.Width = 80;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            deviceList.Columns.Add(col);
            mTableDevList.Columns.Add(col.Name, Type.GetType("System.String"));

            col = new DataGridViewTextBoxColumn();
            col.Name = "EUI";
            col.DataPropertyName = col.Name;
            col.HeaderText = col.Name;
            col.Width = 120;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            deviceList.Columns.Add(col);
            mTableDevList.Columns.Add(col.Name, Type.GetType("System.String"));

            col = new DataGridViewTextBoxColumn();
            col.Name = "电流(uA)";
            col.DataPropertyName = col.Name;
            col.HeaderText = col.Name;
            col.Width = 80;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            deviceList.Columns.Add(col);
            mTableDevList.Columns.Add(col.Name, Type.GetType("System.String"));

            col = new DataGridViewTextBoxColumn();
            col.Name = "电压(mV)";
            col.DataPropertyName = col.Name;
            col.HeaderText = col.Name;
            col.Width = 80;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            deviceList.Columns.Add(col);
            mTableDevList.Columns.Add(col.Name, Type.GetType("System.String"));

            col = new DataGridViewTextBoxColumn();
            col.Name = "温度(℃)";
            col.DataPropertyName = col.Name;
            col.HeaderText = col.Name;
            col.Width = 80;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            deviceList.Columns.Add(col);
            mTableDevList.Columns.Add(col.Name, Type.GetType("System.String"));

            col = new DataGridViewTextBoxColumn();
            col.Name = "采集时间";
            col.DataPropertyName = col.Name;
            col.HeaderText = col.Name;
            col.Width = 120;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            deviceList.Columns.Add(col);
            mTableDevList.Columns.Add(col.Name, Type.GetType("System.String"));

            col = new DataGridViewTextBoxColumn();
            col.Name = "状态";
            col.DataPropertyName = col.Name;
            col.HeaderText = col.Name;
            col.Width = 60;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            deviceList.Columns.Add(col);
            mTableDevList.Columns.Add(col.Name, Type.GetType("System.String"));
        }
        private bool DevList_LoadData()
        {
            bool ret = false;
            try
            {
                if (File.Exists(Environment.CurrentDirectory + @"\device-list.txt"))
                {
                    String jsonData = File.ReadAllText(Environment.CurrentDirectory + @"\device-list.txt");
                    DevList_DeserializeJson(jsonData);
                    ret = true;
                }
            }
            catch { }
            return ret;
        }

        private bool ListIsContains(List<DeviceItem> devList, string devEui)
        {
            bool ret = false;
            for (int i = 0; i < devList.Count; i++)
            {
                if (devList[i].eui == devEui)
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }
        private int DevList_DeserializeJson(string json)
        {
            int i, j;
            HttpResp resp = JsonConvert.DeserializeObject<HttpResp>(json);
            if (resp.code != 0)
            {
                Task_AppendLog("resp code error," + resp.code);
                mDevList.device.Clear();
                return resp.code;
            }
            DeviceList jsonData = resp.data;
            if ((jsonData == null) || (jsonData.device == null))
            {
                //清空设备
                mDevList.device.Clear();
                return resp.code;
            }
            //delete device
            mDevList.gateway = jsonData.gateway;
            i = 0;
            while (i < mDevList.device.Count)
            {
                if (ListIsContains(jsonData.device, mDevList.device[i].eui) == false)
                {
                    mDevList.device.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            //添加设备
            for (i = 0; i < jsonData.device.Count; i++)
            {
                for (j = 0; j < mDevList.device.Count; j++)
                {
                    if (mDevList.device[j].eui == jsonData.device[i].eui)
                    {
                        mDevList.device[j].name = jsonData.device[i].name;
                        break;
                    }
                }
                if (j >= mDevList.device.Count)   //添加设备
                {
                    //上报设备状态
                    jsonData.device[i].aDevStatus = 0;
                    jsonData.device[i].vDevStatus = 0;
                    
                    jsonData.device[i].timestamp = 0;
                    try
                    {
                        jsonData.device[i].bEUI = Common.COM_StrToHexByte(jsonData.device[i].eui);
                        mDevList.device.Add(jsonData.device[i]);
                    }
                    catch
                    {
                        Task_AppendLog("error eui=" + jsonData.device[i].eui);
                    }

                }
            }
            return resp.code;
        }
        private void DevList_Rebuild()
        {
            mTableDevList.Rows.Clear();
            if (mDevList != null && mDevList.device != null)
            {
                DataRow row;
                for (int i = 0; i < mDevList.device.Count; i++)
                {
                    row = mTableDevList.NewRow();
                    row["序号"] = (i + 1).ToString();
                    row["名称"] = mDevList.device[i].name;
                    row["EUI"] = mDevList.device[i].eui;
                    if (mDevList.device[i].timestamp != 0)
                    {
                        if (mDevList.device[i].updated)
                        {
                            row["电流(uA)"] = (mDevList.device[i].current / 10.0f).ToString("F1");
                            row["电压(mV)"] = (mDevList.device[i].voltage / 10.0f).ToString("F1");
                            row["温度(℃)"] = (mDevList.device[i].temp / 10.0f).ToString("F1");
                            row["采集时间"] = Common.UnixTimeStampToString(mDevList.device[i].timestamp);
                        }
                        if (mDevList.device[i].aDevStatus == 0 && mDevList.device[i].vDevStatus == 0)   //设备掉线
                        {
                            row["状态"] = "离线";
                        }
                        else
                        {
                            if (mDevList.device[i].workStatus == 1)
                            {
                                row["状态"] = "已完成";
                            }
                            else
                            {
                                row["状态"] = "老化中";
                            }
                        }
                    }
                    mTableDevList.Rows.Add(row);
                }
            }
        }
        #endregion

        /********* License *********/
        private void ReadLicense()
        {
            try
            {
                if (!File.Exists(mLicensePath))
                {
                    File.Create(mLicensePath).Dispose();
                }
                mLicense = Profile.ReadStringValue(INI_LICENSE_SECTION, LICENSE_KEY, mLicensePath);
            }
            catch
            {
                mLicense = "";
            }
        }
        private void WriteLicense(string license)
        {
            try
            {
                if (!File.Exists(mLicensePath))
                {
                    File.Create(mLicensePath).Dispose();
                }
                Profile.WriteStringValue(INI_LICENSE_SECTION, LICENSE_KEY, license, mLicensePath);
                mLicense = Profile.ReadStringValue(INI_LICENSE_SECTION, LICENSE_KEY, mLicensePath);
            }
            catch
            {
                mLicense = "";
            }
        }
        //激活机制检测
        private bool CheckLicense()
        {
            return true;
        }
        private String getDiskID()
        {
            try
            {
                String HDid = "";
                ManagementClass cimobject1 = new ManagementClass("Win32_DiskDrive");
                ManagementObjectCollection moc1 = cimobject1.GetInstances();
                foreach (ManagementObject mo1 in moc1)
                {
                    HDid = (string)mo1.Properties["Model"].Value;
                }
                moc1 = null;
                cimobject1 = null;
                return HDid;
            }
            catch
            {
                return "unknow";
            }
        }
        private string calcMd5(string strText)
        {
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] temps = md5.ComputeHash(Encoding.Default.GetBytes(strText));
            return BitConverter.ToString(temps).ToLower().Replace("-", "");
        }

        private string strReverse(string str)
        {
            char[] tmp = str.ToCharArray();
            Array.Reverse(tmp);
            string newStr = new string(tmp);
            return newStr;
        }

        #region 托盘函数
        //接收显示窗口的消息
        public bool PreFilterMessage(ref Message msg)
        {
            if (msg.Msg == 0xB0B0)
            {
                if (this.WindowState == FormWindowState.Minimized)
                {
                    this.Show();
                    this.WindowState = FormWindowState.Normal;
                    this.Focus();
                    this.Refresh();
                }
                return true;
            }
            return false;
        }
        public void Notify_Show(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized || !this.Visible)     //Mono下隐藏的窗口不报告最小化
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
                this.Focus();
                this.Refresh();
            }
        }
        public void Notify_Exit(object sender, EventArgs e)
        {
            Application_Exit(false);
        }
        private void Notify_Init()
        {
            Application.AddMessageFilter(this);
        }
        private void NotifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.Focus();
            this.Refresh();
        }
        #endregion
    }
}

/*
 * Dialog that loads the current values of the static Setting class into text boxes, then writes
 * the edited values back and saves them. On a successful save it closes the given Uart and sets
 * bResult to true before closing, so the caller can check bResult after the dialog returns. Cancel
 * closes the dialog with bResult still false.
 */
using System;
using System.Windows.Forms;
using CCWin.SkinControl;
using ZentaNiaCom;

namespace Aging_Rack
{
    public class SettingForm : CCWin.CCSkinMain
    {
        public bool bResult;
        private Uart mUart;

        private SkinLabel label_sn;
        private SkinWaterTextBox sn;
        private SkinLabel label_server;
        private SkinWaterTextBox server;
        private SkinLabel label_username;
        private SkinWaterTextBox username;
        private SkinLabel label_pwd;
        private SkinWaterTextBox pwd;
        private SkinLabel label_inquire;
        private SkinWaterTextBox inquire;
        private SkinLabel label_com;
        private SkinWaterTextBox com;
        private SkinLabel label_mqtt;
        private SkinWaterTextBox mqtt;
        private SkinButton btnSave;
        private SkinButton btnCancel;
        private System.ComponentModel.IContainer components = null;

        //构造函数
        public SettingForm(Uart uart)
        {
            InitializeComponent();
            mUart = uart;
            bResult = false;
            sn.Text = Setting.mSN;
            server.Text = Setting.mServerAddr;
            username.Text = Setting.mUserName;
            pwd.Text = Setting.mPassword;
            inquire.Text = Setting.mInquirePeriod.ToString();
            com.Text = Setting.mComName;
            mqtt.Text = Setting.mMqttAddr;
        }

        //保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            int period;
            // Only a non-negative whole number passes. On failure nothing is written to Setting
            // and the dialog stays open.
            if (!int.TryParse(inquire.Text.Trim(), out period) || period < 0)
            {
                CCWin.MessageBoxEx.Show("查询间隔须为整数分钟", "提示");
                return;
            }
            // Every text field is trimmed before it is stored, so surrounding spaces never reach
            // the saved settings.
            Setting.mSN = sn.Text.Trim();
            Setting.mServerAddr = server.Text.Trim();
            Setting.mUserName = username.Text.Trim();
            Setting.mPassword = pwd.Text.Trim();
            Setting.mInquirePeriod = period;
            Setting.mComName = com.Text.Trim();
            Setting.mMqttAddr = mqtt.Text.Trim();
            // When Save fails, the Setting fields already hold the new values in memory, but the
            // port stays open and bResult stays false.
            if (!Setting.Save())
            {
                CCWin.MessageBoxEx.Show("保存设置失败", "提示");
                return;
            }
            mUart.Close();      //新串口在下次打开时生效
            bResult = true;
            Close();
        }

        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.label_sn = new CCWin.SkinControl.SkinLabel();
            this.sn = new CCWin.SkinControl.SkinWaterTextBox();
            this.label_server = new CCWin.SkinControl.SkinLabel();
            this.server = new CCWin.SkinControl.SkinWaterTextBox();
            this.label_username = new CCWin.SkinControl.SkinLabel();
            this.username = new CCWin.SkinControl.SkinWaterTextBox();
            this.label_pwd = new CCWin.SkinControl.SkinLabel();
            this.pwd = new CCWin.SkinControl.SkinWaterTextBox();
            this.label_inquire = new CCWin.SkinControl.SkinLabel();
            this.inquire = new CCWin.SkinControl.SkinWaterTextBox();
            this.label_com = new CCWin.SkinControl.SkinLabel();
            this.com = new CCWin.SkinControl.SkinWaterTextBox();
            this.label_mqtt = new CCWin.SkinControl.SkinLabel();
            this.mqtt = new CCWin.SkinControl.SkinWaterTextBox();
            this.btnSave = new CCWin.SkinControl.SkinButton();
            this.btnCancel = new CCWin.SkinControl.SkinButton();
            this.SuspendLayout();
            // 
            // label_sn
            // 
            this.label_sn.BackColor = System.Drawing.Color.Transparent;
            this.label_sn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_sn.Location = new System.Drawing.Point(20, 32);
            this.label_sn.Name = "label_sn";
            this.label_sn.Size = new System.Drawing.Size(100, 17);
            this.label_sn.Text = "序列号：";
            this.label_sn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sn
            // 
            this.sn.Location = new System.Drawing.Point(126, 30);
            this.sn.Name = "sn";
            this.sn.Size = new System.Drawing.Size(211, 21);
            this.sn.TabIndex = 0;
            // 
            // label_server
            // 
            this.label_server.BackColor = System.Drawing.Color.Transparent;
            this.label_server.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_server.Location = new System.Drawing.Point(20, 64);
            this.label_server.Name = "label_server";
            this.label_server.Size = new System.Drawing.Size(100, 17);
            this.label_server.Text = "服务器：";
            this.label_server.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // server
            // 
            this.server.Location = new System.Drawing.Point(126, 62);
            this.server.Name = "server";
            this.server.Size = new System.Drawing.Size(211, 21);
            this.server.TabIndex = 1;
            // 
            // label_username
            // 
            this.label_username.BackColor = System.Drawing.Color.Transparent;
            this.label_username.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_username.Location = new System.Drawing.Point(20, 96);
            this.label_username.Name = "label_username";
            this.label_username.Size = new System.Drawing.Size(100, 17);
            this.label_username.Text = "用户名：";
            this.label_username.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // username
            // 
            this.username.Location = new System.Drawing.Point(126, 94);
            this.username.Name = "username";
            this.username.Size = new System.Drawing.Size(211, 21);
            this.username.TabIndex = 2;
            // 
            // label_pwd
            // 
            this.label_pwd.BackColor = System.Drawing.Color.Transparent;
            this.label_pwd.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_pwd.Location = new System.Drawing.Point(20, 128);
            this.label_pwd.Name = "label_pwd";
            this.label_pwd.Size = new System.Drawing.Size(100, 17);
            this.label_pwd.Text = "密码：";
            this.label_pwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pwd
            // 
            this.pwd.Location = new System.Drawing.Point(126, 126);
            this.pwd.Name = "pwd";
            this.pwd.Size = new System.Drawing.Size(211, 21);
            this.pwd.TabIndex = 3;
            // 
            // label_inquire
            // 
            this.label_inquire.BackColor = System.Drawing.Color.Transparent;
            this.label_inquire.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_inquire.Location = new System.Drawing.Point(20, 160);
            this.label_inquire.Name = "label_inquire";
            this.label_inquire.Size = new System.Drawing.Size(100, 17);
            this.label_inquire.Text = "查询间隔(分)：";
            this.label_inquire.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // inquire
            // 
            this.inquire.Location = new System.Drawing.Point(126, 158);
            this.inquire.Name = "inquire";
            this.inquire.Size = new System.Drawing.Size(211, 21);
            this.inquire.TabIndex = 4;
            // 
            // label_com
            // 
            this.label_com.BackColor = System.Drawing.Color.Transparent;
            this.label_com.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_com.Location = new System.Drawing.Point(20, 192);
            this.label_com.Name = "label_com";
            this.label_com.Size = new System.Drawing.Size(100, 17);
            this.label_com.Text = "串口：";
            this.label_com.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // com
            // 
            this.com.Location = new System.Drawing.Point(126, 190);
            this.com.Name = "com";
            this.com.Size = new System.Drawing.Size(211, 21);
            this.com.TabIndex = 5;
            // 
            // label_mqtt
            // 
            this.label_mqtt.BackColor = System.Drawing.Color.Transparent;
            this.label_mqtt.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_mqtt.Location = new System.Drawing.Point(20, 224);
            this.label_mqtt.Name = "label_mqtt";
            this.label_mqtt.Size = new System.Drawing.Size(100, 17);
            this.label_mqtt.Text = "MQTT服务器：";
            this.label_mqtt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mqtt
            // 
            this.mqtt.Location = new System.Drawing.Point(126, 222);
            this.mqtt.Name = "mqtt";
            this.mqtt.Size = new System.Drawing.Size(211, 21);
            this.mqtt.TabIndex = 6;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnSave.Location = new System.Drawing.Point(126, 262);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(66, 26);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnCancel.Location = new System.Drawing.Point(271, 262);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 26);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(373, 310);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label_sn);
            this.Controls.Add(this.sn);
            this.Controls.Add(this.label_server);
            this.Controls.Add(this.server);
            this.Controls.Add(this.label_username);
            this.Controls.Add(this.username);
            this.Controls.Add(this.label_pwd);
            this.Controls.Add(this.pwd);
            this.Controls.Add(this.label_inquire);
            this.Controls.Add(this.inquire);
            this.Controls.Add(this.label_com);
            this.Controls.Add(this.com);
            this.Controls.Add(this.label_mqtt);
            this.Controls.Add(this.mqtt);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

/*
 * Shows a dialog that ties the program to one machine. It reads a disk drive's model string
 * through WMI as the machine code and derives an eight-character code from it. The constructor
 * loads the stored code and locks the form if it matches; otherwise the button handler checks a
 * typed code the same way and saves it on success. The static mLicense is shared by ReadLicense,
 * WriteLicense and the constructor.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using FenvoVel;
using CCWin;
using CCWin.SkinControl;
using System.Security.Cryptography;
using System.Management;
using System.IO;

namespace Aging_Rack
{
    public class LicenseForm : CCWin.CCSkinMain
    {
        /// <summary>
        /// Built from the current working directory, not the executable's folder, so the file found
        /// depends on where the process was started.
        /// </summary>
        private static string mLicensePath = Environment.CurrentDirectory + "\\License.ini";
        private static string mLicense = "";
        private const string INI_LICENSE_SECTION = "LICENSE";
        private const string LICENSE_KEY = "License";

        private SkinWaterTextBox license;
        private SkinWaterTextBox pcCode;
        private SkinLabel skinLabel4;
        private SkinLabel skinLabel6;
        private SkinButton btnLicense;
        private System.ComponentModel.IContainer components = null;

        //构造函数
        public LicenseForm()
        {
            InitializeComponent();
            ReadLicense();
            pcCode.Text = getDiskID();

            // A code saved on another machine fails here unless that machine reports the same disk
            // model, and the field is then cleared.
            if (CheckLicense(pcCode.Text, mLicense))
            {
                license.Text = mLicense;
                license.ReadOnly = true;
                btnLicense.Text = "已授权";
                btnLicense.Enabled = false;
            }
            else
            {
                license.Text = "";
            }
        }

        //授权
        private void btnLicense_Click(object sender, EventArgs e)
        {
            if (license.Text == "")
            {
                CCWin.MessageBoxEx.Show("请输入授权码", "提示");
                return;
            }

            // Disabled during the check so a second click cannot run it again; it is re-enabled
            // only when the code is rejected.
            btnLicense.Enabled = false;
            if (!CheckLicense(pcCode.Text, license.Text))
            {
                CCWin.MessageBoxEx.Show("授权码错误", "提示");
                btnLicense.Enabled = true;
                return;
            }

            WriteLicense(license.Text);
            license.ReadOnly = true;
            btnLicense.Text = "已授权";
            btnLicense.Enabled = false;
        }

        //读取授权
        private void ReadLicense()
        {
            try
            {
                // An empty file is created so the read has a file to open; any exception leaves
                // mLicense empty, which never equals the eight-character expected code.
                if (!File.Exists(mLicensePath))
                {
                    File.Create(mLicensePath).Close();
                }
                mLicense = Profile.ReadStringValue(INI_LICENSE_SECTION, LICENSE_KEY, mLicensePath);
            }
            catch
            {
                mLicense = "";
            }
        }

        //写入授权
        private void WriteLicense(string license)
        {
            try
            {
                if (!File.Exists(mLicensePath))
                {
                    File.Create(mLicensePath).Close();
                }
                Profile.WriteStringValue(INI_LICENSE_SECTION, LICENSE_KEY, license, mLicensePath);
                // Read back so mLicense holds what was actually stored.
                mLicense = Profile.ReadStringValue(INI_LICENSE_SECTION, LICENSE_KEY, mLicensePath); ;
            }
            catch
            {
                mLicense = "";
            }
        }

        /// <summary>
        /// 判断授权码是否正确
        /// </summary>
        /// <param name="pcCode">机器码</param>
        /// <param name="license">授权码</param>
        /// <returns>true/false</returns>
        private bool CheckLicense(string pcCode, string license)
        {
            bool isOk = false;
            // Positions into the 32-character MD5 hex string; all are below 32, so the indexing
            // stays in range.
            int[] intArray = { 0, 3, 9, 12, 20, 25, 28, 30 };
            // Example: machine code "ABC" becomes "CBA", is hashed to 32 lowercase hex characters,
            // and the characters at the eight positions above are taken in order and upper-cased.
            string strMD5 = calcMd5(strReverse(pcCode));
            byte[] oldArray = Encoding.Default.GetBytes(strMD5);
            byte[] newArray = new byte[8];
            for (int i = 0; i < newArray.Length; i++)
            {
                newArray[i] = oldArray[intArray[i]];
            }
            string str = Encoding.Default.GetString(newArray).ToUpper();
            // Exact, case-sensitive comparison, so a code typed in lower case or with spaces is
            // rejected.
            if (str.Equals(license))
            {
                isOk = true;
            }
            return isOk;
        }

        /// <summary>
        /// 获取机器硬盘ID码
        /// </summary>
        /// <returns>硬盘ID码</returns>
        private string getDiskID()
        {
            try
            {
                string HDid = "";
                ManagementClass diskClas = new ManagementClass("Win32_DiskDrive");
                ManagementObjectCollection disks = diskClas.GetInstances();
                // Each disk overwrites HDid, so with several drives the last one enumerated wins;
                // with none the result is an empty string.
                foreach (ManagementObject disk in disks)
                {
                    HDid = (string)disk.Properties["Model"].Value;
                }
                disks = null;
                diskClas = null;
                return HDid;
            }
            catch
            {
                // Any WMI failure makes this fixed text the machine code.
                return "unknow";
            }
        }

        //MD5加密
        private string calcMd5(string strText)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(Encoding.Default.GetBytes(strText));
            // BitConverter gives "0A-FF"; lower-casing and removing dashes yields "0aff", so 16
            // bytes become 32 hex characters.
            return BitConverter.ToString(result).ToLower().Replace("-", "");
        }

        //字符串反转
        private string strReverse(string str)
        {
            char[] cs = str.ToCharArray();
            Array.Reverse(cs);
            string newstr = new string(cs);
            return newstr;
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

        /// <summary>
        /// Fixes the form at 373 by 194 with minimise and maximise disabled, and wires the button's
        /// Click to btnLicense_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseForm));
            this.license = new CCWin.SkinControl.SkinWaterTextBox();
            this.pcCode = new CCWin.SkinControl.SkinWaterTextBox();
            this.skinLabel4 = new CCWin.SkinControl.SkinLabel();
            this.skinLabel6 = new CCWin.SkinControl.SkinLabel();
            this.btnLicense = new CCWin.SkinControl.SkinButton();
            this.SuspendLayout();
            // 
            // license
            // 
            this.license.Location = new System.Drawing.Point(117, 107);
            this.license.Name = "license";
            this.license.Size = new System.Drawing.Size(122, 21);
            this.license.TabIndex = 21;
            this.license.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.license.WaterText = "";
            // 
            // pcCode
            // 
            this.pcCode.Location = new System.Drawing.Point(117, 70);
            this.pcCode.Name = "pcCode";
            this.pcCode.ReadOnly = true;
            this.pcCode.Size = new System.Drawing.Size(211, 21);
            this.pcCode.TabIndex = 20;
            this.pcCode.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.pcCode.WaterText = "";
            // 
            // skinLabel4
            // 
            this.skinLabel4.AutoSize = true;
            this.skinLabel4.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel4.BorderColor = System.Drawing.Color.White;
            this.skinLabel4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel4.Location = new System.Drawing.Point(55, 72);
            this.skinLabel4.Name = "skinLabel4";
            this.skinLabel4.Size = new System.Drawing.Size(56, 17);
            this.skinLabel4.TabIndex = 18;
            this.skinLabel4.Text = "机器码：";
            this.skinLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // skinLabel6
            // 
            this.skinLabel6.AutoSize = true;
            this.skinLabel6.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel6.BorderColor = System.Drawing.Color.White;
            this.skinLabel6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel6.Location = new System.Drawing.Point(55, 109);
            this.skinLabel6.Name = "skinLabel6";
            this.skinLabel6.Size = new System.Drawing.Size(56, 17);
            this.skinLabel6.TabIndex = 19;
            this.skinLabel6.Text = "授权码：";
            this.skinLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnLicense
            // 
            this.btnLicense.BackColor = System.Drawing.Color.Transparent;
            this.btnLicense.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnLicense.DownBack = null;
            this.btnLicense.Location = new System.Drawing.Point(262, 104);
            this.btnLicense.MouseBack = null;
            this.btnLicense.Name = "btnLicense";
            this.btnLicense.NormlBack = null;
            this.btnLicense.Size = new System.Drawing.Size(66, 26);
            this.btnLicense.TabIndex = 22;
            this.btnLicense.Text = "授权";
            this.btnLicense.UseVisualStyleBackColor = false;
            this.btnLicense.Click += new System.EventHandler(this.btnLicense_Click);
            // 
            // LicenseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(373, 194);
            this.Controls.Add(this.btnLicense);
            this.Controls.Add(this.license);
            this.Controls.Add(this.pcCode);
            this.Controls.Add(this.skinLabel4);
            this.Controls.Add(this.skinLabel6);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(373, 194);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(373, 194);
            this.Name = "LicenseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "授权";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

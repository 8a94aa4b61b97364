namespace Configuration_Utility
{
    partial class AutoIPSetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoIPSetting));
            this.btSearch = new System.Windows.Forms.Button();
            this.gbSetting = new System.Windows.Forms.GroupBox();
            this.cbDHCP = new System.Windows.Forms.CheckBox();
            this.iacGateway = new IPAddressControlLib.IPAddressControl();
            this.btSave = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.iacSubMask = new IPAddressControlLib.IPAddressControl();
            this.label2 = new System.Windows.Forms.Label();
            this.iacIP = new IPAddressControlLib.IPAddressControl();
            this.label1 = new System.Windows.Forms.Label();
            this.lbPrinterMac = new System.Windows.Forms.ListBox();
            this.gbSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSearch
            // 
            resources.ApplyResources(this.btSearch, "btSearch");
            this.btSearch.Name = "btSearch";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // gbSetting
            // 
            resources.ApplyResources(this.gbSetting, "gbSetting");
            this.gbSetting.Controls.Add(this.cbDHCP);
            this.gbSetting.Controls.Add(this.iacGateway);
            this.gbSetting.Controls.Add(this.btSave);
            this.gbSetting.Controls.Add(this.label4);
            this.gbSetting.Controls.Add(this.label3);
            this.gbSetting.Controls.Add(this.iacSubMask);
            this.gbSetting.Controls.Add(this.label2);
            this.gbSetting.Controls.Add(this.iacIP);
            this.gbSetting.Controls.Add(this.label1);
            this.gbSetting.Name = "gbSetting";
            this.gbSetting.TabStop = false;
            // 
            // cbDHCP
            // 
            resources.ApplyResources(this.cbDHCP, "cbDHCP");
            this.cbDHCP.Name = "cbDHCP";
            this.cbDHCP.UseVisualStyleBackColor = true;
            // 
            // iacGateway
            // 
            resources.ApplyResources(this.iacGateway, "iacGateway");
            this.iacGateway.AllowInternalTab = false;
            this.iacGateway.AutoHeight = true;
            this.iacGateway.BackColor = System.Drawing.SystemColors.Window;
            this.iacGateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.iacGateway.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.iacGateway.Name = "iacGateway";
            this.iacGateway.ReadOnly = false;
            // 
            // btSave
            // 
            resources.ApplyResources(this.btSave, "btSave");
            this.btSave.Name = "btSave";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // iacSubMask
            // 
            resources.ApplyResources(this.iacSubMask, "iacSubMask");
            this.iacSubMask.AllowInternalTab = false;
            this.iacSubMask.AutoHeight = true;
            this.iacSubMask.BackColor = System.Drawing.SystemColors.Window;
            this.iacSubMask.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.iacSubMask.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.iacSubMask.Name = "iacSubMask";
            this.iacSubMask.ReadOnly = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // iacIP
            // 
            resources.ApplyResources(this.iacIP, "iacIP");
            this.iacIP.AllowInternalTab = false;
            this.iacIP.AutoHeight = true;
            this.iacIP.BackColor = System.Drawing.SystemColors.Window;
            this.iacIP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.iacIP.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.iacIP.Name = "iacIP";
            this.iacIP.ReadOnly = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lbPrinterMac
            // 
            resources.ApplyResources(this.lbPrinterMac, "lbPrinterMac");
            this.lbPrinterMac.FormattingEnabled = true;
            this.lbPrinterMac.Name = "lbPrinterMac";
            this.lbPrinterMac.SelectedIndexChanged += new System.EventHandler(this.lbPrinterMac_SelectedIndexChanged);
            // 
            // AutoIPSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbPrinterMac);
            this.Controls.Add(this.gbSetting);
            this.Controls.Add(this.btSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AutoIPSetting";
            this.gbSetting.ResumeLayout(false);
            this.gbSetting.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btSearch;
        private System.Windows.Forms.GroupBox gbSetting;
        private System.Windows.Forms.CheckBox cbDHCP;
        private IPAddressControlLib.IPAddressControl iacGateway;
        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private IPAddressControlLib.IPAddressControl iacSubMask;
        private System.Windows.Forms.Label label2;
        private IPAddressControlLib.IPAddressControl iacIP;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lbPrinterMac;
    }
}

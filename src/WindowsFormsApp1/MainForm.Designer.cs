namespace WindowsFormsApp1
{
    partial class MainForm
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
            this.cbIOType = new System.Windows.Forms.ComboBox();
            this.tbPort = new System.Windows.Forms.TextBox();
            this.btOpen = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.lbStatus = new System.Windows.Forms.Label();
            this.tbData = new System.Windows.Forms.TextBox();
            this.btWrite = new System.Windows.Forms.Button();
            this.tbQRText = new System.Windows.Forms.TextBox();
            this.btQRCode = new System.Windows.Forms.Button();
            this.pbQRCode = new System.Windows.Forms.PictureBox();
            this.btNetSetting = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbQRCode)).BeginInit();
            this.SuspendLayout();
            // 
            // cbIOType
            // 
            this.cbIOType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIOType.FormattingEnabled = true;
            this.cbIOType.Items.AddRange(new object[] {
            "USB",
            "COM",
            "Net"});
            this.cbIOType.Location = new System.Drawing.Point(12, 12);
            this.cbIOType.Name = "cbIOType";
            this.cbIOType.Size = new System.Drawing.Size(80, 21);
            this.cbIOType.TabIndex = 0;
            // 
            // tbPort
            // 
            this.tbPort.Location = new System.Drawing.Point(98, 12);
            this.tbPort.Name = "tbPort";
            this.tbPort.Size = new System.Drawing.Size(150, 20);
            this.tbPort.TabIndex = 1;
            this.tbPort.Text = "COM3";
            // 
            // btOpen
            // 
            this.btOpen.Location = new System.Drawing.Point(254, 11);
            this.btOpen.Name = "btOpen";
            this.btOpen.Size = new System.Drawing.Size(75, 23);
            this.btOpen.TabIndex = 2;
            this.btOpen.Text = "Open";
            this.btOpen.UseVisualStyleBackColor = true;
            this.btOpen.Click += new System.EventHandler(this.btOpen_Click);
            // 
            // btClose
            // 
            this.btClose.Location = new System.Drawing.Point(335, 11);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 3;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // lbStatus
            // 
            this.lbStatus.Location = new System.Drawing.Point(12, 40);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(398, 20);
            this.lbStatus.TabIndex = 4;
            this.lbStatus.Text = "Closed";
            // 
            // tbData
            // 
            this.tbData.Location = new System.Drawing.Point(12, 66);
            this.tbData.Name = "tbData";
            this.tbData.Size = new System.Drawing.Size(236, 20);
            this.tbData.TabIndex = 5;
            // 
            // btWrite
            // 
            this.btWrite.Location = new System.Drawing.Point(254, 65);
            this.btWrite.Name = "btWrite";
            this.btWrite.Size = new System.Drawing.Size(75, 23);
            this.btWrite.TabIndex = 6;
            this.btWrite.Text = "Write";
            this.btWrite.UseVisualStyleBackColor = true;
            this.btWrite.Click += new System.EventHandler(this.btWrite_Click);
            // 
            // tbQRText
            // 
            this.tbQRText.Location = new System.Drawing.Point(12, 96);
            this.tbQRText.Name = "tbQRText";
            this.tbQRText.Size = new System.Drawing.Size(236, 20);
            this.tbQRText.TabIndex = 7;
            // 
            // btQRCode
            // 
            this.btQRCode.Location = new System.Drawing.Point(254, 95);
            this.btQRCode.Name = "btQRCode";
            this.btQRCode.Size = new System.Drawing.Size(75, 23);
            this.btQRCode.TabIndex = 8;
            this.btQRCode.Text = "QR code";
            this.btQRCode.UseVisualStyleBackColor = true;
            this.btQRCode.Click += new System.EventHandler(this.btQRCode_Click);
            // 
            // pbQRCode
            // 
            this.pbQRCode.Location = new System.Drawing.Point(12, 126);
            this.pbQRCode.Name = "pbQRCode";
            this.pbQRCode.Size = new System.Drawing.Size(236, 236);
            this.pbQRCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbQRCode.TabIndex = 9;
            this.pbQRCode.TabStop = false;
            // 
            // btNetSetting
            // 
            this.btNetSetting.Location = new System.Drawing.Point(254, 126);
            this.btNetSetting.Name = "btNetSetting";
            this.btNetSetting.Size = new System.Drawing.Size(156, 23);
            this.btNetSetting.TabIndex = 10;
            this.btNetSetting.Text = "Network settings...";
            this.btNetSetting.UseVisualStyleBackColor = true;
            this.btNetSetting.Click += new System.EventHandler(this.btNetSetting_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(422, 374);
            this.Controls.Add(this.btNetSetting);
            this.Controls.Add(this.pbQRCode);
            this.Controls.Add(this.btQRCode);
            this.Controls.Add(this.tbQRText);
            this.Controls.Add(this.btWrite);
            this.Controls.Add(this.tbData);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btOpen);
            this.Controls.Add(this.tbPort);
            this.Controls.Add(this.cbIOType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Printer utility";
            ((System.ComponentModel.ISupportInitialize)(this.pbQRCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbIOType;
        private System.Windows.Forms.TextBox tbPort;
        private System.Windows.Forms.Button btOpen;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.TextBox tbData;
        private System.Windows.Forms.Button btWrite;
        private System.Windows.Forms.TextBox tbQRText;
        private System.Windows.Forms.Button btQRCode;
        private System.Windows.Forms.PictureBox pbQRCode;
        private System.Windows.Forms.Button btNetSetting;
    }
}

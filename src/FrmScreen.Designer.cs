using System.Drawing;
using System.Windows.Forms;

namespace IxsaVo
{
    partial class FrmScreen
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
            btnSelectFOlder = new Button();
            txtFolderPath = new TextBox();
            btnTop = new Button();
            btnStop = new Button();
            txtInterval = new TextBox();
            btnScreenCaptureWithInterval = new Button();
            btnDeskTop = new Button();
            FolderBPath = new FolderBrowserDialog();
            btnVedio = new Button();
            SuspendLayout();
            // 
            // btnSelectFOlder
            // 
            btnSelectFOlder.Location = new Point(530, 30);
            btnSelectFOlder.Name = "btnSelectFOlder";
            btnSelectFOlder.Size = new Size(142, 29);
            btnSelectFOlder.TabIndex = 13;
            btnSelectFOlder.Text = "Select Folder";
            btnSelectFOlder.UseVisualStyleBackColor = true;
            btnSelectFOlder.Click += btnSelectFOlder_Click;
            // 
            // txtFolderPath
            // 
            txtFolderPath.Location = new Point(4, 31);
            txtFolderPath.Name = "txtFolderPath";
            txtFolderPath.Size = new Size(520, 27);
            txtFolderPath.TabIndex = 12;
            txtFolderPath.Text = "C:\\Auto\\Images";
            // 
            // btnTop
            // 
            btnTop.Location = new Point(733, -1);
            btnTop.Name = "btnTop";
            btnTop.Size = new Size(94, 29);
            btnTop.TabIndex = 11;
            btnTop.Text = "Top";
            btnTop.UseVisualStyleBackColor = true;
            btnTop.Click += btnTop_Click;
            // 
            // btnStop
            // 
            btnStop.Location = new Point(633, -5);
            btnStop.Name = "btnStop";
            btnStop.Size = new Size(94, 29);
            btnStop.TabIndex = 10;
            btnStop.Text = "Stop";
            btnStop.UseVisualStyleBackColor = true;
            btnStop.Click += btnStop_Click;
            // 
            // txtInterval
            // 
            txtInterval.Location = new Point(502, 1);
            txtInterval.Name = "txtInterval";
            txtInterval.Size = new Size(125, 27);
            txtInterval.TabIndex = 9;
            txtInterval.Text = "30";
            // 
            // btnScreenCaptureWithInterval
            // 
            btnScreenCaptureWithInterval.Location = new Point(174, 1);
            btnScreenCaptureWithInterval.Name = "btnScreenCaptureWithInterval";
            btnScreenCaptureWithInterval.Size = new Size(128, 29);
            btnScreenCaptureWithInterval.TabIndex = 8;
            btnScreenCaptureWithInterval.Text = "CS with Interval";
            btnScreenCaptureWithInterval.UseVisualStyleBackColor = true;
            btnScreenCaptureWithInterval.Click += btnScreenCaptureWithInterval_Click;
            // 
            // btnDeskTop
            // 
            btnDeskTop.Location = new Point(4, 1);
            btnDeskTop.Name = "btnDeskTop";
            btnDeskTop.Size = new Size(164, 29);
            btnDeskTop.TabIndex = 7;
            btnDeskTop.Text = "Capture Screen";
            btnDeskTop.UseVisualStyleBackColor = true;
            btnDeskTop.Click += btnDeskTop_Click;
            // 
            // btnVedio
            // 
            btnVedio.Location = new Point(329, 0);
            btnVedio.Name = "btnVedio";
            btnVedio.Size = new Size(128, 29);
            btnVedio.TabIndex = 14;
            btnVedio.Text = "Vedio Capture";
            btnVedio.UseVisualStyleBackColor = true;
            btnVedio.Click += btnVedio_Click;
            // 
            // FrmScreen
            // 
            AutoScaleDimensions = new SizeF(8F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(830, 59);
            Controls.Add(btnVedio);
            Controls.Add(btnSelectFOlder);
            Controls.Add(txtFolderPath);
            Controls.Add(btnTop);
            Controls.Add(btnStop);
            Controls.Add(txtInterval);
            Controls.Add(btnScreenCaptureWithInterval);
            Controls.Add(btnDeskTop);
            MaximizeBox = false;
            Name = "FrmScreen";
            StartPosition = FormStartPosition.Manual;
            Text = "DeskTopCapture";
            Load += FrmScreen_Load;
            FormClosing += DeskTopCapture_FormClosing;
            FormClosed += DeskTopCapture_FormClosed;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnSelectFOlder;
        private System.Windows.Forms.TextBox txtFolderPath;
        private System.Windows.Forms.Button btnTop;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.TextBox txtInterval;
        private System.Windows.Forms.Button btnScreenCaptureWithInterval;
        private System.Windows.Forms.Button btnDeskTop;
        private FolderBrowserDialog FolderBPath;
        private Button btnVedio;
    }
}

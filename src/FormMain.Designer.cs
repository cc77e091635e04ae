namespace UserCmdTester
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.labelDebug = new System.Windows.Forms.Label();
            this.pictureBoxLog = new System.Windows.Forms.PictureBox();
            this.label12 = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.portComboBox = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxPORT = new System.Windows.Forms.TextBox();
            this.textBoxIP = new System.Windows.Forms.TextBox();
            this.buttonComConnect = new System.Windows.Forms.Button();
            this.buttonLanConnect = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.listBoxCmdMacro = new System.Windows.Forms.ListBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.labelMsg = new System.Windows.Forms.Label();
            this.textBoxSendCmd = new System.Windows.Forms.TextBox();
            this.textBoxRecvCmd = new System.Windows.Forms.TextBox();
            this.textBoxMode = new System.Windows.Forms.TextBox();
            this.textBoxPower = new System.Windows.Forms.TextBox();
            this.textBoxSwr = new System.Windows.Forms.TextBox();
            this.textBoxFrequency = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxParaSwr1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxParaSwr2 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxTerminate = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.labelDebug1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLog)).BeginInit();
            this.SuspendLayout();
            // 
            // button4
            // 
            this.button4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button4.Location = new System.Drawing.Point(238, 268);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(133, 40);
            this.button4.TabIndex = 146;
            this.button4.Text = "Controller書込";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button3.Location = new System.Drawing.Point(238, 314);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(133, 40);
            this.button3.TabIndex = 145;
            this.button3.Text = "ファイル読出";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // labelDebug
            // 
            this.labelDebug.AutoSize = true;
            this.labelDebug.Location = new System.Drawing.Point(236, 398);
            this.labelDebug.Name = "labelDebug";
            this.labelDebug.Size = new System.Drawing.Size(60, 12);
            this.labelDebug.TabIndex = 144;
            this.labelDebug.Text = "DebugText";
            // 
            // pictureBoxLog
            // 
            this.pictureBoxLog.Location = new System.Drawing.Point(427, 320);
            this.pictureBoxLog.Name = "pictureBoxLog";
            this.pictureBoxLog.Size = new System.Drawing.Size(173, 39);
            this.pictureBoxLog.TabIndex = 143;
            this.pictureBoxLog.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label12.Location = new System.Drawing.Point(235, 136);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(136, 16);
            this.label12.TabIndex = 129;
            this.label12.Text = "周波数記憶文字列";
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelTitle.Location = new System.Drawing.Point(377, 277);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(244, 21);
            this.labelTitle.TabIndex = 142;
            this.labelTitle.Text = "TC-AH4,FC4 / SD-CNT";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label13.Location = new System.Drawing.Point(235, 112);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(136, 16);
            this.label13.TabIndex = 128;
            this.label13.Text = "ＳＷＲ記憶文字列";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(435, 263);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(164, 12);
            this.label17.TabIndex = 141;
            this.label17.Text = "for Yaesu Kenwood Icom Radio";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(389, 247);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(163, 12);
            this.label18.TabIndex = 140;
            this.label18.Text = "Controller App UserCmdTester";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.Location = new System.Drawing.Point(235, 87);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 16);
            this.label8.TabIndex = 125;
            this.label8.Text = "出力記憶文字列";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(24, 132);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(49, 12);
            this.label15.TabIndex = 139;
            this.label15.Text = "ComPort";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.Location = new System.Drawing.Point(235, 63);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(136, 16);
            this.label9.TabIndex = 124;
            this.label9.Text = "モード記憶文字列";
            // 
            // portComboBox
            // 
            this.portComboBox.FormattingEnabled = true;
            this.portComboBox.Location = new System.Drawing.Point(86, 129);
            this.portComboBox.Name = "portComboBox";
            this.portComboBox.Size = new System.Drawing.Size(117, 20);
            this.portComboBox.TabIndex = 138;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(24, 75);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(40, 12);
            this.label14.TabIndex = 137;
            this.label14.Text = "PortNo";
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button2.Location = new System.Drawing.Point(238, 221);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(133, 40);
            this.button2.TabIndex = 123;
            this.button2.Text = "連続実行";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(235, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 16);
            this.label3.TabIndex = 120;
            this.label3.Text = "受信文字列";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(24, 53);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(56, 12);
            this.label16.TabIndex = 136;
            this.label16.Text = "IpAddress";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(235, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 16);
            this.label2.TabIndex = 119;
            this.label2.Text = "送信文字列";
            // 
            // textBoxPORT
            // 
            this.textBoxPORT.Location = new System.Drawing.Point(86, 71);
            this.textBoxPORT.Name = "textBoxPORT";
            this.textBoxPORT.Size = new System.Drawing.Size(117, 19);
            this.textBoxPORT.TabIndex = 135;
            this.textBoxPORT.Text = "333";
            // 
            // textBoxIP
            // 
            this.textBoxIP.Location = new System.Drawing.Point(86, 49);
            this.textBoxIP.Name = "textBoxIP";
            this.textBoxIP.Size = new System.Drawing.Size(117, 19);
            this.textBoxIP.TabIndex = 134;
            this.textBoxIP.Text = "192.168.4.1";
            // 
            // buttonComConnect
            // 
            this.buttonComConnect.Location = new System.Drawing.Point(26, 97);
            this.buttonComConnect.Name = "buttonComConnect";
            this.buttonComConnect.Size = new System.Drawing.Size(183, 26);
            this.buttonComConnect.TabIndex = 133;
            this.buttonComConnect.Text = "Test COM Connect";
            this.buttonComConnect.UseVisualStyleBackColor = true;
            this.buttonComConnect.Click += new System.EventHandler(this.buttonComConnect_Click);
            // 
            // buttonLanConnect
            // 
            this.buttonLanConnect.Location = new System.Drawing.Point(26, 12);
            this.buttonLanConnect.Name = "buttonLanConnect";
            this.buttonLanConnect.Size = new System.Drawing.Size(183, 26);
            this.buttonLanConnect.TabIndex = 132;
            this.buttonLanConnect.Text = "Controller Connect";
            this.buttonLanConnect.UseVisualStyleBackColor = true;
            this.buttonLanConnect.Click += new System.EventHandler(this.buttonLanConnect_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button1.Location = new System.Drawing.Point(238, 175);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(133, 40);
            this.button1.TabIndex = 118;
            this.button1.Text = "選択行実行";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(22, 171);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 19);
            this.label1.TabIndex = 117;
            this.label1.Text = "ユーザーコマンド";
            // 
            // listBoxCmdMacro
            // 
            this.listBoxCmdMacro.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listBoxCmdMacro.FormattingEnabled = true;
            this.listBoxCmdMacro.ItemHeight = 19;
            this.listBoxCmdMacro.Items.AddRange(new object[] {
            "MD<5M2,1>",
            "MD6<5>",
            "PC<5P2,3>",
            "PC005<5>",
            "TX<5>",
            "RM<5S2,4=RM1>",
            "RX<5>",
            "PC(P)<5>",
            "MD(M)<5>",
            "FA<5F5,5>"});
            this.listBoxCmdMacro.Location = new System.Drawing.Point(26, 196);
            this.listBoxCmdMacro.Name = "listBoxCmdMacro";
            this.listBoxCmdMacro.Size = new System.Drawing.Size(183, 194);
            this.listBoxCmdMacro.TabIndex = 116;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // serialPort
            // 
            this.serialPort.RtsEnable = true;
            this.serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort_DataReceived);
            // 
            // labelMsg
            // 
            this.labelMsg.BackColor = System.Drawing.SystemColors.Info;
            this.labelMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMsg.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelMsg.Location = new System.Drawing.Point(238, 365);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(366, 22);
            this.labelMsg.TabIndex = 147;
            this.labelMsg.Text = "Msg";
            this.labelMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxSendCmd
            // 
            this.textBoxSendCmd.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxSendCmd.Location = new System.Drawing.Point(375, 12);
            this.textBoxSendCmd.Name = "textBoxSendCmd";
            this.textBoxSendCmd.ReadOnly = true;
            this.textBoxSendCmd.Size = new System.Drawing.Size(229, 23);
            this.textBoxSendCmd.TabIndex = 148;
            // 
            // textBoxRecvCmd
            // 
            this.textBoxRecvCmd.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxRecvCmd.Location = new System.Drawing.Point(375, 36);
            this.textBoxRecvCmd.Name = "textBoxRecvCmd";
            this.textBoxRecvCmd.ReadOnly = true;
            this.textBoxRecvCmd.Size = new System.Drawing.Size(229, 23);
            this.textBoxRecvCmd.TabIndex = 149;
            // 
            // textBoxMode
            // 
            this.textBoxMode.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxMode.Location = new System.Drawing.Point(375, 60);
            this.textBoxMode.Name = "textBoxMode";
            this.textBoxMode.ReadOnly = true;
            this.textBoxMode.Size = new System.Drawing.Size(229, 23);
            this.textBoxMode.TabIndex = 150;
            // 
            // textBoxPower
            // 
            this.textBoxPower.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxPower.Location = new System.Drawing.Point(375, 84);
            this.textBoxPower.Name = "textBoxPower";
            this.textBoxPower.ReadOnly = true;
            this.textBoxPower.Size = new System.Drawing.Size(229, 23);
            this.textBoxPower.TabIndex = 151;
            // 
            // textBoxSwr
            // 
            this.textBoxSwr.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxSwr.Location = new System.Drawing.Point(375, 108);
            this.textBoxSwr.Name = "textBoxSwr";
            this.textBoxSwr.ReadOnly = true;
            this.textBoxSwr.Size = new System.Drawing.Size(229, 23);
            this.textBoxSwr.TabIndex = 152;
            // 
            // textBoxFrequency
            // 
            this.textBoxFrequency.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxFrequency.Location = new System.Drawing.Point(375, 132);
            this.textBoxFrequency.Name = "textBoxFrequency";
            this.textBoxFrequency.ReadOnly = true;
            this.textBoxFrequency.Size = new System.Drawing.Size(229, 23);
            this.textBoxFrequency.TabIndex = 153;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(418, 171);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 16);
            this.label4.TabIndex = 155;
            this.label4.Text = "Para Swr 1";
            // 
            // textBoxParaSwr1
            // 
            this.textBoxParaSwr1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxParaSwr1.Location = new System.Drawing.Point(517, 168);
            this.textBoxParaSwr1.Name = "textBoxParaSwr1";
            this.textBoxParaSwr1.ReadOnly = true;
            this.textBoxParaSwr1.Size = new System.Drawing.Size(75, 23);
            this.textBoxParaSwr1.TabIndex = 154;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(418, 196);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 16);
            this.label5.TabIndex = 157;
            this.label5.Text = "Para Swr 2";
            // 
            // textBoxParaSwr2
            // 
            this.textBoxParaSwr2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxParaSwr2.Location = new System.Drawing.Point(517, 193);
            this.textBoxParaSwr2.Name = "textBoxParaSwr2";
            this.textBoxParaSwr2.ReadOnly = true;
            this.textBoxParaSwr2.Size = new System.Drawing.Size(75, 23);
            this.textBoxParaSwr2.TabIndex = 156;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(418, 221);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 16);
            this.label6.TabIndex = 159;
            this.label6.Text = "通信タイプ";
            // 
            // textBoxTerminate
            // 
            this.textBoxTerminate.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxTerminate.Location = new System.Drawing.Point(517, 218);
            this.textBoxTerminate.Name = "textBoxTerminate";
            this.textBoxTerminate.ReadOnly = true;
            this.textBoxTerminate.Size = new System.Drawing.Size(75, 23);
            this.textBoxTerminate.TabIndex = 158;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(451, 301);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(164, 16);
            this.label7.TabIndex = 160;
            this.label7.Text = "Ver 3.3 on and after";
            // 
            // labelDebug1
            // 
            this.labelDebug1.AutoSize = true;
            this.labelDebug1.Location = new System.Drawing.Point(24, 398);
            this.labelDebug1.Name = "labelDebug1";
            this.labelDebug1.Size = new System.Drawing.Size(60, 12);
            this.labelDebug1.TabIndex = 161;
            this.labelDebug1.Text = "DebugText";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(627, 419);
            this.Controls.Add(this.labelDebug1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBoxTerminate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxParaSwr2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxParaSwr1);
            this.Controls.Add(this.textBoxFrequency);
            this.Controls.Add(this.textBoxSwr);
            this.Controls.Add(this.textBoxPower);
            this.Controls.Add(this.textBoxMode);
            this.Controls.Add(this.textBoxRecvCmd);
            this.Controls.Add(this.textBoxSendCmd);
            this.Controls.Add(this.labelMsg);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.labelDebug);
            this.Controls.Add(this.pictureBoxLog);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.portComboBox);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxPORT);
            this.Controls.Add(this.textBoxIP);
            this.Controls.Add(this.buttonComConnect);
            this.Controls.Add(this.buttonLanConnect);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listBoxCmdMacro);
            this.Name = "FormMain";
            this.Text = "UserCmdTester Ver0.9";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLog)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label labelDebug;
        private System.Windows.Forms.PictureBox pictureBoxLog;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox portComboBox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxPORT;
        private System.Windows.Forms.TextBox textBoxIP;
        private System.Windows.Forms.Button buttonComConnect;
        private System.Windows.Forms.Button buttonLanConnect;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox listBoxCmdMacro;
        private System.Windows.Forms.Timer timer;
        private System.IO.Ports.SerialPort serialPort;
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.TextBox textBoxSendCmd;
        private System.Windows.Forms.TextBox textBoxRecvCmd;
        private System.Windows.Forms.TextBox textBoxMode;
        private System.Windows.Forms.TextBox textBoxPower;
        private System.Windows.Forms.TextBox textBoxSwr;
        private System.Windows.Forms.TextBox textBoxFrequency;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxParaSwr1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxParaSwr2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxTerminate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelDebug1;
    }
}

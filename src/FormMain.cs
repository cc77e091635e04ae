/*
 * Runs a test tool that connects to a controller over TCP or to a serial port, loads ten user
 * command rows plus a parameter line from a text file, and then runs those rows or writes them to
 * the controller. A 10 ms Windows Forms timer drives all the work: each tick counts down timeouts,
 * polls LAN input and splits it into lines, then moves the iOpStatus state machine on by one step.
 * Button handlers only check their preconditions and set iOpStatus, iRunStartNo and iRunEndNo; the
 * tick does the sending and the checking. Replies from both links meet in the sRecvCmdRes ring
 * buffer, which the state cases drain. The communication type from the file, held in iComType,
 * chooses text or binary framing for serial traffic in both directions and adds one rule to the
 * row check.
 */
namespace UserCmdTester
{
    using System;
    using System.IO.Ports;
    using System.Net;
    using System.Net.Sockets;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.IO;
    using System.Drawing;

    public partial class FormMain : Form
    {
        /// <summary>
        /// Version Info
        /// </summary>
        private const string cFormTitle = "UserCmdTester Ver3.3";

        /// <summary>
        /// timer.Interval timer processing time
        /// </summary>
        private const int cIntvTime = 10;

        /// <summary>
        /// Network
        /// </summary>
        /// 
        // Network connect object
        private TcpClient tcp;

        // TcpClient object's network stream
        private NetworkStream ns;

        // Connection: 0 none, 1 LAN, 2 COM
        private int iIsConnect;

        // Operation Status
        //  0:Stand-by
        //  1:Macro Exec         - Opening
        //  2:Macro Format check - Opening
        //  3:Response Check     - Opening
        //  4:Macro Completion   - Opening
        //  5:Wait Dummy Cmd
        //  9:Macro Completion
        // 10:Writing Macro Decision
        // 11:Start Macro
        // 12:Sending Macro Write Command
        // 13:Response Check
        // 14:Response Wait
        // 15:Loop Closed
        // 16:Operating Wait
        // 17:Writing fail
        // 18:Writing Response Time Out 
        // 19:Writing Completion
        // 20:Waiting End
        // 21:Send Get Version Command
        // 22:Response Decision
        // 23:Decision = OK
        // 24:Get Mode Concurrently
        // 25:Mode Set Concurrently
        // 26:Get Para Concurrently
        // 27:Decision = NG ( Version unmatch )
        // 28:Response Time Out
        // 29:End
        private int iOpStatus;

        // Receive Command Result Buffer
        private const int iRecvBufMax = 10;
        /// <summary>
        /// Ring buffer of received lines. iRecvEnq is the next slot to write and iRecvDeq the next
        /// to read; both wrap from 9 back to 0, and equal indexes mean nothing is waiting. Because
        /// equality is the empty test, at most nine unread lines can be told apart from an empty
        /// buffer. The LAN line splitter in timer_Tick and Response write to it. States 0, 3, 13
        /// and 22 read from it, and each read moves iRecvDeq on by one.
        /// </summary>
        private string[] sRecvCmdRes = new string[iRecvBufMax];

        // 応答格納位置
        private int iRecvEnq;

        // chk応答位置
        private int iRecvDeq;

        // Send Command
        private string sSendCmd = "";

        // Response TimeOut Counter
        private int iResTimeOutCount;

        // Dummy Send Counter
        private const int cDummyCmdSendCount = 100;
        /// <summary>
        /// Milliseconds left before a keep-alive "#DM" is sent over LAN. timer_Tick lowers it by 10
        /// each tick, and CmdSend resets it to 100 after every LAN send, so "#DM" goes out only
        /// after 100 ms with no other LAN command.
        /// </summary>
        private int iDummyCmdSendCount = cDummyCmdSendCount;

        // Receive Buffer
        private string sRecvStr = "";
        /// <summary>
        /// sRecvStr collects LAN text that has arrived but has not yet been cut into lines.
        /// sRecvRes holds the one line cut from it on the current tick, or "" when there is none.
        /// </summary>
        private string sRecvRes = "";

        // 使用者ｺﾏﾝﾄﾞ操作ワーク
        private MacroData[] macroData = new MacroData[10];

        // 使用者ｺﾏﾝﾄﾞ読込正常
        private bool bMacroDataOk;

        // 使用者ｺﾏﾝﾄﾞ操作開始番号
        private int iRunStartNo = -1;

        // 使用者ｺﾏﾝﾄﾞ操作終了番号
        private int iRunEndNo = -1;

        // 使用者ｺﾏﾝﾄﾞ格納構造体
        private MacroData RunMacroData;

        // 接続先がVer3.00以降の同一性
        private bool bConnectV3afterOK;

        // Controllerの通信Type
        private int iComType;

        /// <summary>
        /// Builds one serial frame across DataReceived calls, with iRecvPointer as the write
        /// position, so a frame split over several reads is joined here until its terminator
        /// arrives. A frame longer than 101 bytes makes the store throw, and the catch in
        /// serialPort_DataReceived drops that frame.
        /// </summary>
        private byte[] readBuffer = new byte[101];

        // ﾊﾞｲﾄ受信位置
        private int iRecvPointer = 0;


        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prepares the form once. It sets the title, shows the logo, fills the port list and gives
        /// every macro row empty defaults. It replaces the designer's list items with the ten row
        /// names, keeps the run and write buttons off until a file loads, and starts the timer.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // Form Title備考
            this.Text = cFormTitle;

            // ロゴ表示
            Bitmap fLogBitmap = new Bitmap(pictureBoxLog.Width, pictureBoxLog.Height);
            Graphics fGraphics = Graphics.FromImage(fLogBitmap);
            Bitmap resImage = new Bitmap(Properties.Resources.cybedex);
            fGraphics.DrawImage(resImage, 0, 0, pictureBoxLog.Width, pictureBoxLog.Height);
            fLogBitmap.MakeTransparent();
            resImage.MakeTransparent();
            pictureBoxLog.Image = resImage;

            // Init
            buttonLanConnect.Text = "Controller 未接続";
            buttonComConnect.Text = "Test COM Port未接続";

            // Com Port List
            String[] ports = SerialPort.GetPortNames();
            // Only ports present when the form loads are listed; this code does not add a port
            // that appears later.
            foreach (string port in ports)
            {
                portComboBox.Items.Add(port);
            }
            if (portComboBox.Items.Count > 0)
            {
                // Preselects the first port so buttonComConnect_Click finds a SelectedItem. With
                // no ports the box stays empty, and that click reports that no port is selected.
                portComboBox.SelectedIndex = 0;
            }

            // Initialize
            // 使用者ｺﾏﾝﾄﾞ操作行初期化
            for (int i = 0; i < 10; i++)
            {
                // Values of -1 and "" mark a row as not loaded; button3_Click resets the rows to
                // the same values before it parses a file.
                macroData[i] = new MacroData()
                {
                    sSendText = "",
                    iTime = -1,
                    sMem = "",
                    iGetIndex = -1,
                    iGetLen = -1,
                    sExpectRecv = ""
                };
            }

            // ﾌｧｲﾙ記述説明リスト作成
            listBoxCmdMacro.Items.Clear();
            // The index order matters. The state machine picks rows by number: it reads mode into
            // textBoxMode at 0, power at 2, frequency at 4 and SWR at 6, and it appends the saved
            // power to row 8 and the saved mode to row 9. A file's first ten lines fill the rows
            // in the same order, and button3_Click replaces these names with those lines.
            listBoxCmdMacro.Items.Add("モード読込");
            listBoxCmdMacro.Items.Add("モード変更");
            listBoxCmdMacro.Items.Add("出力読込");
            listBoxCmdMacro.Items.Add("出力変更");
            listBoxCmdMacro.Items.Add("周波数読込");
            listBoxCmdMacro.Items.Add("送信開始");
            listBoxCmdMacro.Items.Add("ＳＷＲ読込");
            listBoxCmdMacro.Items.Add("送信終了");
            listBoxCmdMacro.Items.Add("出力復元");
            listBoxCmdMacro.Items.Add("モード復元");

            // 使用者ｺﾏﾝﾄﾞ読込正常
            bMacroDataOk = false;

            // 接続先がVer3.00以降
            bConnectV3afterOK = false;

            // ボタン初期化
            button1.Enabled = false;
            button2.Enabled = false;
            button4.Enabled = false;

            // 時間ベース初期値
            timer.Interval = cIntvTime;
            // Each tick is 10 ms, the step by which every countdown in timer_Tick falls. Windows
            // Forms timers raise Tick on the UI thread, so tick code and button handlers never run
            // at the same time.
            timer.Enabled = true;

            // デバッグ表示非表示
            labelDebug.Hide();
            labelDebug1.Hide();
        }

        /// <summary>
        /// ＬＡＮ接続
        /// </summary>
        private void buttonLanConnect_Click(object sender, EventArgs e)
        {
            // Toggles the LAN link. With no link open it checks the address and port, connects,
            // and hands over to state 21 for the version check; otherwise it closes the link. If
            // either field is empty the click does nothing and shows no message.
            bool bInputOk = true;
            if (iIsConnect == 0)
            {
                if (textBoxIP.Text != "" && textBoxPORT.Text != "")
                {
                    IPAddress ipTest;
                    if (IPAddress.TryParse(textBoxIP.Text, out ipTest) == false)
                    {
                        bInputOk = false;
                    }
                    int iPortTest = 0;
                    // Accepts 0 to 65535. Any other value, or text that is not a whole number,
                    // leads to the format error box below.
                    if (int.TryParse(textBoxPORT.Text, out iPortTest) == false ||
                        (iPortTest < 0 || iPortTest > 65535))
                    {
                        bInputOk = false;
                    }
                    if (bInputOk)
                    {
                        try
                        {
                            buttonLanConnect.Text = "WiFi 接続待ち";
                            // Update repaints the caption now, because the TcpClient constructor
                            // below blocks the UI thread until the connection succeeds or fails.
                            buttonLanConnect.Update();

                            tcp = new TcpClient(textBoxIP.Text, iPortTest);

                            // 接続に成功した場合の処理
                            if (tcp.Connected)
                            {
                                // 接続に成功した場合の処理
                                ns = tcp.GetStream();
                                // The one-second limits stop a stalled Read or Write from freezing
                                // the UI thread for longer. A Write that times out lands in the
                                // catch of LanCmdSend, which disconnects.
                                ns.ReadTimeout = 1000;
                                ns.WriteTimeout = 1000;
                                buttonLanConnect.Text = "接続中 [" + textBoxIP.Text + ":" + textBoxPORT.Text + "]";
                                iIsConnect = 1;

                                // The COM button is locked while LAN is up. iIsConnect 1 makes
                                // CmdSend use LAN and turns on LAN polling in timer_Tick.
                                buttonComConnect.Enabled = false;
                                labelMsg.Text = "WiFi 接続完了";
                                // State 21 makes the next tick send "#VER". Until state 23 sets
                                // bConnectV3afterOK, row runs and controller writes refuse this
                                // link.
                                iOpStatus = 21;
                            }
                        }
                        catch
                        {
                            buttonLanConnect.Text = "WiFi 未接続";
                            buttonLanConnect.Update();
                            MessageBox.Show("ポートＯＰＥＮに失敗しました", "エラー",
                                            MessageBoxButtons.OK, MessageBoxIcon.Hand);

                            // Any connect failure, such as a refused or unreachable host, restores
                            // the unconnected state and buttons.
                            disConnectStatusSet();
                        }
                    }
                    else
                    {
                        MessageBox.Show("ＩＰアドレス・ポートの記述が異常です", "エラー",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            else
            {
                // A press while connected closes the stream, then the client, then resets state;
                // disConnectStatusSet drops any run or write in progress.
                ns.Close();
                tcp.Close();

                disConnectStatusSet();
            }
        }

        /// <summary>
        /// 接続解除処置
        /// </summary>
        private void disConnectStatusSet()
        {
            // Returns the form to the unconnected state. It is called on a user disconnect, on a
            // LAN send or receive failure, on a COM open failure and when the form closes. Setting
            // iOpStatus to 0 also halts the state machine wherever it was.
            iIsConnect = 0;

            // 変数初期化
            iOpStatus = 0;
            // An abandoned run or write frees its buttons, as its end would, and clears the end
            // row, so the next press of 連続実行 or Controller書込 starts instead of stopping.
            iRunEndNo = -1;
            // The run and write buttons come back only if the last file loaded without error; the
            // file button is always re-enabled.
            button1.Enabled = bMacroDataOk;
            button2.Enabled = bMacroDataOk;
            button4.Enabled = bMacroDataOk;
            button3.Enabled = true;

            // 接続処理抑止解除
            buttonLanConnect.Enabled = true;
            buttonComConnect.Enabled = true;

            // Version3.3以上の同定フラグ
            bConnectV3afterOK = false;

            // ボタン初期化
            buttonLanConnect.Text = "Controller 未接続";
            buttonComConnect.Text = "Test COM Port未接続";

            // 接続解除
            labelMsg.Text = "切断しました";
        }

        /// <summary>
        /// ＣＯＭ接続
        /// </summary>
        private void buttonComConnect_Click(object sender, EventArgs e)
        {
            // 接続中を確認
            if (serialPort.IsOpen)
            {
                // The serial link toggles on the port's own IsOpen rather than on iIsConnect, so a
                // press while the port is open always closes it.
                serialPort.Close();

                disConnectStatusSet();
            }
            else
            {
                // Port取得
                String portName = portComboBox.SelectedItem == null ? "" : portComboBox.SelectedItem.ToString();

                // SelectedItem is null when there are no ports or none is chosen. That gives ""
                // and the no-selection message.
                if (portName != "")
                {
                    try
                    {
                        buttonComConnect.Text = "COM 接続中 [" + portName + "]";
                        buttonComConnect.Update();

                        // 保守UNITに合わす
                        serialPort.BaudRate = 4800;
                        // Fixed link settings: 4800 baud, 8 data bits, no parity, two stop bits
                        // and no flow control. They apply to every COM session.
                        serialPort.Parity = Parity.None;
                        serialPort.DataBits = 8;
                        serialPort.StopBits = StopBits.Two;
                        serialPort.Handshake = Handshake.None;
                        serialPort.PortName = portName;
                        serialPort.Open();
                        serialPort.NewLine = 255.ToString();
                        // COM has no version handshake. button1 and button2 therefore accept a COM
                        // link without bConnectV3afterOK, while button4 refuses any link but LAN.
                        iIsConnect = 2;
                        labelMsg.Text = "COM 接続完了";

                        // LAN is locked out while the serial port is open.
                        buttonLanConnect.Enabled = false;
                    }
                    catch
                    {
                        MessageBox.Show("COMポートＯＰＥＮに失敗しました", "エラー",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        disConnectStatusSet();
                    }
                }
                else
                {
                    MessageBox.Show("COMポートが選択されていません", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// For LAN the timer stops before the TCP objects close, so no tick touches a closed
        /// stream. The form then resets state the same way a disconnect does.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (iIsConnect == 1)
            {
                timer.Enabled = false;
                ns.Close();
                tcp.Close();
            }
            if (iIsConnect == 2)
            {
                serialPort.Close();
            }

            // 変数初期化
            timer.Enabled = false;
            disConnectStatusSet();
        }


        /// <summary>
        /// Command 送信
        /// </summary>
        /// <param name="cmd">送信コマンド</param>
        private void CmdSend(String cmd)
        {
            // Every outgoing command passes through here, and iIsConnect picks LAN or COM. With no
            // link the command is not sent, but the display updates below still run.
            switch (iIsConnect)
            {
                case 1:
                    LanCmdSend(cmd);
                    // Only a LAN send postpones the keep-alive, because "#DM" is sent only over
                    // LAN.
                    iDummyCmdSendCount = cDummyCmdSendCount;
                    break;
                case 2:
                    ComCmdSend(cmd);
                    break;
                default:
                    break;
            }

            // Debug Use
            if (cmd != "#DM")
            {
                labelDebug1.Text = cmd;
            }

            // Text Set
            if (cmd != "#DM" && cmd != "#VER")
            {
                // Together the two nested tests admit only states 1 to 10. textBoxSendCmd
                // therefore shows row sends from button1 and button2 runs, but not "#M" writes
                // sent in states 11 to 19.
                if (iOpStatus >= 1 && iOpStatus <= 19)
                {
                    if (iOpStatus < 11 || iOpStatus > 19)
                    {
                        textBoxSendCmd.Text = cmd;
                    }
                }
            }
        }

        private void LanCmdSend(String cmd)
        {
            // Send Command Set
            String sSendText = cmd + "\r";
            // Each LAN command is ASCII text ending in a carriage return, the same delimiter
            // timer_Tick uses to split incoming lines. Encoding.ASCII turns non-ASCII characters
            // into '?'.
            byte[] senddatalan = Encoding.ASCII.GetBytes(sSendText);

            try
            {
                ns.Write(senddatalan, 0, senddatalan.GetLength(0));
            }
            catch
            {
                // A failed write, including a WriteTimeout after one second, closes the link and
                // resets state through disConnectStatusSet.
                ns.Close();
                tcp.Close();

                disConnectStatusSet();

            }
        }

        /// <summary>
        /// Sends one command over serial. Communication types 0 and 2 send it as text ending in
        /// ';'. Type 1 sends a binary frame built from the command's hex digits: "1405" has length
        /// 4 and gives the 7-byte frame FE FE 24 E0 14 05 FD, the two data bytes sitting between
        /// the four header bytes and the FD trailer.
        /// </summary>
        private void ComCmdSend(String cmd)
        {
            // Send Command Set
            if (iComType != 1)
            {
                // serialPort_DataReceived splits replies on the same ';' for these types.
                serialPort.Write(cmd + ";");
            }
            else
            {
                byte[] SendCom = new byte[10];
                string str1;
                int iDataOne;
                int iBytePos;
                int iLen = cmd.Length;
                // Only pairs of hex digits pack into bytes. Other text, such as an odd-length
                // power or mode that rows 8 and 9 append, is not sent.
                if (Regex.IsMatch(cmd, "^([0-9A-Fa-f]{2})*$") == false)
                {
                    return;
                }
                // The frame holds one byte per two hex digits plus four header bytes and one
                // trailer, so 4 characters make 2 + 5 = 7 bytes. The size set here and the count
                // written at the end use the same formula.
                Array.Resize(ref SendCom, (iLen / 2) + 5);

                // Preamble
                SendCom[0] = 0xFE;
                SendCom[1] = 0xFE;
                // Address
                SendCom[2] = 0x24;
                SendCom[3] = 0xE0;
                iBytePos = 0;
                for (int i = 0; i < iLen; i++)
                {
                    // Character i goes to byte 4 + i/2. The even character becomes the high nibble
                    // and the odd one is added as the low nibble.
                    iBytePos = (i / 2) + 4;
                    // Trace for "1405": i=0 puts 0x10 in byte 4, i=1 adds 4 to make 0x14, i=2 puts
                    // 0x00 in byte 5, and i=3 adds 5 to make 0x05, which leaves iBytePos at 5.
                    str1 = cmd.Substring(i, 1);
                    if ((i % 2) == 0)
                    {
                        // 上位バイト
                        iDataOne = Convert.ToByte(str1, 16);
                        SendCom[iBytePos] = (byte)(iDataOne * 16);
                    }
                    else
                    {
                        // 下位バイト
                        SendCom[iBytePos] = (byte)(SendCom[iBytePos] + Convert.ToByte(str1, 16));
                    }
                }
                // iBytePos indexes the last data byte, so the trailer lands one past it in the last
                // slot. The check above lets only even lengths through.
                iBytePos++;

                // TrailerSet
                SendCom[iBytePos] = 0xFD;

                serialPort.Write(SendCom, 0, (iLen / 2) + 5);
            }

        }

        /// <summary>
        /// Runs every 10 ms on the UI thread, and every command is sent from here. Within a tick
        /// the order is: timeout countdown, LAN keep-alive, LAN read and line split, then one step
        /// of the switch on iOpStatus. A state case therefore sees at most one new LAN line per
        /// tick.
        /// </summary>
        private void timer_Tick(object sender, System.EventArgs e)
        {
            if (iOpStatus < 0)
            {
                return;
            }

            // Response TimeOut Count Down
            if (iResTimeOutCount > 0)
            {
                // iResTimeOutCount counts milliseconds, so 500 reaches 0 after 50 ticks. It is
                // clamped at 0 so that a value not divisible by 10 still ends at exactly 0, which
                // is what the states test for.
                iResTimeOutCount = iResTimeOutCount - cIntvTime;
            }
            if (iResTimeOutCount < 0)
            {
                iResTimeOutCount = 0;
            }


            if (iIsConnect == 1)
            {
                // Dummy Send Count Down
                if (iDummyCmdSendCount > 0)
                {
                    // The same countdown for the keep-alive; it runs only while LAN is connected.
                    iDummyCmdSendCount = iDummyCmdSendCount - cIntvTime;
                }
                if (iDummyCmdSendCount < 0)
                {
                    iDummyCmdSendCount = 0;
                }

                // Dummy Send
                if (iDummyCmdSendCount == 0)
                {
                    iDummyCmdSendCount = cDummyCmdSendCount;
                    // "#DM" goes out in any state, even in the middle of a run. A reply of "@DM"
                    // is removed below before it can reach the ring buffer.
                    CmdSend("#DM");
                }

                // Response Receive
                // LAN
                byte[] fReceivebuff;    // 受信バッファﾃﾞｰﾀ格納エリアの確保
                // Available is checked first, so the Read never blocks the UI thread waiting for
                // data that has not arrived.
                if ((iIsConnect == 1) && (tcp.Available > 0))
                {
                    // Receive Buffer
                    fReceivebuff = new byte[256];

                    // Read Data
                    int iReadLen = 0;
                    try
                    {
                        // Reads up to 256 bytes per tick. A Read that throws leaves iReadLen at 0
                        // and is handled below like a closed connection.
                        iReadLen = ns.Read(fReceivebuff, 0, fReceivebuff.Length);
                    }
                    catch
                    {
                    }
                    if (iReadLen > 0)
                    {

                        // Receive form byte to str
                        sRecvStr += Encoding.ASCII.GetString(fReceivebuff, 0, iReadLen);
                    }
                    else
                    {
                        // A Read returning 0 means the far end closed the connection; one that
                        // failed, that it reset it.
                        sRecvStr = "";
                        sRecvRes = "";
                        ns.Close();
                        tcp.Close();

                        // 接続解除
                        disConnectStatusSet();
                    }
                }
                // 1 line
                sRecvRes = "";
                // Only the first line ending in a carriage return is taken each tick. Further
                // complete lines stay in sRecvStr for later ticks, and text with no carriage
                // return waits for the rest. For example, "@VER330\r@DM\r" gives "@VER330" now and
                // "@DM" on the next tick.
                int iIndex = sRecvStr.IndexOf("\r");
                if (iIndex >= 0)
                {
                    sRecvRes = sRecvStr.Substring(0, iIndex);
                    // "@DM" fits the reply pattern that case 13 checks ('@' plus the sent
                    // command), here for the "#DM" keep-alive. It is blanked so it reaches neither
                    // the ring buffer nor labelDebug. An empty line is not queued either.
                    if (sRecvRes == "@DM")
                    {
                        sRecvRes = "";
                    }
                    else
                    {
                        labelDebug.Text = sRecvRes;
                    }

                    if (sRecvRes != "")
                    {
                        // LAN lines enter the ring buffer in every state, including 0, where case
                        // 0 shows them and then discards them.
                        sRecvCmdRes[iRecvEnq] = sRecvRes;
                        iRecvEnq++;
                        if (iRecvEnq >= iRecvBufMax)
                        {
                            iRecvEnq = 0;
                        }
                    }

                    // Get Char String next
                    if ((iIndex + 1) < sRecvStr.Length)
                    {
                        // Keeps any text after the carriage return. When the carriage return was
                        // the last character, the buffer becomes empty.
                        sRecvStr = sRecvStr.Substring(iIndex + 1);
                    }
                    else
                    {
                        sRecvStr = "";
                    }
                }

            }

            // Status execute
            switch (iOpStatus)
            {
                // Idle state: it drains one queued line per tick into labelDebug, so old replies
                // are gone before the next run starts reading.
                case 0:
                    {
                        // Response Receive
                        if (iRecvDeq != iRecvEnq)
                        {
                            labelDebug.Text = sRecvCmdRes[iRecvDeq];
                            iRecvDeq++;
                            if (iRecvDeq >= iRecvBufMax)
                            {
                                iRecvDeq = 0;
                            }
                        }
                        break;
                    }
                // Starts one row: it shows the row, selects it in the list and takes it as
                // RunMacroData, which states 2 and 3 read.
                case 1:
                    {
                        // Macro Exec
                        labelMsg.Text = "実行 > " + macroData[iRunStartNo].sMacroText;

                        RunMacroData = macroData[iRunStartNo];


                        listBoxCmdMacro.SelectedIndex = iRunStartNo;
                        iOpStatus = 2;
                        break;
                    }
                // Sends a row. An empty row skips straight to state 4. A "!" row starts a pure
                // wait. Any other row sends its command and then waits iTime × 100 ms in state 3.
                case 2:
                    {
                        // Macro Format Check
                        // １文字目「!」であるかどうか確認
                        if (RunMacroData.sSendText == "")
                        {
                            iOpStatus = 4;
                            break;
                        }
                        else if (RunMacroData.sSendText.Substring(0, 1) == "!")
                        {
                            iOpStatus = 5;
                            // The number after "!" counts 100 ms steps, so "!15" waits 1500 ms.
                            // TextChecker allows 0 to 200, which is up to 20 s, and "!0" leaves
                            // the count at 0 so the next tick moves on.
                            iResTimeOutCount = int.Parse(RunMacroData.sSendText.Substring(1)) * cDummyCmdSendCount;
                            break;
                        }

                        sSendCmd = RunMacroData.sSendText;
                        switch (iRunStartNo)
                        {
                            // Rows 8 and 9 send their command with the value last captured by row
                            // 2 or row 0 appended. For example, "PC" with "050" in textBoxPower
                            // sends "PC050". If nothing was captured, the command goes out with
                            // nothing appended.
                            case 8:
                                sSendCmd += textBoxPower.Text;
                                break;
                            case 9:
                                sSendCmd += textBoxMode.Text;
                                break;
                        }
                        if (sSendCmd.Length > 0)
                        {
                            CmdSend(sSendCmd);
                        }

                        // TextChecker limits row times to 1 to 20, so the reply window is 100 to
                        // 2000 ms. The row always waits out the full window, even after a matching
                        // reply.
                        iResTimeOutCount = RunMacroData.iTime * cDummyCmdSendCount;
                        textBoxRecvCmd.Text = "";
                        iOpStatus = 3;
                        break;
                    }
                case 3:
                    {
                        // When the window is over, the run moves to the next row whether or not a
                        // reply matched.
                        if (iResTimeOutCount == 0)
                        {
                            iOpStatus = 4;
                            break;
                        }
                        // Response Receive
                        if (iRecvDeq != iRecvEnq)
                        {
                            // A capture needs three things: a non-empty expected text found
                            // anywhere in the line, a "+index,length" option, and a line long
                            // enough to slice. With "+2,4" and a reply "RM10123" (length 7, at
                            // least 2 + 4) the slice is "1012". Only rows 0, 2, 4 and 6 keep the
                            // slice.
                            if ((RunMacroData.sExpectRecv != "")
                                  && (sRecvCmdRes[iRecvDeq].Contains(RunMacroData.sExpectRecv)))
                            {
                                if ((RunMacroData.sMem != "")
                                    && (sRecvCmdRes[iRecvDeq].Length >= (RunMacroData.iGetIndex + RunMacroData.iGetLen)))
                                {
                                    switch (iRunStartNo)
                                    {
                                        // モード受信
                                        case 0:
                                            textBoxMode.Text =
                                            sRecvCmdRes[iRecvDeq].Substring(RunMacroData.iGetIndex, RunMacroData.iGetLen);
                                            break;
                                        // 出力受信
                                        case 2:
                                            textBoxPower.Text =
                                            sRecvCmdRes[iRecvDeq].Substring(RunMacroData.iGetIndex, RunMacroData.iGetLen);
                                            break;
                                        // ＳＷＲ受信
                                        case 6:
                                            textBoxSwr.Text =
                                            sRecvCmdRes[iRecvDeq].Substring(RunMacroData.iGetIndex, RunMacroData.iGetLen);
                                            break;
                                        // 周波数受信
                                        case 4:
                                            textBoxFrequency.Text =
                                            sRecvCmdRes[iRecvDeq].Substring(RunMacroData.iGetIndex, RunMacroData.iGetLen);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            // Every line read during the window is added to textBoxRecvCmd. Spaces
                            // inside a line show as underscores, so they are not confused with the
                            // single space placed between lines.
                            textBoxRecvCmd.Text += sRecvCmdRes[iRecvDeq].Replace(" ", "_") + " ";
                            labelDebug.Text = sRecvCmdRes[iRecvDeq];
                            iRecvDeq++;
                            if (iRecvDeq >= iRecvBufMax)
                            {
                                iRecvDeq = 0;
                            }
                        }
                        break;
                    }
                // After a row ends, the run goes on to the next row if iRunEndNo is still ahead,
                // and finishes otherwise. A stop press on button2 sets iRunEndNo to -1, so the run
                // ends after the current row.
                case 4:
                    {
                        // Single Command Sequence End
                        if (iRunStartNo < iRunEndNo)
                        {
                            iRunStartNo++;
                            iOpStatus = 1;
                        }
                        else
                        {
                            iOpStatus = 9;
                        }
                        break;
                    }
                // Wait state for a "!" row. No replies are read here, so lines that arrive now
                // stay queued for the next row's state 3.
                case 5:
                    {
                        if (iResTimeOutCount == 0)
                        {
                            iOpStatus = 4;
                        }
                        break;
                    }
                // Ends a run started by button1 or button2. The message names the last row that
                // ran, or says nothing was processed when that row's text is empty.
                case 9:
                    {
                        // Macro End
                        if (macroData[iRunStartNo].sMacroText == "")
                        {
                            labelMsg.Text = "完了 > （処理無し）";
                        }
                        else
                        {
                            labelMsg.Text = "完了 > " + macroData[iRunStartNo].sMacroText;
                        }

                        // Clearing both row indexes lets the next press of button2 or button4
                        // start a run instead of being taken as a stop.
                        iOpStatus = 0;
                        iRunStartNo = -1;
                        iRunEndNo = -1;

                        // 連続動作終了の時は行選択解除
                        if (button2.Enabled == true)
                        {
                            // button2 stays enabled during a continuous run, where it acts as the
                            // stop button, but button1_Click disables it for a single row. So the
                            // selection is cleared only after continuous runs.
                            listBoxCmdMacro.ClearSelected();
                        }

                        // Run Button Enabled
                        button1.Enabled = true;
                        button2.Enabled = true;
                        button4.Enabled = true;
                        // Open  Text button
                        button3.Enabled = true;

                        break;
                    }
                // Writes the rows to the controller. Indexes 0 to 9 are the macro rows, and index
                // 10 is the parameter line.
                case 11:    // User Command Restore Equip
                    {
                        if (iRunStartNo < 10)
                        {
                            listBoxCmdMacro.SelectedIndex = iRunStartNo;
                            labelMsg.Text =
                                    "書込 > " +
                                    macroData[iRunStartNo].sMacroText;
                        }
                        else
                        {
                            listBoxCmdMacro.ClearSelected();
                            labelMsg.Text = "書込 > ＳＷＲパラメータ＋通信タイプ";
                        }
                        iOpStatus = 12;
                        break;
                    }
                case 12:    // User Command Send
                    {
                        if (iRunStartNo < 10)
                        {
                            // Sends "#M", the row digit and the row text as it was read from the
                            // file, for example "#M3PC005<05>" for row 3.
                            sSendCmd = "#M" + iRunStartNo.ToString() + macroData[iRunStartNo].sMacroText;
                        }
                        else
                        {
                            // Index 10 sends the two SWR values and the communication type, so
                            // "5", "10" and type 1 give "#MP5,10,1".
                            sSendCmd = "#MP" +
                          textBoxParaSwr1.Text + "," +
                          textBoxParaSwr2.Text + "," +
                          iComType.ToString();
                        }

                        CmdSend(sSendCmd);

                        // A fixed 1000 ms. The reply must arrive within it, and state 14 then
                        // waits out whatever time is left, so each row takes about one second.
                        iResTimeOutCount = 1000;
                        textBoxRecvCmd.Text = "";
                        iOpStatus = 13;
                        break;
                    }
                case 13:
                    {
                        // 13:Response Check
                        if (iResTimeOutCount == 0)
                        {
                            iOpStatus = 18;
                            break;
                        }
                        // Response Decision
                        if (iRecvDeq != iRecvEnq)
                        {
                            labelDebug.Text = sRecvCmdRes[iRecvDeq];

                            // The acknowledgement must be "@" followed by the sent command minus
                            // its first character, so for "#M3PC005<05>" only "@M3PC005<05>"
                            // passes. The first line read decides the outcome, and anything else
                            // fails the write.
                            if (sRecvCmdRes[iRecvDeq].Substring(0, 1) != "@")
                            {
                                iOpStatus = 17;
                            }
                            else if (sRecvCmdRes[iRecvDeq].Substring(1) != sSendCmd.Substring(1))
                            {
                                iOpStatus = 17;
                            }
                            else
                            {
                                iOpStatus = 14;
                            }
                            iRecvDeq++;
                            if (iRecvDeq >= iRecvBufMax)
                            {
                                iRecvDeq = 0;
                            }
                        }
                        break;
                    }
                // Pads the row out to the full 1000 ms set in state 12 before the next row is
                // written.
                case 14:
                    {
                        // Wait Time
                        if (iResTimeOutCount == 0)
                        {
                            iOpStatus = 15;
                        }
                        break;
                    }
                // Moves to the next index, or completes after index 10. A stop press on button4
                // sets iRunEndNo to -1, which sends the write to state 19 from here.
                case 15:
                    {
                        if (iRunStartNo < iRunEndNo)
                        {
                            iRunStartNo++;
                            iOpStatus = 11;
                        }
                        else
                        {
                            iOpStatus = 19;
                            labelMsg.Text = "書込完了";
                        }
                        break;
                    }
                // The failure message drops the first three characters of the sent command, so
                // "#M3PC005<05>" shows as "PC005<05>" and "#MP5,10,1" shows as "5,10,1".
                case 17:
                    {
                        labelMsg.Text = "失敗 > " + sSendCmd.Substring(3);
                        iRunStartNo = -1;
                        iRunEndNo = -1;
                        iOpStatus = 19;
                        break;
                    }
                // Handled the same way as state 17, for a reply that did not arrive within 1000
                // ms.
                case 18:
                    {
                        labelMsg.Text = "ＴＯ > " + sSendCmd.Substring(3);
                        iRunStartNo = -1;
                        iRunEndNo = -1;
                        iOpStatus = 19;
                        break;
                    }
                // Cleans up after a write. After a normal finish both indexes are 10, so "書込完了"
                // stays. After a stop press iRunStartNo is the last index written and iRunEndNo is
                // -1, so the message becomes "書込中止". After state 17 or 18 both are -1, so the
                // failure text stays.
                case 19:
                    {
                        iOpStatus = 0;
                        if (iRunStartNo != iRunEndNo)
                        {
                            labelMsg.Text = "書込中止";
                        }
                        iRunStartNo = -1;
                        iRunEndNo = -1;

                        listBoxCmdMacro.ClearSelected();

                        button1.Enabled = true;
                        button2.Enabled = true;
                        button4.Enabled = true;

                        // Open  Text button
                        button3.Enabled = true;

                        break;
                    }
                // Version check after a LAN connect: it sends "#VER" and allows 1000 ms for the
                // answer.
                case 21:
                    {
                        // #VER送信
                        CmdSend("#VER");

                        iResTimeOutCount = 1000;
                        textBoxRecvCmd.Text = "";
                        iOpStatus = 22;
                        break;
                    }
                case 22:
                    {
                        // 応答判定
                        if (iResTimeOutCount == 0)
                        {
                            iOpStatus = 28;
                            break;
                        }

                        // Response Decision
                        if (iRecvDeq != iRecvEnq)
                        {
                            labelDebug.Text = sRecvCmdRes[iRecvDeq];

                            // 応答先頭文字列
                            if (sRecvCmdRes[iRecvDeq].StartsWith("@VER", StringComparison.Ordinal) == false)
                            {
                                iOpStatus = 27;
                            }
                            else
                            {
                                try
                                {
                                    // The text after "@VER" must parse as a number of at least
                                    // 310. "@VER330" passes, while "@VER300" and "@VERx" go to
                                    // state 27. Only the first line read is judged.
                                    float fVer3Chk = float.Parse(sRecvCmdRes[iRecvDeq].Substring(4));

                                    if (fVer3Chk >= 310)
                                    {
                                        iOpStatus = 23;
                                    }
                                    else
                                    {
                                        iOpStatus = 27;
                                    }
                                }
                                catch
                                {
                                    iOpStatus = 27;
                                }
                            }
                            iRecvDeq++;
                            if (iRecvDeq >= iRecvBufMax)
                            {
                                iRecvDeq = 0;
                            }
                        }
                        break;
                    }
                // This is the only state that sets bConnectV3afterOK, which button1, button2 and
                // button4 require on a LAN link.
                case 23:
                    {
                        // Version3.00以上
                        bConnectV3afterOK = true;
                        labelMsg.Text = "Unit接続完了";

                        iOpStatus = 29;
                        break;
                    }
                // Reached for a reply that does not start with "@VER", or whose number is too low
                // or cannot be read. The link stays open, but row runs and writes over LAN are
                // refused.
                case 27:
                    {
                        labelMsg.Text = "Unitは非対象Verかﾕｰｻﾞｰｺﾏﾝﾄﾞ設定の状態にありません";

                        iOpStatus = 29;
                        break;
                    }
                // No reply came within 1000 ms. The link stays open and the version flag stays
                // false.
                case 28:
                    {
                        labelMsg.Text = "Unit応答なし";

                        iOpStatus = 29;
                        break;
                    }
                // The handshake is done. The form goes back to idle, where state 0 drains any
                // leftover lines.
                case 29:
                    {
                        iOpStatus = 0;
                        break;
                    }
                default:
                    break;
            }
        }
        // コントロールの Text プロパティ値を設定するデリゲート
        private delegate void SetTextCallback(string text);

        // スレッド経由でラベルの値コントロールを変更するためのメソッド
        private void Response(string text)
        {
            // 別のスレッドから呼び出されたかどうか
            if (labelDebug.InvokeRequired)
            {
                // デリゲートを作成する
                SetTextCallback s = new SetTextCallback(Response);
                // 作成したデリゲートをBeginInvokeメソッドに渡して実行する
                BeginInvoke(s, new object[] { text });
            }
            else
            {
                // stateが0を待機と判定する→待機中に受信したものは処理しない
                if (iOpStatus != 0)
                {
                    // Response runs this part on the UI thread: a call from the serial event
                    // thread is posted again with BeginInvoke, so the ring buffer is written only
                    // on the UI thread, like timer_Tick. Serial lines that arrive while the form
                    // is idle (state 0) are thrown away instead of queued, unlike LAN lines.
                    sRecvCmdRes[iRecvEnq] = text;
                    iRecvEnq++;
                    if (iRecvEnq >= iRecvBufMax)
                    {
                        iRecvEnq = 0;
                    }
                }
            }
        }

        // シリアルポートのDataReceivedイベントを処理するためのメソッド
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // SerialPort raises this on a worker thread. Each call reads at most 21 bytes and
            // walks them one at a time, gathering a frame in readBuffer until its terminator: 0xFD
            // for communication type 1, ';' for the other types. Each finished frame becomes a
            // string that is handed to Response.
            String str;

            byte[] res = new byte[21];  // 応答ﾊﾞｲﾅﾘﾃﾞｰﾀ 21 = 5 * 4 + 1
            int iRecvLen;    // 応答ﾊﾞｲﾅﾘﾃﾞｰﾀ

            iRecvLen = serialPort.Read(res, 0, res.Length);

            try
            {
                if (iRecvLen > 0)
                {
                    for (int i = 0; i < iRecvLen; i++)
                    {
                        // Terminator bytes are not stored. For type 1, 0xFE restarts the frame, so
                        // after the two preamble bytes the pointer is still at 0 and storage
                        // begins with the next byte.
                        if ((res[i] != 0xFD && iComType == 1) || (res[i] != ';' && iComType != 1))
                        {
                            if ((iComType == 1) && (res[i] == 0xFE))
                            {
                                iRecvPointer = 0;
                            }
                            else
                            {
                                readBuffer[iRecvPointer] = res[i];
                                iRecvPointer++;
                            }
                        }
                        // One read can hold the end of one frame and the start of the next. The
                        // loop carries on past the terminator with the pointer reset to 0.
                        if ((res[i] == 0xFD && iComType == 1) || (res[i] == ';' && iComType != 1))
                        {
                            byte[] setBytes = new byte[iRecvPointer];
                            for (int j = 0; j < iRecvPointer; j++)
                            {
                                setBytes[j] = readBuffer[j];
                            }
                            iRecvPointer = 0;

                            if (iComType != 1)
                            {
                                // Types 0 and 2 pass on the ASCII text before ';', so "MD02;"
                                // gives "MD02".
                                str = Encoding.ASCII.GetString(setBytes);
                            }
                            else
                            {
                                // Type 1 frames become hex text, and the first two stored bytes
                                // (four hex characters) are dropped. FE FE E0 24 14 05 FD stores
                                // E0 24 14 05, which gives "E0241405", and "1405" is passed on. A
                                // frame with fewer than two stored bytes makes Substring throw,
                                // and the catch drops it.
                                str = BitConverter.ToString(setBytes);  //ByTe列を文字列に変換
                                str = str.Replace("-", "");             //"-"を除去
                                str = str.Substring(4);                 //PreAmble H'FE,FE,DestAdd(,SrcAdd)H'00を除去
                            }
                            Response(str);
                        }
                    }
                }
            }
            catch
            {
                // The frame that failed is dropped, so the next one starts at the buffer's head.
                iRecvPointer = 0;
            }
        }

        /// <summary>
        /// 行実行
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Runs the selected row once. The checks go in order: link, version (LAN only), file,
            // selection. The first one that fails shows its message and leaves the state as it
            // was.
            sSendCmd = "";

            if (iIsConnect == 0)
            {
                MessageBox.Show("接続されていません", "行実行",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (bConnectV3afterOK == false && iIsConnect == 1)
            {
                MessageBox.Show("接続先は対象Unit(Ver3.00以降)ではありません", "Controller書込",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }


            if (bMacroDataOk == false)
            {
                MessageBox.Show("ユーザーコマンドが正常に読み込めていません", "行実行",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (listBoxCmdMacro.SelectedIndex == -1)
            {
                MessageBox.Show("行が選択されていません", "行実行",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // 各ボタンの禁止(実行中)
            button1.Enabled = false;
            button2.Enabled = false;
            button4.Enabled = false;
            button3.Enabled = false;

            // Start and end are the same row, so state 4 goes straight to state 9 after it.
            iRunStartNo = listBoxCmdMacro.SelectedIndex;
            iRunEndNo = listBoxCmdMacro.SelectedIndex;
            iOpStatus = 1;
        }

        /// <summary>
        /// 連続実行
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // 動作中
            if (iRunEndNo > 0)
            {
                // 動作中に押したので連続動作止める
                iRunEndNo = -1;
                // An iRunEndNo above 0 means a continuous run or a write is active. A press then
                // only clears the end row, and state 4 stops after the current row. button2 is not
                // disabled during its own run, which is what lets this press arrive.
                return;
            }

            if (iIsConnect == 0)
            {
                MessageBox.Show("接続されていません", "連続実行",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (bConnectV3afterOK == false && iIsConnect == 1)
            {
                MessageBox.Show("接続先は対象Unit(Ver3.00以降)ではありません", "Controller書込",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (bMacroDataOk == false)
            {
                MessageBox.Show("ユーザーコマンドが正常に読み込めていません", "行実行",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // 各ボタンの禁止(連続動作中)
            button1.Enabled = false;
            button4.Enabled = false;
            button3.Enabled = false;

            // Runs every row from 0 to 9 in order, starting at state 1.
            iRunStartNo = 0;
            iRunEndNo = 9;
            iOpStatus = 1;
        }

        /// <summary>
        /// Controller書込
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            // 動作中
            if (iRunEndNo > 0)
            {
                // 動作中に押したので連続動作止める
                iRunEndNo = -1;
                // The same stop rule as button2: button4 stays enabled during a write, and
                // clearing iRunEndNo ends the write after the current index, with state 19 showing
                // "書込中止".
                return;
            }

            // Writes go only over LAN, and only after the version handshake.
            if (iIsConnect != 1)
            {
                MessageBox.Show("コントローラーに接続されていません", "Controller書込",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (bConnectV3afterOK == false)
            {
                MessageBox.Show("接続先は対象Unit(Ver3.00以降)ではありません", "Controller書込",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Indexes 0 to 10 cover the ten rows and the parameter line. Unlike button1 and
            // button2, this handler does not check bMacroDataOk.
            iRunStartNo = 0;
            iRunEndNo = 10;
            iOpStatus = 11;

            button1.Enabled = false;
            button2.Enabled = false;
            button3.Enabled = false;
        }

        /// <summary>
        /// ファイル読出
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            // OpenFileDialog
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = "default.txt";                                // 初期表示ファイル
            ofd.InitialDirectory = @"C:\";                               // 初期表示フォルダ
            ofd.Filter = "ファイル(*.txt)|*.txt";                        // ファイルタイプ
            ofd.FilterIndex = 1;                                         // 初期表示ファイルのインデックス
            ofd.Title = "ユーザーコマンドファイルを選択してください";           // OpenFileDialogのタイトル
            ofd.RestoreDirectory = true;                                 // アプリの初期フォルダを記憶
            ofd.CheckFileExists = true;                                  // 選択したファイルが存在するかどうか
            ofd.CheckPathExists = true;                                  // 入力したパスが存在するかを確認

            if (ofd.ShowDialog() == DialogResult.OK)                     // ダイアログを表示
            {
                List<string> strList = new List<string>();

                int iFileNGCnt = 0; // NG Line Count
                int iParaNG = 0;    // NG Contents Count
                string fStrwk = "";


                // ファイル読み込み
                StreamReader sr = new StreamReader(ofd.FileName);

                while ((fStrwk = sr.ReadLine()) != null)
                {
                    strList.Add(fStrwk);
                }
                sr.Close();

                // A wrong line count returns before anything is cleared, so the previous file's
                // rows, list and buttons stay as they were.
                if (strList.Count != 11)
                {
                    MessageBox.Show("ファイル内容が11行ではありません", "ファイル読込",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // Form Title備考
                this.Text = cFormTitle + " [" + ofd.FileName + "]";


                string[] paraValues;

                // 初期化
                for (int j = 0; j < 10; j++)
                {
                    // From here on the old rows are gone. A later failure leaves them cleared or
                    // partly refilled, not restored.
                    macroData[j].sSendText = "";
                    macroData[j].iTime = -1;
                    macroData[j].sMem = "";
                    macroData[j].iGetIndex = -1;
                    macroData[j].iGetLen = -1;
                    macroData[j].sExpectRecv = "";
                }

                bMacroDataOk = false;

                // ボタン
                button1.Enabled = false;
                button2.Enabled = false;
                button4.Enabled = false;

                listBoxCmdMacro.Items.Clear();

                // Para Swr & Com Type
                paraValues = strList[10].Split(',');
                // Each problem on the parameter line adds to iParaNG instead of returning, so all
                // three fields are checked. With too few fields the indexing throws, and the try
                // blocks count that as an error.
                if (paraValues.Length != 3) { iParaNG++; }

                try { int.Parse(paraValues[0]); } catch { iParaNG++; }

                try { int.Parse(paraValues[1]); } catch { iParaNG++; }

                try
                {
                    int iParaType = int.Parse(paraValues[2]);
                    if (iParaType > 2 || iParaType < 0) { iParaNG++; }

                    // iComType is set before the row loop because TextChecker uses it to require
                    // an even-length command for type 1. Only the exact strings "0", "1" and "2"
                    // change it.
                    if (paraValues[2] == "0") { iComType = 0; }
                    if (paraValues[2] == "1") { iComType = 1; }
                    if (paraValues[2] == "2") { iComType = 2; }
                }
                catch { iParaNG++; }

                // Rows are checked in order, and the first bad row stops the loop. That row is
                // added to the list, so the list ends at the failing line, and labelMsg shows it.
                for (int i = 0; i < 10; i++)
                {
                    if (TextChecker(i, strList[i]) == false)
                    {
                        iFileNGCnt++;

                        labelMsg.Text = "NG>" + strList[i];

                        listBoxCmdMacro.Items.Add(strList[i]);

                        // 処理ループ中止
                        MessageBox.Show("書式が正しくありません", "ファイル読込",
                                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    }
                }

                // ファイル取り込みＯＫ
                if (iFileNGCnt == 0 && iParaNG == 0)
                {
                    // This is the only place where bMacroDataOk becomes true.
                    bMacroDataOk = true;

                    // Run Button Enabled
                    button1.Enabled = true;
                    button2.Enabled = true;
                    button4.Enabled = true;


                    labelMsg.Text = "ユーザーコマンド　読込完了";
                    // The parameter text boxes feed the "#MP" write in state 12. textBoxTerminate
                    // shows a name for type 0, 1 or 2.
                    textBoxParaSwr1.Text = paraValues[0];
                    textBoxParaSwr2.Text = paraValues[1];
                    if (iComType == 0) { textBoxTerminate.Text = "Yaesu"; }
                    if (iComType == 1) { textBoxTerminate.Text = "Icom"; }
                    if (iComType == 2) { textBoxTerminate.Text = "Kenwood"; }
                }
            }
        }

        /// <summary>
        /// 文字列チェック
        /// <returns>ﾁｪｯｸOK:true</returns>
        /// </summary>
        private bool TextChecker(int no, String text)
        {
            // Parses one file line into macroData[no] and adds it to the list, returning false at
            // the first rule broken. Two forms are accepted: "!N", with N from 0 to 200 as a wait
            // of N × 100 ms, and "CMD<TT[+index,length][=expect]>", with TT as two digits from 01
            // to 20. For example, "RM<05+2,4=RM1>" gives command "RM", time 5, index 2, length 4
            // and expected text "RM1". On a false return nothing is written to macroData[no],
            // except for an empty line.
            string Command = "";
            int iTime = -1;
            string Mem = "";
            int GetIndex = -1;
            int GetLen = -1;
            string ExpectRecv = "";

            // An empty line clears the row but still counts as a format error, so a file with an
            // empty line among its first ten fails to load.
            if (text == "")
            {
                macroData[no].sMacroText = "";
                macroData[no].sSendText = "";
                macroData[no].iTime = 0;
                macroData[no].sMem = null;
                macroData[no].iGetIndex = 0;
                macroData[no].iGetLen = 0;
                macroData[no].sExpectRecv = "";

                listBoxCmdMacro.Items.Add(text);
                return false;
            }

            // １文字目「!」であるかどうか確認
            if (text.Substring(0, 1) == "!")
            {
                // Everything after "!" must parse as an integer, so "!" alone and "!1a" both fail.
                // The whole line is kept as sSendText so that state 2 can recognise it by its
                // first character.
                try
                {
                    iTime = int.Parse(text.Substring(1));
                    if (iTime < 0 || iTime > 200)
                    {
                        return false;
                    }
                    macroData[no].sMacroText = text;
                    macroData[no].sSendText = text;
                    macroData[no].iTime = iTime;
                    macroData[no].sMem = null;
                    macroData[no].iGetIndex = 0;
                    macroData[no].iGetLen = 0;
                    macroData[no].sExpectRecv = "";
                    listBoxCmdMacro.Items.Add(text);
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            string[] strTmp;
            // These counting checks come before any split. A line needs exactly one '<', exactly
            // one '>' and a non-empty command before '<'. When '+' appears it must occur once,
            // with exactly one ',' and at most one '='.
            if (CountOf(text, "<") > 0)
            {
                strTmp = text.Split('<');
                if (strTmp[0] == "")
                {
                    return false;
                }
                // For communication type 1 the command is pairs of hex digits, so an odd length is
                // refused here; ComCmdSend later packs the pairs into bytes.
                if (iComType == 1 && strTmp[0].Length % 2 > 0)
                {
                    return false;
                }

                if (CountOf(text, "<") != 1)
                {
                    return false;
                }
                if (CountOf(text, ">") != 1)
                {
                    return false;
                }
                if (CountOf(text, "+") > 0)
                {
                    if (CountOf(text, "+") != 1)
                    {
                        return false;
                    }
                    if (CountOf(text, ",") != 1)
                    {
                        return false;
                    }
                    if (CountOf(text, "=") > 0 && CountOf(text, "=") != 1)
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }

            // "<"で分割
            strTmp = text.Split('<');
            if (strTmp.Length != 2)
            {
                return false;
            }
            Command = strTmp[0];

            // ">"で分割
            string strWk3 = strTmp[1];
            strTmp = strWk3.Split('>');
            if (strTmp.Length != 2)
            {
                return false;
            }
            // Nothing may follow '>', so "MD<05>x" is refused.
            if (strTmp[1] != "")
            {
                return false;
            }
            strWk3 = strTmp[0];

            // Time
            try
            {
                // The time is always the first two characters: "05" gives 5, while "5+2,1" fails
                // because "5+" is not a number. Values 1 to 20 are accepted, which is a reply
                // window of 100 to 2000 ms.
                iTime = int.Parse(strWk3.Substring(0, 2));
                if (iTime < 1 || iTime > 20)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            strWk3 = strWk3.Substring(2);

            // ExpectRecv
            if (strWk3.IndexOf("=") >= 0)
            {
                // The text after '=' is the expected text, which must not be empty. State 3
                // matches it with Contains anywhere in a reply.
                strTmp = strWk3.Split('=');
                ExpectRecv = strTmp[1];
                strWk3 = strTmp[0];

                if (ExpectRecv == "")
                {
                    return false;
                }
            }

            // Option
            if (strWk3 != "")
            {
                // Whatever is left between the time and '=' must be "+index,length", so "05x"
                // fails here. When nothing is left the row has no capture: Mem stays "" and state
                // 3 stores nothing.
                Mem = strWk3.Substring(0, 1);
                if (Mem != "+")
                {
                    return false;
                }

                strWk3 = strWk3.Substring(1);
                strTmp = strWk3.Split(',');
                if (strTmp.Length != 2)
                {
                    return false;
                }
                // 取得先
                try
                {
                    GetIndex = int.Parse(strTmp[0]);
                }
                catch
                {
                    return false;
                }

                // 取得長
                try
                {
                    GetLen = int.Parse(strTmp[1]);
                    // A length of 0, or anything above 10, is refused. The index is only parsed
                    // here; state 3 checks index plus length against each reply's length.
                    if (GetLen == 0 || GetLen > 10)
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }


            // All fields are written together, and only after every check passes. The line itself
            // is kept as sMacroText, both for display and for the "#M" writes.
            macroData[no].sMacroText = text;
            macroData[no].sSendText = Command;
            macroData[no].iTime = iTime;
            macroData[no].sMem = Mem;
            macroData[no].iGetIndex = GetIndex;
            macroData[no].iGetLen = GetLen;
            macroData[no].sExpectRecv = ExpectRecv;

            listBoxCmdMacro.Items.Add(text);

            return true;
        }

        /// <summary>
        /// 該当文字数を数えます
        /// </summary>
        private int CountOf(string target, params string[] strArray)
        {
            // Counts non-overlapping matches of each given string and adds the counts together, so
            // "a<b<c" with "<" gives 2. The search resumes after each match, so "aaa" with "aa"
            // counts 1.
            int cnt = 0;
            foreach (string str in strArray)
            {
                int idx = target.IndexOf(str, 0);
                while (idx != -1)
                {
                    cnt++;
                    idx = target.IndexOf(str, idx + str.Length);
                }
            }
            return cnt;
        }
    }
}

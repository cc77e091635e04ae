namespace UserCmdTester.Tests
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Windows.Forms;
    using ControllerStandIn;
    using Xunit;

    /// <summary>
    /// FormMain against the controller stand-in on a free loopback port.
    /// </summary>
    [Collection("form")]
    public class ControllerTests : IDisposable
    {
        /// <summary>
        /// Ten command rows plus the parameter line make eleven lines. FA's reply FA00014074000,
        /// cut at 5 for 8, gives 14074000. After PC005 and TX, the meter answers RM10105, which cut
        /// at 3 for 4 gives 0105.
        /// </summary>
        private static readonly string[] CommandFile =
        {
            "MD<02+2,1=MD>", "MD6<02>", "PC<02+2,3=PC>", "PC005<02>", "FA<02+5,8=FA>",
            "TX<02>", "RM<02+3,4=RM1>", "RX<02>", "PC<02>", "MD<02>", "15,30,0"
        };

        private readonly StringWriter seen = new StringWriter();
        private readonly FormDriver d = new FormDriver();
        /// <summary>
        /// Stays null in a test that opens its own listener, which Dispose allows for.
        /// </summary>
        private StandIn standIn;

        private void Connect(string version = "330")
        {
            standIn = new StandIn(0, version, seen);
            standIn.Start();
            ConnectTo(standIn.Port);
        }

        private void ConnectTo(int port)
        {
            d.Get<TextBox>("textBoxIP").Text = "127.0.0.1";
            d.Get<TextBox>("textBoxPORT").Text = port.ToString();
            d.Click("buttonLanConnect_Click");
            d.TickUntil(() => d.Get<int>("iOpStatus") == 0);
        }

        private void Run(string handler, int maxTicks = 500)
        {
            // A message box, shown when a run is refused, is closed rather than left waiting.
            d.ClickAnswering(handler);
            d.TickUntil(() => d.Get<int>("iOpStatus") == 0, maxTicks);
        }

        public void Dispose()
        {
            d.Dispose();
            if (standIn != null)
            {
                standIn.Stop();
            }
        }

        [Theory]
        [InlineData("330", "Unit接続完了", true)]
        [InlineData("300", "Unitは非対象Verかﾕｰｻﾞｰｺﾏﾝﾄﾞ設定の状態にありません", false)]
        public void ConnectChecksTheVersion(string version, string message, bool accepted)
        {
            Connect(version);
            Assert.Equal(message, d.Text("labelMsg"));
            Assert.Equal(accepted, d.Get<bool>("bConnectV3afterOK"));
            Assert.Contains("#VER -> @VER" + version, seen.ToString());
        }

        [Fact]
        public void ShortVersionReplyIsRefused()
        {
            // A controller that answers "?" to everything, "#VER" included
            TcpListener controller = new TcpListener(IPAddress.Loopback, 0);
            controller.Start();
            // Answers the first client with only ?\r, far shorter than @VER plus digits.
            controller.BeginAcceptTcpClient(r => controller.EndAcceptTcpClient(r).GetStream().Write(new[] { (byte)'?', (byte)'\r' }, 0, 2), null);
            ConnectTo(((IPEndPoint)controller.LocalEndpoint).Port);
            controller.Stop();
            Assert.Equal("Unitは非対象Verかﾕｰｻﾞｰｺﾏﾝﾄﾞ設定の状態にありません", d.Text("labelMsg"));
        }

        [Fact]
        public void SecondPressDisconnects()
        {
            Connect();
            d.Click("buttonLanConnect_Click");
            Assert.Equal("切断しました", d.Text("labelMsg"));
            Assert.Equal(0, d.Get<int>("iIsConnect"));
        }

        [Fact]
        public void SelectedRowPutsTheValueInItsField()
        {
            d.Load(CommandFile);
            Connect();
            // Row 2 is PC<02+2,3=PC>, so the reply PC050 cut at 2 for 3 gives 050.
            d.Get<ListBox>("listBoxCmdMacro").SelectedIndex = 2;
            Run("button1_Click");
            Assert.Equal("050", d.Text("textBoxPower"));
            Assert.Equal("完了 > PC<02+2,3=PC>", d.Text("labelMsg"));
        }

        [Fact]
        public void ContinuousRunRestoresPowerAndMode()
        {
            d.Load(CommandFile);
            Connect();
            Run("button2_Click");
            Assert.Equal("2", d.Text("textBoxMode"));
            Assert.Equal("050", d.Text("textBoxPower"));
            Assert.Equal("14074000", d.Text("textBoxFrequency"));
            Assert.Equal("0105", d.Text("textBoxSwr"));
            // The restore rows PC<02> and MD<02> are expected to send the earlier values 050 and
            // 2, which the radio takes without a reply.
            Assert.Contains("PC050 -> (no answer)", seen.ToString());
            Assert.Contains("MD2 -> (no answer)", seen.ToString());
        }

        [Fact]
        public void WriteSendsElevenLinesAndEnds()
        {
            d.Load(CommandFile);
            Connect();
            Run("button4_Click", 1500);
            Assert.Equal("書込完了", d.Text("labelMsg"));
            // Row i goes out as #M plus its index, and the parameter line as #MP, each echoed with
            // @.
            Assert.Contains("#M0MD<02+2,1=MD> -> @M0MD<02+2,1=MD>", seen.ToString());
            Assert.Contains("#MP15,30,0 -> @MP15,30,0", seen.ToString());
        }

        [Theory]
        [InlineData("button1_Click")]
        [InlineData("button2_Click")]
        [InlineData("button4_Click")]
        public void DisconnectDuringARunFreesTheButtons(string handler)
        {
            d.Load(CommandFile);
            Connect();
            d.Get<ListBox>("listBoxCmdMacro").SelectedIndex = 0;
            d.ClickAnswering(handler);
            // Ticking stops once iOpStatus reads 3 or 13, before the run returns to 0, and the
            // connect handler is pressed there.
            d.TickUntil(() => d.Get<int>("iOpStatus") == 3 || d.Get<int>("iOpStatus") == 13);
            d.Click("buttonLanConnect_Click");
            Assert.All(new[] { "button1", "button2", "button3", "button4" }, b => Assert.True(d.Get<Button>(b).Enabled, b));

            ConnectTo(standIn.Port);
            Run("button2_Click");
            Assert.Equal("完了 > MD<02>", d.Text("labelMsg"));
        }

        [Fact]
        public void TwoRepliesInOneReadBothArrive()
        {
            Connect();
            d.Call("CmdSend", "MD");
            d.Call("CmdSend", "PC");
            // Waits about a second at most for both replies, ten bytes, to sit in the socket
            // together.
            for (int i = 0; i < 100 && d.Get<System.Net.Sockets.TcpClient>("tcp").Available < "MD2\rPC050\r".Length; i++)
            {
                System.Threading.Thread.Sleep(10);
            }
            string[] ring = d.Get<string[]>("sRecvCmdRes");
            // Taken before ticking, so the replies are expected in this slot and the next,
            // wrapping at the ring's length.
            int next = d.Get<int>("iRecvEnq");
            d.TickUntil(() => ring[(next + 1) % ring.Length] != null, 10);
            Assert.Equal(new[] { "MD2", "PC050" }, new[] { ring[next], ring[(next + 1) % ring.Length] });
        }
    }
}

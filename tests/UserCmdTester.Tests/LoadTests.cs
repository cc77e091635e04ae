/*
 * Checks FormMain's start state and how it loads command files. FormDriver.Load writes each file
 * to a temp path and opens it through the form's file dialog, then returns the texts of any
 * message boxes shown. Single rows go straight to the private TextChecker by reflection.
 * TextChecker fills macroData at the given index and returns whether the row was accepted.
 */
namespace UserCmdTester.Tests
{
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    [Collection("form")]
    public class LoadTests
    {
        [Fact]
        public void StartShowsTitleRowMeaningsAndLogo()
        {
            using (FormDriver d = new FormDriver())
            {
                Assert.Equal("UserCmdTester Ver3.3", d.Form.Text);
                Assert.Equal(
                    new[] { "モード読込", "モード変更", "出力読込", "出力変更", "周波数読込", "送信開始", "ＳＷＲ読込", "送信終了", "出力復元", "モード復元" },
                    d.Get<ListBox>("listBoxCmdMacro").Items.Cast<string>());
                // The run and write buttons stay disabled until a file has loaded.
                Assert.False(d.Get<Button>("button1").Enabled);
                Assert.False(d.Get<Button>("button2").Enabled);
                Assert.False(d.Get<Button>("button4").Enabled);
                Assert.NotNull(d.Get<PictureBox>("pictureBoxLog").Image);
            }
        }

        [Theory]
        [InlineData("0", "Yaesu")]
        [InlineData("1", "Icom")]
        [InlineData("2", "Kenwood")]
        public void ElevenLineFileLoadsRowsAndParameters(string type, string typeName)
        {
            using (FormDriver d = new FormDriver())
            {
                // Nine command rows and a !10 pause, followed by the parameter line, make eleven
                // lines. The third field of that last line picks the type name shown.
                string[] rows = { "MD<05+2,1=MD>", "MD06<05>", "PC<05+2,3=PC>", "PC05<05>", "FA<05+5,8=FA>",
                                  "TX<05>", "RM<05+3,4=RM1>", "RX<05>", "!10", "MD<05>" };
                // An empty list means no message box opened during the load.
                Assert.Empty(d.Load(rows.Concat(new[] { "12,34," + type }).ToArray()));

                Assert.Equal(rows, d.Get<ListBox>("listBoxCmdMacro").Items.Cast<string>());
                Assert.Equal("12", d.Text("textBoxParaSwr1"));
                Assert.Equal("34", d.Text("textBoxParaSwr2"));
                Assert.Equal(typeName, d.Text("textBoxTerminate"));
                Assert.Equal("ユーザーコマンド　読込完了", d.Text("labelMsg"));
                Assert.True(d.Get<Button>("button1").Enabled);
                Assert.True(d.Get<Button>("button2").Enabled);
                Assert.True(d.Get<Button>("button4").Enabled);
            }
        }

        [Fact]
        public void TenLineFileIsRefused()
        {
            using (FormDriver d = new FormDriver())
            {
                // Ten lines bring one message and leave the buttons off.
                Assert.Equal(new[] { "ファイル内容が11行ではありません" }, d.Load(Enumerable.Repeat("MD<05>", 10).ToArray()));
                Assert.False(d.Get<Button>("button1").Enabled);
            }
        }

        [Fact]
        public void BadRowStopsTheLoad()
        {
            using (FormDriver d = new FormDriver())
            {
                string[] lines = Enumerable.Repeat("MD<05>", 10).Concat(new[] { "1,2,0" }).ToArray();
                // Row 3 gets a one-digit time, which TextChecker refuses.
                lines[3] = "MD<5>";
                Assert.Equal(new[] { "書式が正しくありません" }, d.Load(lines));
                Assert.Equal("NG>MD<5>", d.Text("labelMsg"));
                // Four items means no row after the refused one was added.
                Assert.Equal(4, d.Get<ListBox>("listBoxCmdMacro").Items.Count);
                Assert.False(d.Get<Button>("button2").Enabled);
            }
        }

        [Fact]
        public void RowWithOptionFillsItsEntry()
        {
            using (FormDriver d = new FormDriver())
            {
                // RM<12+3,4=RM1> splits into command RM, time 12, + for a cut value, start 3,
                // length 4 and expected reply RM1.
                Assert.True((bool)d.Call("TextChecker", 6, "RM<12+3,4=RM1>"));
                MacroData row = d.Get<MacroData[]>("macroData")[6];
                Assert.Equal("RM<12+3,4=RM1>", row.sMacroText);
                Assert.Equal("RM", row.sSendText);
                Assert.Equal(12, row.iTime);
                Assert.Equal("+", row.sMem);
                Assert.Equal(3, row.iGetIndex);
                Assert.Equal(4, row.iGetLen);
                Assert.Equal("RM1", row.sExpectRecv);
            }
        }

        /// <summary>
        /// !0 and !200 are the pause bounds that pass, and the whole text, ! included, stays in
        /// sSendText.
        /// </summary>
        [Theory]
        [InlineData("!0", 0)]
        [InlineData("!200", 200)]
        public void PauseRowKeepsItsTime(string text, int time)
        {
            using (FormDriver d = new FormDriver())
            {
                Assert.True((bool)d.Call("TextChecker", 2, text));
                MacroData row = d.Get<MacroData[]>("macroData")[2];
                Assert.Equal(text, row.sSendText);
                Assert.Equal(time, row.iTime);
            }
        }

        /// <summary>
        /// Time must be two digits from 01 to 20 and the cut length 1 to 10. A pause may be at most
        /// 200, and nothing may follow '&gt;'.
        /// </summary>
        [Theory]
        [InlineData("MD<5>", 0)]            // one-digit time
        [InlineData("MD<00>", 0)]           // time below 1
        [InlineData("MD<21>", 0)]           // time above 20
        [InlineData("MD<05>x", 0)]          // text after '>'
        [InlineData("MD<05+2,0=MD>", 0)]    // length 0
        [InlineData("MD<05+2,11=MD>", 0)]   // length over 10
        [InlineData("MD<<05>", 0)]          // two '<'
        [InlineData("", 0)]                 // empty line
        [InlineData("!201", 0)]             // pause over 200
        [InlineData("MD6<05>", 1)]          // odd-length command for type 1
        public void BadRowIsRejected(string text, int comType)
        {
            using (FormDriver d = new FormDriver())
            {
                // Type 1 refuses a command of odd length, such as the three characters of MD6.
                d.Set("iComType", comType);
                Assert.False((bool)d.Call("TextChecker", 0, text));
            }
        }
    }
}

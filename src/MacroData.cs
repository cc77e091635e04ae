namespace UserCmdTester
{
    /// <summary>
    /// 使用者ｺﾏﾝﾄﾞ格納構造体: one row of the command file, as TextChecker parses it
    /// </summary>
    public struct MacroData
    {
        // Row text as read from the file
        public string sMacroText;

        // Command sent, or "!n" for a pause
        public string sSendText;

        // Reply window (or pause) in 100 ms units
        public int iTime;

        // "+" when a value is cut from the reply
        public string sMem;

        // Expected reply text, after '='
        public string sExpectRecv;

        // Start index and length of the value cut from the reply
        public int iGetIndex;
        public int iGetLen;
    }
}

// A plain stand-in for the WiFi controller unit and the radio behind it, which this machine lacks.
// It is not the device: it answers only the lines UserCmdTester sends, so that the program can be
// tried and tested. Usage: mono ControllerStandIn.exe [port (333)] [version (330)]
namespace ControllerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    public class StandIn
    {
        private readonly TcpListener listener;
        private readonly string version;
        private readonly TextWriter log;
        private TcpClient client;

        // Rows and the parameter line written with "#M", by their key ("M0".."M9", "MP")
        private readonly Dictionary<string, string> rows = new Dictionary<string, string>();

        // The radio's settings, read with the bare command and set with digits after it
        private readonly Dictionary<string, string> radio = new Dictionary<string, string>
        {
            { "FA", "00014074000" }, { "MD", "2" }, { "PC", "050" }
        };
        private bool transmitting;

        public StandIn(int port, string version, TextWriter log)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            this.version = version;
            this.log = TextWriter.Synchronized(log);
        }

        // The port listened on (the free one chosen when 0 was given)
        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            if (client != null)
            {
                client.Close();
            }
        }

        // One connection at a time; lines end in CR both ways.
        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (client = listener.AcceptTcpClient())
                    {
                        try
                        {
                            ServeConnection(client.GetStream());
                        }
                        catch (IOException)
                        {
                            // The connection was reset; wait for the next one.
                        }
                    }
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
                // Stopped.
            }
        }

        private void ServeConnection(NetworkStream stream)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                if (b != '\r')
                {
                    line.Append((char)b);
                    continue;
                }
                string text = line.ToString();
                string answer = Answer(text);
                if (text != "#DM")
                {
                    log.WriteLine(text + " -> " + (answer ?? "(no answer)"));
                }
                if (answer != null)
                {
                    byte[] bytes = Encoding.ASCII.GetBytes(answer + "\r");
                    stream.Write(bytes, 0, bytes.Length);
                }
                line.Clear();
            }
        }

        private string Answer(string line)
        {
            if (line == "#DM")
            {
                return "@DM";
            }
            if (line == "#VER")
            {
                return "@VER" + version;
            }
            if (line.StartsWith("#M") && line.Length >= 3)
            {
                rows[line.Substring(1, 2)] = line.Substring(3);
                return "@" + line.Substring(1);
            }
            return Radio(line);
        }

        // The radio: null where it answers nothing
        private string Radio(string line)
        {
            string key = line.Length >= 2 ? line.Substring(0, 2) : line;
            string digits = line.Substring(key.Length);
            if (radio.ContainsKey(key))
            {
                if (digits == "")
                {
                    return key + radio[key];
                }
                if (IsDigits(digits))
                {
                    radio[key] = digits;
                    return null;
                }
            }
            if (line == "TX" || line == "RX")
            {
                transmitting = line == "TX";
                return null;
            }
            if (line == "RM")
            {
                // Meter reading: 0000 when receiving, rising with the power while transmitting.
                int reading = transmitting ? 100 + int.Parse(radio["PC"]) : 0;
                return "RM1" + Math.Min(reading, 9999).ToString("0000");
            }
            return "?";
        }

        private static bool IsDigits(string text)
        {
            foreach (char c in text)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 333;
            string version = args.Length > 1 ? args[1] : "330";
            StandIn standIn = new StandIn(port, version, Console.Out);
            standIn.Start();
            Console.WriteLine("Controller stand-in on 127.0.0.1:" + standIn.Port + ", version " + version);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

// Stand-in for the DSP device: a small UDP listener that decodes write and VU frames
// and answers VU requests with a test signal level. It is not the real device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace DspDevice
{
    internal static class Program
    {
        private static readonly CultureInfo _inv = CultureInfo.InvariantCulture;
        private static readonly Dictionary<string, string[]> _modules = new Dictionary<string, string[]>
        {
            { "Delay", new[] { "Time", "Bypass" } },
            { "Gain", new[] { "Value", "Mute", "Phase" } },
            { "NG", new[] { "Thrd", "Attack", "Release", "Ratio", "Hold", "Knee" } },
            { "NGBypass", new[] { "BpValue" } },
        };
        private static readonly Dictionary<string, Dictionary<string, string>> _tables = new Dictionary<string, Dictionary<string, string>>();
        private static List<string> _channels = new List<string>();
        private static float _level = -20f;
        private static volatile bool _stop;

        /// <summary>Parses the command line, then receives and answers frames until stopped.</summary>
        private static int Main(string[] args)
        {
            int port = 8000, seconds = 0;
            string channels = "In1,In2,In3,In4,Out1,Out2,Out3,Out4";
            try
            {
                for (int i = 0; i < args.Length; i += 2)
                {
                    string value = args[i + 1];
                    if (args[i] == "--port") port = int.Parse(value, _inv);
                    else if (args[i] == "--level") _level = float.Parse(value, _inv);
                    else if (args[i] == "--seconds") seconds = int.Parse(value, _inv);
                    else if (args[i] == "--channels") channels = value;
                    else throw new FormatException(args[i]);
                }
            }
            catch (Exception)
            {
                Console.Error.WriteLine("usage: mono DspDevice.exe [--port N] [--level dBFS] [--seconds N] [--channels In1,In2,...]");
                return 2;
            }
            _channels.AddRange(channels.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; _stop = true; };
            DateTime end = seconds > 0 ? DateTime.UtcNow.AddSeconds(seconds) : DateTime.MaxValue;

            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port)))
            {
                udp.Client.ReceiveTimeout = 200;
                Console.WriteLine("DspDevice stand-in listening on 127.0.0.1:" + port.ToString(_inv));
                while (!_stop && DateTime.UtcNow < end)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] data;
                    try { data = udp.Receive(ref from); }
                    catch (SocketException) { continue; }
                    string frame = Encoding.ASCII.GetString(data);
                    if (frame == "6 Vu")
                    {
                        byte[] reply = Encoding.ASCII.GetBytes(VuReply());
                        udp.Send(reply, reply.Length, from);
                    }
                    else if (!Write(frame))
                    {
                        Console.WriteLine("? " + frame);
                    }
                }
            }
            return 0;
        }

        /// <summary>Decodes and stores a write frame; returns false if it is not one.</summary>
        private static bool Write(string frame)
        {
            string[] parts = frame.Split(' ');
            string[] names;
            if (parts.Length < 4 || parts[0] != "5" || parts[2].Length == 0 || !_modules.TryGetValue(parts[1], out names))
                return false;
            Dictionary<string, string> pairs = new Dictionary<string, string>();
            for (int i = 3; i < parts.Length; i++)
            {
                int eq = parts[i].IndexOf('=');
                if (eq <= 0) return false;
                string name = parts[i].Substring(0, eq), value = parts[i].Substring(eq + 1);
                bool flag;
                float number;
                bool valid = name == "Mute" || name == "Phase"
                    ? bool.TryParse(value, out flag)
                    : float.TryParse(value, NumberStyles.Float, _inv, out number);
                if (Array.IndexOf(names, name) < 0 || !valid) return false;
                pairs[name] = value;
            }
            Dictionary<string, string> table = Table(parts[1], parts[2]);
            foreach (KeyValuePair<string, string> pair in pairs) table[pair.Key] = pair.Value;
            if (parts[1] == "Gain" && !_channels.Contains(parts[2])) _channels.Add(parts[2]);
            Console.WriteLine(frame.Substring(2));
            return true;
        }

        /// <summary>Builds the VU reply: test level plus each channel's gain, -Infinity when muted.</summary>
        private static string VuReply()
        {
            StringBuilder sb = new StringBuilder("6 Vu");
            foreach (string channel in _channels)
            {
                Dictionary<string, string> gain = Table("Gain", channel);
                string value, mute;
                float level = _level + (gain.TryGetValue("Value", out value) ? float.Parse(value, _inv) : 0f);
                if (gain.TryGetValue("Mute", out mute) && bool.Parse(mute)) level = float.NegativeInfinity;
                sb.Append(' ').Append(channel).Append('=').Append(level.ToString(_inv)).Append(',').Append(level > 0 ? "True" : "False");
            }
            return sb.ToString();
        }

        /// <summary>Returns the stored name=value table for a module and channel, creating it if needed.</summary>
        private static Dictionary<string, string> Table(string module, string channel)
        {
            Dictionary<string, string> table;
            string key = module + " " + channel;
            if (!_tables.TryGetValue(key, out table)) _tables[key] = table = new Dictionary<string, string>();
            return table;
        }
    }
}

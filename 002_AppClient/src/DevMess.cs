using System.Collections.Generic;

namespace DevOperate
{
    /// <summary>
    /// 设备模型：通道名和各模块按通道（"In1"、"Out1"）保存的参数
    /// </summary>
    public class DevMess
    {
        public Dictionary<string, string> InputNames = new Dictionary<string, string>();
        public Dictionary<string, string> OutputNames = new Dictionary<string, string>();
        public Dictionary<string, DelayItem> DelayList = new Dictionary<string, DelayItem>();
        public Dictionary<string, GainItem> GainList = new Dictionary<string, GainItem>();
        public Dictionary<string, NoiseGateItem> NoiseGateList = new Dictionary<string, NoiseGateItem>();
        public Dictionary<string, BypassItem> NgBypassList = new Dictionary<string, BypassItem>();
        public Dictionary<string, DspVuItem> DspVuList = new Dictionary<string, DspVuItem>();

        /// <summary>
        /// 按设备的输入、输出通道建立模型，初值在参数表的范围之内
        /// </summary>
        public DevMess(List<string> inputs, List<string> outputs)
        {
            foreach (string chn in inputs)
            {
                InputNames[chn] = chn;
                NoiseGateList[chn] = new NoiseGateItem(chn);
                NgBypassList[chn] = new BypassItem("NGBypass", chn);
            }
            foreach (string chn in outputs)
            {
                OutputNames[chn] = chn;
            }
            List<string> all = new List<string>(inputs);
            all.AddRange(outputs);
            foreach (string chn in all)
            {
                DelayList[chn] = new DelayItem(chn);
                GainList[chn] = new GainItem(chn);
                DspVuList[chn] = new DspVuItem(chn);
            }
        }
    }

    /// <summary>
    /// 一个通道上某模块的参数项；Parm 的公共字段即帧中的参数
    /// </summary>
    public class DevItem
    {
        public DevItem(string module, string channel, object parm)
        {
            Module = module;
            Channel = channel;
            Parm = parm;
        }

        public string Module { get; private set; }

        public string Channel { get; private set; }

        public object Parm { get; private set; }
    }

    public class Delay
    {
        public float Time = 0;
        public byte Bypass = 0;
    }

    public class Gain
    {
        public float Value = 0;
        public bool Mute = false;
        public bool Phase = false;
    }

    public class RmsDrc
    {
        public float Thrd = -60;
        public uint Attack = 10;
        public uint Release = 100;
        public float Ratio = 1;
        public uint Hold = 10;
        public uint Knee = 0;
    }

    public class Bypass
    {
        public uint BpValue = 0;
    }

    public class DspVu
    {
        public float Level = float.NegativeInfinity;
        public bool Limited = false;
    }

    public class DelayItem : DevItem
    {
        public DelayItem(string chn) : base("Delay", chn, new Delay()) { }

        public Delay Delay { get { return (Delay)Parm; } }
    }

    public class GainItem : DevItem
    {
        public GainItem(string chn) : base("Gain", chn, new Gain()) { }

        public Gain Gain { get { return (Gain)Parm; } }
    }

    public class NoiseGateItem : DevItem
    {
        public NoiseGateItem(string chn) : base("NG", chn, new RmsDrc()) { }

        public RmsDrc RmsDrc { get { return (RmsDrc)Parm; } }
    }

    public class BypassItem : DevItem
    {
        public BypassItem(string module, string chn) : base(module, chn, new Bypass()) { }

        public Bypass Bypass { get { return (Bypass)Parm; } }
    }

    public class DspVuItem : DevItem
    {
        public DspVuItem(string chn) : base("Vu", chn, new DspVu()) { }

        public DspVu DspVu { get { return (DspVu)Parm; } }
    }
}

/*
 * Builds one noise-gate control per input channel from a shared data row, then keeps the device
 * model in that row in step with edits and sends frames for it. The constructor reads the channel
 * list, Initi lays out controls using limits from the defaults table, and the handlers copy
 * control values back into the DevMess entry named by the control's Name. Mouse-up and up/down
 * clicks send at once, bypass sends its own entry, and other value changes are sent later by the
 * timer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using DevOperate;
using AppControl;

namespace AppClient
{
    #region NoiseGate
    public partial class FrmNoiseGate : Form
    {
        /// <summary>
        /// Input channel names allowed on this form; a channel in NoiseGateList but not here gets
        /// no control.
        /// </summary>
        private List<string> _inlist;
        /// <summary>
        /// Channel whose control starts marked active.
        /// </summary>
        private string _chn;
        /// <summary>
        /// The row must hold "inputlist" as a List&lt;string&gt;, "mess" as DevMess and "defdt" as
        /// DataTable; the cast below throws if inputlist has another type.
        /// </summary>
        public FrmNoiseGate(DataRow dr,string chn)
        {
            _dr = dr;
            _inlist = (List<string>)dr["inputlist"];
            _chn = chn;
            InitializeComponent();
            // Hooked after InitializeComponent because tm is created there; AutoReset is true, but
            // tm_Elapsed turns the timer off after its first send.
            this.tm.Elapsed += new System.Timers.ElapsedEventHandler(tm_Elapsed);
            this.tm.AutoReset = true;
        }
        /// <summary>
        /// Every handler rereads "mess" from this row rather than keeping its own DevMess
        /// reference.
        /// </summary>
        private DataRow _dr = null;
        private void FrmNoiseGate_Load(object sender, EventArgs e)
        {
            Initi();
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void Initi()
        {
            DevMess devMess = _dr["mess"] as DevMess;
            DataTable dt = _dr["defdt"] as DataTable;
            int c = 0;
            int gap = 10;
            string label = AppCommon.GetText("C0049");

            // Controls are positioned by c in NoiseGateList key order, counting only channels kept
            // by the filter below.
            foreach (string ch in devMess.NoiseGateList.Keys)
            {
                if (!_inlist.Contains(ch)) continue;
                MyDrcControl dc = new MyDrcControl();
                dc.SetLableText(label);
                dc.Name = ch;
                dc.Text = devMess.InputNames[ch];
                dc.Width = AppCommon.CWidth;
                dc.Height = AppCommon.CHeight;
                dc.BorderStyle = BorderStyle.FixedSingle;
                dc.TickType = MyDrcControl.TickMode.Edge;
                dc.TickStyle = TickStyle.TopLeft;
                dc.TickFrequency = 10;
                dc.TickStep = 2;

                // Each limit comes from the first defaults row matching module, channel type and
                // parameter name; an empty match makes rows[0] throw, and the text values are
                // parsed with the current culture.
                string cmdtxt = "module='NG' and chntype='In'";
                DataRow[] rows = dt.Select(cmdtxt + " and parmname='Thrd'");
                dc.ThrdMaxValue = float.Parse(rows[0]["maxvalue"].ToString());
                dc.ThrdMinValue = float.Parse(rows[0]["minvalue"].ToString());
                // A stored threshold above the maximum is lowered to it and sent to the device
                // before display; a value below the minimum is left unchanged.
                if (devMess.NoiseGateList[ch].RmsDrc.Thrd > dc.ThrdMaxValue)
                {
                    devMess.NoiseGateList[ch].RmsDrc.Thrd = dc.ThrdMaxValue;
                    FrameBuild.BuildFrame(_dr, devMess.NoiseGateList[ch], 5, false);
                }
                dc.ThrdValue = devMess.NoiseGateList[ch].RmsDrc.Thrd;
                dc.SmallChange = int.Parse(rows[0]["step"].ToString());

                rows = dt.Select(cmdtxt + " and parmname='Attack'");
                dc.AttackMaxValue = uint.Parse(rows[0]["maxvalue"].ToString());
                dc.AttackMinValue = uint.Parse(rows[0]["minvalue"].ToString());
                dc.AttackValue = devMess.NoiseGateList[ch].RmsDrc.Attack;
                dc.ShowAttack = rows[0]["enable"].ToString() == "T";

                rows = dt.Select(cmdtxt + " and parmname='Release'");
                dc.ReleaseMaxValue = uint.Parse(rows[0]["maxvalue"].ToString());
                dc.ReleaseMinValue = uint.Parse(rows[0]["minvalue"].ToString());
                dc.ReleaseValue = devMess.NoiseGateList[ch].RmsDrc.Release;
                dc.ShowRelease = rows[0]["enable"].ToString() == "T";
                // The Release row also supplies a comma-separated list of fixed values, converted
                // to unsigned integers for the control.
                string[] fixedValues = rows[0]["fixedval"].ToString().Split(',');
                dc.FixValues = CCommon.ToUInt32Array(fixedValues);

                rows = dt.Select(cmdtxt + " and parmname='Ratio'");
                dc.RatioMaxValue = float.Parse(rows[0]["maxvalue"].ToString());
                dc.RatioMinValue = float.Parse(rows[0]["minvalue"].ToString());
                dc.RatioValue = devMess.NoiseGateList[ch].RmsDrc.Ratio;
                dc.ShowRatio = rows[0]["enable"].ToString() == "T";

                rows = dt.Select(cmdtxt + " and parmname='Hold'");
                dc.HoldMaxValue = uint.Parse(rows[0]["maxvalue"].ToString());
                dc.HoldMinValue = uint.Parse(rows[0]["minvalue"].ToString());
                dc.HoldValue = devMess.NoiseGateList[ch].RmsDrc.Hold;
                dc.ShowHold = rows[0]["enable"].ToString() == "T";
                
                rows = dt.Select(cmdtxt + " and parmname='Knee'");
                dc.KneeMaxValue = uint.Parse(rows[0]["maxvalue"].ToString());
                dc.KneeMinValue = uint.Parse(rows[0]["minvalue"].ToString());
                dc.KneeValue = devMess.NoiseGateList[ch].RmsDrc.Knee;
                dc.ShowKnee = rows[0]["enable"].ToString() == "T";
                
                // Any nonzero bypass value shows as bypassed.
                dc.IsByPass = Convert.ToBoolean(devMess.NgBypassList[ch].Bypass.BpValue);

                // Leftover width is split into Count+1 equal gaps using the full input list count;
                // for example width 1000, control width 200 and three inputs give gap 100 and left
                // edges 102, 402 and 702.
                gap = (this.Width - dc.Width * _inlist.Count) / (_inlist.Count + 1);
                dc.Left = 2 + gap + (dc.Width + gap) * c;
                dc.Top = (this.Height - dc.Height) / 2;

                if (ch == _chn) dc.Activity = true;
                dc.BarMouseUp += new MouseEventHandler(dc_BarMouseUp);
                dc.ByPassButtonClick += new EventHandler(dc_ByPassButtonClick);
                dc.UpDowClick += new EventHandler(dc_UpDowClick);
                dc.ValueChanged += new EventHandler(dc_ValueChanged);
                this.Controls.Add(dc);
                c++;
            }
        }

        /// <summary>
        /// Copies only threshold, attack and release before sending with the last argument true;
        /// dc_UpDowClick does the same.
        /// </summary>
        private void dc_BarMouseUp(object sender, MouseEventArgs e)
        {
            MyDrcControl dc = sender as MyDrcControl;
            DevMess devMess = _dr["mess"] as DevMess;
            devMess.NoiseGateList[dc.Name].RmsDrc.Thrd = dc.ThrdValue;
            devMess.NoiseGateList[dc.Name].RmsDrc.Attack = dc.AttackValue;
            devMess.NoiseGateList[dc.Name].RmsDrc.Release = dc.ReleaseValue;
            FrameBuild.BuildFrame(_dr, devMess.NoiseGateList[dc.Name], 5, true);
        }

        /// <summary>
        /// Stores the bypass state as 1 or 0 and sends the bypass entry, not the gate entry.
        /// </summary>
        private void dc_ByPassButtonClick(object sender, EventArgs e)
        {
            MyDrcControl dc = sender as MyDrcControl;
            DevMess devMess = _dr["mess"] as DevMess;
            devMess.NgBypassList[dc.Name].Bypass.BpValue = Convert.ToUInt32(dc.IsByPass);
            FrameBuild.BuildFrame(_dr, devMess.NgBypassList[dc.Name], 5, false);
        }

        private void dc_UpDowClick(object sender, EventArgs e)
        {
            MyDrcControl dc = sender as MyDrcControl;
            DevMess devMess = _dr["mess"] as DevMess;
            devMess.NoiseGateList[dc.Name].RmsDrc.Thrd = dc.ThrdValue;
            devMess.NoiseGateList[dc.Name].RmsDrc.Attack = dc.AttackValue;
            devMess.NoiseGateList[dc.Name].RmsDrc.Release = dc.ReleaseValue;
            FrameBuild.BuildFrame(_dr, devMess.NoiseGateList[dc.Name], 5, true);
        }

        private void dc_ValueChanged(object sender, EventArgs e)
        {
            MyDrcControl dc = sender as MyDrcControl;
            DevMess devMess = _dr["mess"] as DevMess;
            devMess.NoiseGateList[dc.Name].RmsDrc.Thrd = dc.ThrdValue;
            // When attack or release was edited, each new value is compared with the stored one to
            // get a direction, "+" up, "-" down, "=" unchanged, and DevHelper.GetValidValue
            // adjusts it with that direction; the comparison must run before the model is updated
            // below.
            if (dc.Logo == MyDrcControl.DrcLogo.Attack || dc.Logo == MyDrcControl.DrcLogo.Release)
            {
                string attackSymbol = "=";
                string releaseSymbol = "=";
                if (dc.AttackValue > devMess.NoiseGateList[dc.Name].RmsDrc.Attack)
                {
                    attackSymbol = "+";
                }
                else if (dc.AttackValue < devMess.NoiseGateList[dc.Name].RmsDrc.Attack)
                {
                    attackSymbol = "-";
                }
                if (dc.ReleaseValue > devMess.NoiseGateList[dc.Name].RmsDrc.Release)
                {
                    releaseSymbol = "+";
                }
                else if (dc.ReleaseValue < devMess.NoiseGateList[dc.Name].RmsDrc.Release)
                {
                    releaseSymbol = "-";
                }

                dc.AttackValue = (uint)DevHelper.GetValidValue(dc.AttackValue, attackSymbol);
                dc.ReleaseValue = (uint)DevHelper.GetValidValue(dc.ReleaseValue, releaseSymbol);
            }
            // All five parameters go to the model now but sending is deferred; the timer holds one
            // channel name, so it sends the entry of whichever control changed last.
            devMess.NoiseGateList[dc.Name].RmsDrc.Attack = dc.AttackValue;
            devMess.NoiseGateList[dc.Name].RmsDrc.Release = dc.ReleaseValue;
            devMess.NoiseGateList[dc.Name].RmsDrc.Ratio = dc.RatioValue;
            devMess.NoiseGateList[dc.Name].RmsDrc.Hold = dc.HoldValue;
            devMess.NoiseGateList[dc.Name].RmsDrc.Knee = dc.KneeValue;
            tm.Channel = dc.Name;
            tm.Enabled = true;
        }
        /// <summary>
        /// Runs after the designer's interval of 150, sends the pending channel with the last
        /// argument false, and stops the timer until the next value change enables it again.
        /// </summary>
        private void tm_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            DevMess devMess = _dr["mess"] as DevMess;
            FrameBuild.BuildFrame(_dr, devMess.NoiseGateList[tm.Channel], 5, false);
            this.tm.Enabled = false;
        }
    }
    #endregion
}

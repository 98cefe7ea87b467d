using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using AppControl;
using System.Collections.Generic;
using DevOperate;
namespace AppClient
{
    public class FrmGain : FormBase
    {       
        private System.ComponentModel.IContainer components = null;
        private MyTimer tm;
        private MyTimer VuTm;
        private string _chn;
        private DataRow _dr = null;
        private List<string> _chnlist;

        private string[] gainlist;
        /// <summary>
        /// 释放所有正在使用的资源。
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tm = new AppControl.MyTimer();
            this.VuTm = new AppControl.MyTimer();
            ((System.ComponentModel.ISupportInitialize)(this.tm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VuTm)).BeginInit();
            this.SuspendLayout();
            // 
            // tm
            // 
            this.tm.Channel = null;
            this.tm.EqIndex = 0;
            this.tm.HlpfType = "0";
            this.tm.Interval = 150D;
            this.tm.SynchronizingObject = this;
            this.tm.Tag = null;
            // 
            // VuTm
            // 
            this.VuTm.Channel = null;
            this.VuTm.EqIndex = 0;
            this.VuTm.HlpfType = "0";
            this.VuTm.Interval = 75D;
            this.VuTm.SynchronizingObject = this;
            this.VuTm.Tag = null;
            // 
            // FrmGain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.ClientSize = new System.Drawing.Size(1004, 575);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
	        this.Name = "FrmGain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "InputGain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmGain_FormClosing);
            this.Load += new System.EventHandler(this.FrmGain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VuTm)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public FrmGain(DataRow dr, string chn)
        {
            _dr = dr;
            _chn = chn;
            if (_chn.Contains("In"))
            {
                _chnlist = (List<string>)dr["inputlist"];
            }
            else
            {
                _chnlist = (List<string>)dr["outputlist"];
            }
            this.InitializeComponent();
            this.tm.Elapsed += new System.Timers.ElapsedEventHandler(this.tm_Elapsed);
            this.tm.AutoReset = true;

            this.VuTm.Elapsed += new System.Timers.ElapsedEventHandler(this.VuTm_Elapsed);
            this.VuTm.AutoReset = true;
        }

        private void FrmGain_Load(object sender, EventArgs e)
        {
            this.Initi();
            if (_chn.Contains("In"))
            {
                gainlist = _dr["ingains"].ToString().Split(';');
            }
            else
            {
                gainlist = _dr["outgains"].ToString().Split(';');
            }

            DataReceive.DspVuEvents += new DataReceive.VuEvents(DspVuRefresh);
            this.VuTm.Enabled = true;
            CSysMess.IsReadVu = true;
        }

        private void Initi()
        {
            DevMess dm = _dr["mess"] as DevMess;
            DataTable defdt = _dr["defdt"] as DataTable;
            int n = 0; int gap = 10;
            foreach (string str in dm.GainList.Keys)
            {
                if (!_chnlist.Contains(str))
                {
                    continue;
                }
                MyNiceTextBar tb = new MyNiceTextBar();
                string lblstr = AppCommon.GetText("C0031");
                tb.SetLableText(lblstr);
                tb.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
                tb.TickType = MyNiceTextBar.TickMode.TickMarks;
                tb.Name = str;
                string chntype = "In";
                if (_chn.Contains("In"))
                {
                    tb.Text = dm.InputNames[str];
                    chntype = "In";
                }
                else
                {
                    tb.Text = dm.OutputNames[str];
                    chntype = "Out";
                }
                tb.TickFrequency = 6;
                tb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                tb.Width = AppCommon.CWidth;
                tb.Height = AppCommon.CHeight ;

                string filter = "module='GAIN' and chntype='" + chntype + "'";
                DataRow[] drs = defdt.Select(filter + " and parmname='Gain'");
                tb.MaxValue = float.Parse(drs[0]["maxvalue"].ToString());
                tb.MinValue = float.Parse(drs[0]["minvalue"].ToString());
                tb.Value = dm.GainList[str].Gain.Value;
                tb.SmallChange = float.Parse(drs[0]["step"].ToString());
                if (chntype == "Out" && tb.MaxValue == 15)
                {
                    tb.TickFrequency = 15;
                    tb.TickStep = 3;
                }
                tb.MuteValue = dm.GainList[str].Gain.Mute;
                tb.PhaseValue = dm.GainList[str].Gain.Phase;
                gap = (this.Width - tb.Width * _chnlist.Count) / (_chnlist.Count + 1);
                tb.Left = 2 + gap + (tb.Width + gap) * n;
                tb.Top = (this.Height - tb.Height) / 2;
                if (str == _chn) tb.Activity = true;
                tb.BarMouseUp += new System.Windows.Forms.MouseEventHandler(this.tb_BarMouseUp);
                tb.PhaseButtonClick += new EventHandler(this.tb_InvertButtonClick);
                tb.UpDowClick += new EventHandler(this.tb_UpDowClick);
                tb.ValueChanged += new EventHandler(this.tb_ValueChanged);
                tb.MuteButtonClick += new EventHandler(this.tb_MuteButtonClick);
                if (dm.DspVuList.ContainsKey(str))
                {
                    MyOutputLevel lb = new MyOutputLevel ();
                    lb.Name = "l_" + str;
                    lb.Width = 12;
                    lb.Height = tb.TkBar.Height - 10;
                    lb.MaxValue = tb.MaxValue;
                    lb.MinValue = tb.MinValue;
                    lb.Value = -500 ;
                    lb.Location = new Point(tb.TkBar.Right, tb.TkBar.Top + 5);
                    tb.Controls.Add(lb);
                    lb.BringToFront();
                }
                this.Controls.Add(tb);
                n += 1;
            }
        }

        private void tb_BarMouseUp(object sender, MouseEventArgs e)
        {
            MyNiceTextBar dc = sender as MyNiceTextBar;
            DevMess dm = _dr["mess"] as DevMess;
            dm.GainList[dc.Name].Gain.Value = dc.Value;
            this.SyncGains(dc, dm, false);
            CSysMess.IsReadVu = true;
        }

        private void tb_InvertButtonClick(object sender, EventArgs e)
        {
            MyNiceTextBar dc = sender as MyNiceTextBar;
            DevMess dm = _dr["mess"] as DevMess;
            dm.GainList[dc.Name].Gain.Phase = dc.PhaseValue;
            FrameBuild.BuildFrame(_dr, dm.GainList[dc.Name], 5, true);
        }

        private void tb_MuteButtonClick(object sender, EventArgs e)
        {
            MyNiceTextBar dc = sender as MyNiceTextBar;
            DevMess dm = _dr["mess"] as DevMess;
            dm.GainList[dc.Name].Gain.Mute = dc.MuteValue;
            FrameBuild.BuildFrame(_dr, dm.GainList[dc.Name], 5, true);
        }

        private void tb_UpDowClick(object sender, EventArgs e)
        {
            MyNiceTextBar dc = sender as MyNiceTextBar;
            DevMess dm = _dr["mess"] as DevMess;
            dm.GainList[dc.Name].Gain.Value = dc.Value;
            this.SyncGains(dc, dm, false);
        }

        private void tb_ValueChanged(object sender, EventArgs e)
        {
            CSysMess.IsReadVu = false;
            MyNiceTextBar dc = sender as MyNiceTextBar;
            DevMess dm = _dr["mess"] as DevMess;
            dm.GainList[dc.Name].Gain.Value = dc.Value;
            this.SyncGains(dc, dm, false);
            this.tm.Channel = dc.Name;
            this.tm.Enabled = true;
        }

        private void SyncGains(MyNiceTextBar dc, DevMess dm, bool Issend)
        {
            string[] ary = GetGroup(dc.Name);
            if (ary == null) return;
            foreach (string str in ary)
            {
                if (str != dc.Name)
                {
                    dm.GainList[str].Gain.Value = dc.Value;
                    MyNiceTextBar tb = this.Controls[str] as MyNiceTextBar;
                    tb.Value = dc.Value;
                    if (Issend)
                    {
                        FrameBuild.BuildFrame(_dr, dm.GainList[str], 5, false);

                    }
                }
            }

        }

        /// <summary>
        /// 通道所在联动组的成员（按完整通道名匹配）；不在任何组时为 null
        /// </summary>
        private string[] GetGroup(string chn)
        {
            foreach (string str in gainlist)
            {
                string[] ary = str.TrimEnd(',').Split(',');
                if (Array.IndexOf(ary, chn) >= 0) return ary;
            }
            return null;
        }

        private void DspVuRefresh(string key)
        {
            if (!CSysMess.IsReadVu) return;
            if (this.IsDisposed || !this.IsHandleCreated)
                return;
            try
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    if (_dr.RowState == DataRowState.Detached || _dr.RowState == DataRowState.Deleted)
                        return;
                    if (key != _dr["guid"].ToString()) return;
                    DevMess dm = _dr["mess"] as DevMess;
                    foreach (Control c in this.Controls)
                    {
                        if (c is MyNiceTextBar)
                        {
                            MyNiceTextBar tb = c as MyNiceTextBar;
                            MyOutputLevel lb = tb.Controls["l_" + tb.Name] as MyOutputLevel;
                            if (!dm.DspVuList.ContainsKey(tb.Name))
                            {
                                continue;
                            }
                            float val = dm.DspVuList[tb.Name].DspVu.Level;
                            if (float.IsInfinity(val))
                            {
                                val = -70;
                            }
                           
                            lb.Value = val;
                            lb.CurState = dm.DspVuList[tb.Name].DspVu.Limited;
                        }
                    }

                }));
            }
            catch
            {
            }
        }

        private void tm_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.tm.Enabled = false;
            DevMess dm = _dr["mess"] as DevMess;
            FrameBuild.BuildFrame(_dr, dm.GainList[tm.Channel], 5, false);
            string[] ary = GetGroup(tm.Channel);
            CSysMess.IsReadVu = true;
            if (ary == null) return;
            foreach (string str in ary)
            {
                if (str != tm.Channel) FrameBuild.BuildFrame(_dr, dm.GainList[str], 5, false);
            }
        }

        private void VuTm_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (!CSysMess.IsReadVu) return;
            DevMess dm = _dr["mess"] as DevMess;
            if (!dm.DspVuList.ContainsKey(_chn)) return;
            string guid = _dr["guid"].ToString();
            if (!DataSend.DevFrameList.ContainsKey(guid)) return;
            if (DataSend.DevFrameList[guid].Count > 0) return;
            FrameBuild.BuildVuFrame(_dr); 
        }

        private void FrmGain_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.VuTm.Enabled = false;
            this.VuTm.Dispose();
            DataReceive.DspVuEvents -= new DataReceive.VuEvents(DspVuRefresh);
        }
    }
}

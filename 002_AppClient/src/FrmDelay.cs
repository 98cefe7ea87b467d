/*
 * Shows and edits per-channel delay times for a device's inputs and outputs, using one DataRow for
 * the channel lists, the route list, the DevMess message and the parameter-definition table. On
 * load, Initi builds one delay control per input (left panel) and per output (right panel) and
 * centres each column vertically; pBox_Paint then draws the routing grid between them from those
 * control positions. Every edit goes to the matching DelayList entry and is sent with
 * FrameBuild.BuildFrame. Clicking a delay control sets curr, the target of the Up and Down step
 * buttons, so Initi must run before any paint or step.
 */
using AppControl;
using DevOperate;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace AppClient
{
    public class FrmDelay :   FormBase
    {
        private MyBaseButton btn_Up;
        private MyBaseButton btn_Down;
        private MyRadioButton rb_10;
        private MyRadioButton rb_1;
        private MyRadioButton rb_01;
        private MyPanel pnl;
        private MyPanel myPanel1;
        private PictureBox pBox;
        private Panel pnl_Out;
        private Panel pnl_In;
        private MyLable myLable1;
        private MyPanel myPanel2;
        private MyLable myLable2;
        private MyLine myLine1;
        private IContainer components = null;

        /// <summary>
        /// The shared row. Every handler reads "mess" from it again, and the whole row is passed to
        /// FrameBuild.BuildFrame with each change.
        /// </summary>
        DataRow _dr = null;

        /// <summary>
        /// The constructor replaces these empty lists with the row's own list objects. The order of
        /// _inputlist decides both the input rows and the grid columns in pBox.
        /// </summary>
        List<string> _inputlist = new List<string>();
        List<string> _outputlist = new List<string>();
        /// <summary>
        /// Each route entry is an input name and an output name joined by '-', and pBox_Paint
        /// splits it that way.
        /// </summary>
        List<string> _routelist = new List<string>();

        /// <summary>
        /// The three lists are read before InitializeComponent. The cast throws if the row stores
        /// anything other than a List&lt;string&gt; in those columns.
        /// </summary>
        public FrmDelay(DataRow dr)
        {
            _dr = dr;
            _inputlist = (List<string>)dr["inputlist"];
            _outputlist = (List<string>)dr["outputlist"];
            _routelist = (List<string>)dr["routelist"];
            InitializeComponent();
        }

        /// <summary>
        /// SetColor and Initi run on Load, after the constructor has filled the lists, so the
        /// controls exist before pBox is first painted.
        /// </summary>
        private void FrmDelay_Load(object sender, EventArgs e)
        {
            SetColor();
            Initi();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Initi()
        {

            DevMess msg = _dr["mess"] as DevMess;
            DataTable defdt = _dr["defdt"] as DataTable;

            // Only the first matching definition row on each side is used. So every input shares
            // one step, range and fixed value, and so does every output.
            DataRow[] rows_input = defdt.Select(string.Format("module='Delay' and chntype='{0}' and parmname='{1}'", "In", "Time"));
            DataRow[] rows_output = defdt.Select(string.Format("module='Delay' and chntype='{0}' and parmname='{1}'", "Out", "Time"));

            int oz = 30;//控件之间的距离
            int sz = 26;//控件的高度

            //决定偏移到多少
            bool moreInputs = false;//true:输入端 false：输出端
            // This centres the longer column. A column of n controls is (sz+oz)*n-oz tall. For
            // example, 4 inputs against 3 outputs with a 560 px panel give lineheight 194 and
            // offset_y (560-194)/2 = 183. Equal counts use the output side.
            if (_inputlist.Count > _outputlist.Count)
            {
                offset_y = (pnl_In.Height - (sz + oz) * _inputlist.Count + oz) / 2;
                lineheight = (sz + oz) * _inputlist.Count - oz;
                moreInputs = true;
            }
            else
            {
                offset_y = (pnl_Out.Height - (sz + oz) * _outputlist.Count + oz) / 2;
                lineheight = (sz + oz) * _outputlist.Count - oz;
                moreInputs = false;
            }

            //增加最后一个的高度，至于array框
            if (_inputlist.Count == _outputlist.Count)
            {
                // With equal counts, the vertical bus lines are made half a pitch (28 px) longer,
                // because the output column is shifted down half a pitch below.
                lineheight=lineheight+(sz+oz)/2;
            }


            //输入
            pnl_In.Controls.Clear();
            InDelayControl idc;
            string text;
            int offset;
            foreach (string key in _inputlist)
            {
                idc = new InDelayControl();
                idc.InputText = msg.InputNames[key];
                text = AppCommon.GetText("C0029");
                idc.SetLableText(text);
                idc.Name = key;
                // Only inputs with a DelayList entry get their range, value and handlers. Other
                // inputs are never wired to c_Click, so they cannot become the Up/Down target.
                if (msg.DelayList.ContainsKey(key))
                {
                    idc.ReadOnly = false;
                    idc.IsByPass =Convert.ToBoolean(msg.DelayList[key].Delay.Bypass);
                    idc.StepValue = float.Parse(rows_input[0]["step"].ToString());
                    idc.MinValue = float.Parse(rows_input[0]["minvalue"].ToString());
                    idc.MaxValue = float.Parse(rows_input[0]["maxvalue"].ToString());
                    idc.Fs = float.Parse(rows_input[0]["fixedval"].ToString());
                    idc.Value = msg.DelayList[key].Delay.Time;
                    idc.ByPassButtonClick += new EventHandler(im_ByPassButtonClick);
                    idc.ValueChanged += new EventHandler(im_ValueChanged);
                    idc.Click += new EventHandler(c_Click);
                }

                // The shorter column is shifted down by offset = h/2 + oz/2. For h = 26 that is
                // 56-15-13 = 28, so its rows fall between the rows of the longer column. IndexOf
                // returns the first match, so a repeated name lands on its first row.
                if (moreInputs)
                {
                    idc.Top = offset_y + (idc.Height + oz) * _inputlist.IndexOf(key);
                }
                else
                {
                 offset=(idc.Height+oz) - oz/2 - idc.Height/2;
                 idc.Top = offset_y + offset+(idc.Height + oz) * _inputlist.IndexOf(key);
                }

                // Inputs are right-aligned against pBox, so their connecting lines start at pBox's
                // left edge.
                idc.Left = pnl_In.Width - idc.Width;
                pnl_In.Controls.Add(idc);
            }

            //输出
            pnl_Out.Controls.Clear();
            OutDelayControl odc;
            foreach (string key in _outputlist)
            {
                odc = new OutDelayControl();
                odc.OutputText = msg.OutputNames[key];
                text = AppCommon.GetText("C0029");
                odc.SetLableText(text);
                odc.Name = key;

                    // Unlike inputs, outputs are read from DelayList[key] and wired without a
                    // ContainsKey check.
                    odc.IsByPass = Convert.ToBoolean(msg.DelayList[key].Delay.Bypass);
                    odc.StepValue = float.Parse(rows_output[0]["step"].ToString());
                    odc.MinValue = float.Parse(rows_output[0]["minvalue"].ToString());
                    odc.MaxValue = float.Parse(rows_output[0]["maxvalue"].ToString());
                    odc.Fs = float.Parse(rows_output[0]["fixedval"].ToString());
                    odc.Value = msg.DelayList[key].Delay.Time;

                if (moreInputs)
                {
                    offset=(odc.Height+oz) - oz/2 - odc.Height/2;
                    odc.Top = offset_y +offset+ (odc.Height + oz) * _outputlist.IndexOf(key);
                }else
                {
                    odc.Top = offset_y + (odc.Height + oz) * _outputlist.IndexOf(key);
                }


                odc.ByPassButtonClick += new EventHandler(om_ByPassButtonClick);
                odc.ValueChanged += new EventHandler(om_ValueChanged);
                odc.Click += new EventHandler(c_Click);
                pnl_Out.Controls.Add(odc);


                // Each pass resets curr to the first output control. After Initi, Up and Down
                // therefore act on the first output until another control is clicked.
                curr = pnl_Out.Controls[0];
            }

        }

        /// <summary>
        /// Only the two step buttons take the application colour.
        /// </summary>
        public void SetColor()
        {
            Color co = ControlMess.AppColor;
            this.btn_Up.BaseColor = co;
            this.btn_Down.BaseColor = co;
        }

        /// <summary>
        /// The delay control last clicked. Null until Initi adds an output or a control is clicked.
        /// </summary>
        Control curr = null;

        private void pBox_Paint(object sender, PaintEventArgs e)
        {
            // The light buttons are child controls. Adding or removing them paints pBox again, so
            // they are added on the first paint only.
            bool addLights = pBox.Controls.Count == 0;
            Graphics g = e.Graphics;
            Color c = ControlMess.AppColor;
            Pen pen = new Pen(Color.FromArgb(153, 153, 153), 2);
            // pBox is split into one column per input plus one. For example, a width of 211 with 3
            // inputs gives xz = 52, so the columns sit at x = 52, 104 and 156.
            int xz = pBox.Width / (_inputlist.Count + 1);

            for (int i = 1; i <= _inputlist.Count; i++)
            {
                // One vertical bus line per input column, spanning the laid-out rows from offset_y
                // down by lineheight.
                g.DrawLine(pen, xz * i, offset_y, xz * i, offset_y + lineheight);
            }

            int lbsz = 12;
            for (int i = 1; i <= pnl_In.Controls.Count; i++)
            {
                Control ctr = pnl_In.Controls[i - 1];
                MyLightButton lb = new MyLightButton();
                lb.Size = new Size(lbsz, lbsz);
                lb.NormalColor = System.Drawing.Color.Green;
                lb.BorderColor = System.Drawing.Color.Green;
                lb.Enabled = false;
                // pnl_In, pBox and pnl_Out sit side by side at the same vertical position, so a
                // control's Top in its panel is also its y in pBox. The light is centred on column
                // i at that row.
                lb.Location = new Point(xz * i - lbsz / 2, ctr.Top + ctr.Height / 2 - lbsz / 2);
                if (addLights) pBox.Controls.Add(lb); else lb.Dispose();
                // The input's line runs from pBox's left edge to its own column.
                g.DrawLine(pen, 0, ctr.Top + ctr.Height / 2, xz * i, ctr.Top + ctr.Height / 2);
            }
            for (int i = 1; i <= pnl_Out.Controls.Count; i++)
            {
                Control ctr = pnl_Out.Controls[i - 1];
                List<string> list = new List<string>();
                foreach (string name in _routelist)
                {
                    // Route names are split on '-': the second part must be this output, and the
                    // first part is kept as the input name.
                    if (name.Split('-')[1] == ctr.Name) list.Add(name.Split('-')[0]);
                }
                // The default string sort puts "In10" before "In2", so the loop below picks the
                // lowest input by parsed number, not by list position.
                list.Sort();

                // minInputNo starts at 100, so an input number must be below 100 to be picked. If an
                // output has no routes, minIndex stays 0 and its line starts at the first column.
                int minIndex = 0, minInputNo = 100;

                for (int j = 1; j <= list.Count; j++)
                {
                    // The input number is whatever remains after removing "In". A name with other
                    // text makes int.Parse throw.
                    int inputNo = int.Parse(list[j - 1].Replace("In", ""));
                    int index = _inputlist.IndexOf(list[j - 1]);
                    if (inputNo < minInputNo)
                    {
                        minInputNo = inputNo;
                        minIndex = index;
                    }

                    MyLightButton lb = new MyLightButton();
                    lb.Name = list[j - 1] + "-" + ctr.Name;
                    lb.Size = new Size(lbsz, lbsz);
                    lb.NormalColor = Color.FromArgb(200, 50, 162, 228);
                    lb.BorderColor = Color.FromArgb(200, 50, 162, 228);
                    lb.Enabled = false;
                    // Each route gets a blue light where the input's column crosses the output's
                    // row. It is named "input-output", matching the route entry.
                    lb.Location = new Point(xz * (index + 1) - lbsz / 2, ctr.Top + ctr.Height / 2 - lbsz / 2);
                    if (addLights) pBox.Controls.Add(lb); else lb.Dispose();
                }

                // The output line runs from the column of its lowest-numbered routed input to the
                // right edge. For example, with routes In2 and In3 and xz = 52, minIndex is 1, so
                // the line runs from x = 104 to the right edge.
                g.DrawLine(pen, (minIndex + 1) * xz, ctr.Top + ctr.Height / 2, pBox.Width, ctr.Top + ctr.Height / 2);
            }
            pen.Dispose();

        }

        /// <summary>
        /// The bypass flag is stored as 1 or 0 in the DelayList entry, and the entry is then
        /// rebuilt and sent with the same arguments the other edit paths use.
        /// </summary>
        private void im_ByPassButtonClick(object sender, EventArgs e)
        {
            DevMess msg = _dr["mess"] as DevMess;
            InDelayControl idc = sender as InDelayControl;
            msg.DelayList[idc.Name].Delay.Bypass = Convert.ToByte(idc.IsByPass);
            FrameBuild.BuildFrame(_dr, msg.DelayList[idc.Name], 5, false);
        }

        /// <summary>
        /// Writes the control's new time into its DelayList entry and sends it. Only inputs with an
        /// entry are wired to this handler.
        /// </summary>
        private void im_ValueChanged(object sender, EventArgs e)
        {
            DevMess msg = _dr["mess"] as DevMess;

            InDelayControl idc = sender as InDelayControl;
            msg.DelayList[idc.Name].Delay.Time = idc.Value;
            FrameBuild.BuildFrame(_dr, msg.DelayList[idc.Name], 5, false);
        }

        /// <summary>
        /// Same as the input bypass path, but keyed by the output control's Name.
        /// </summary>
        private void om_ByPassButtonClick(object sender, EventArgs e)
        {
            DevMess msg = _dr["mess"] as DevMess;
            OutDelayControl odc = sender as OutDelayControl;
            msg.DelayList[odc.Name].Delay.Bypass = Convert.ToByte(odc.IsByPass);
            FrameBuild.BuildFrame(_dr, msg.DelayList[odc.Name], 5, false);
        }

        /// <summary>
        /// Same as the input value path, but for outputs.
        /// </summary>
        private void om_ValueChanged(object sender, EventArgs e)
        {
            DevMess msg = _dr["mess"] as DevMess;

            OutDelayControl odc = sender as OutDelayControl;
            msg.DelayList[odc.Name].Delay.Time = odc.Value;
            FrameBuild.BuildFrame(_dr, msg.DelayList[odc.Name], 5, false);
        }


        /// <summary>
        /// 增加按钮的按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Up_Click(object sender, EventArgs e)
        {
            //如果没有选择一个delay，就跳出程序
            if (curr==null)
            {
              return;
            }
            //消息实体
            DevMess msg = _dr["mess"] as DevMess;

            //调节的步子值来源于radiobutton实体的tag值
            MyRadioButton rb = null;
            // The step comes from the Tag of the checked radio: "0.01", "0.1" or "1", with rb_01
            // checked at start. If none is checked, rb is left at the last radio visited, and its
            // step is used.
            foreach (Control ctr in pnl.Controls)
            {
                if (ctr is MyRadioButton)
                {
                    rb = ctr as MyRadioButton;
                    if (rb.Checked)
                    {
                        break;
                    }
                }
            }

            //输入控件延时的控制
            if (curr is InDelayControl)
            {                
                InDelayControl idc = curr as InDelayControl;

                //先判断是增加的值是否已经大于了最大值，如果大于按照最大值，否则设置成增加后的值。
                float stepped = idc.Value + float.Parse(rb.Tag.ToString(), CultureInfo.InvariantCulture);

                // The result is clamped to MaxValue. For example, 9.995 + 0.01 against a maximum
                // of 10 gives 10.005, so 10 is stored. Up never checks MinValue.
                if (stepped > idc.MaxValue)
                    idc.Value = idc.MaxValue;
                else 
                    idc.Value = stepped;

                //命令构建和帧发送
                msg.DelayList[idc.Name].Delay.Time = idc.Value;
                FrameBuild.BuildFrame(_dr, msg.DelayList[idc.Name], 5, false);
            }
            else  //输出控件延时的控制
            {
                // Any target that is not an InDelayControl is handled as an output.
                OutDelayControl odc = curr as OutDelayControl;
                float stepped = odc.Value + float.Parse(rb.Tag.ToString(), CultureInfo.InvariantCulture);
         
                if (stepped > odc.MaxValue)
                    odc.Value = odc.MaxValue;
                else
                    odc.Value = stepped;

                msg.DelayList[odc.Name].Delay.Time = odc.Value;
                FrameBuild.BuildFrame(_dr, msg.DelayList[odc.Name], 5, false);
            }
        }

        /// <summary>
        /// 增加y的偏移值，处理不同的情况
        /// </summary>
        int offset_y = 0;
        /// <summary>
        /// 增加y的偏移量，设置线的长度
        /// </summary>
        int lineheight = 0;


        /// <summary>
        /// 减小按钮的按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Down_Click(object sender, EventArgs e)
        {
            //如果没有选择一个delay，就跳出程序
            if (curr == null)
            {
                return;
            }
            //消息实体
            DevMess msg = _dr["mess"] as DevMess;

            //调节的步子值来源于radiobutton实体的tag值
            MyRadioButton rb = null;
            foreach (Control ctr in pnl.Controls)
            {
                if (ctr is MyRadioButton)
                {
                    rb = ctr as MyRadioButton;
                    if (rb.Checked)
                    {
                        break;
                    }
                }
            }

            //输入控件延时的控制
            if (curr is InDelayControl)
            {
                InDelayControl idc = curr as InDelayControl;

                float stepped = idc.Value - float.Parse(rb.Tag.ToString(), CultureInfo.InvariantCulture);
                // Down clamps only at MinValue. For example, 0.05 - 0.1 against a minimum of 0
                // stores 0.
                if (stepped < idc.MinValue)
                    idc.Value = idc.MinValue;
                else
                    idc.Value = stepped;

                msg.DelayList[idc.Name].Delay.Time = idc.Value;
                FrameBuild.BuildFrame(_dr, msg.DelayList[idc.Name], 5, false);
            }
            else  //输出控件延时的控制
            {
                OutDelayControl odc = curr as OutDelayControl;

                float stepped = odc.Value - float.Parse(rb.Tag.ToString(), CultureInfo.InvariantCulture);
                if (stepped < odc.MinValue)
                    odc.Value = odc.MinValue;
                else
                    odc.Value = stepped;

                msg.DelayList[odc.Name].Delay.Time = odc.Value;
                FrameBuild.BuildFrame(_dr, msg.DelayList[odc.Name], 5, false);
            }
        }

        /// <summary>
        /// 延时控件的点击事件，为了区分增加减小的值来自于哪个控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c_Click(object sender, EventArgs e)
        {
            // Only controls subscribed in Initi reach this handler, so curr is always a wired
            // input or an output.
            curr = sender as Control;
        }

        /// <summary>
        /// Releases the designer container when the form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking is applied in reverse of the order controls are added. The label takes the top
        /// strip, pnl_In and pnl_Out take the sides, and pBox fills the space between them. The
        /// step column on the right holds the radios whose Tag values give the Up/Down step.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_Up = new MyBaseButton();
            this.btn_Down = new MyBaseButton();
            this.pnl = new MyPanel();
            this.rb_10 = new MyRadioButton();
            this.rb_01 = new MyRadioButton();
            this.rb_1 = new MyRadioButton();
            this.myPanel1 = new MyPanel();
            this.pBox = new PictureBox();
            this.pnl_Out = new Panel();
            this.pnl_In = new Panel();
            this.myLable1 = new MyLable();
            this.myPanel2 = new MyPanel();
            this.myLable2 = new MyLable();
            this.myLine1 = new MyLine();
            this.pnl.SuspendLayout();
            this.myPanel1.SuspendLayout();
            ((ISupportInitialize)(this.pBox)).BeginInit();
            this.myPanel2.SuspendLayout();
            ((ISupportInitialize)(this.myLine1)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Up
            // 
            this.btn_Up.Location = new Point(16, 317);
            this.btn_Up.Name = "btn_Up";
            this.btn_Up.RoundStyle = RoundStyle.None;
            this.btn_Up.ShowNice = true;
            this.btn_Up.Size = new Size(75, 23);
            this.btn_Up.TabIndex = 2;
            this.btn_Up.Text = "Up";
            this.btn_Up.UseVisualStyleBackColor = true;
            this.btn_Up.Click += new EventHandler(this.btn_Up_Click);
            // 
            // btn_Down
            // 
            this.btn_Down.Location = new Point(16, 346);
            this.btn_Down.Name = "btn_Down";
            this.btn_Down.RoundStyle = RoundStyle.None;
            this.btn_Down.ShowNice = true;
            this.btn_Down.Size = new Size(75, 23);
            this.btn_Down.TabIndex = 3;
            this.btn_Down.Text = "Down";
            this.btn_Down.UseVisualStyleBackColor = true;
            this.btn_Down.Click += new EventHandler(this.btn_Down_Click);
            // 
            // pnl
            // 
            this.pnl.Border3DStyle = MyPanel.BorderMode.All;
            this.pnl.BorderColor = Color.FromArgb(180, 180, 180);
            this.pnl.Controls.Add(this.rb_10);
            this.pnl.Controls.Add(this.rb_01);
            this.pnl.Controls.Add(this.rb_1);
            this.pnl.Location = new Point(23, 186);
            this.pnl.MouseWheelScroll = true;
            this.pnl.Name = "pnl";
            this.pnl.Padding = new Padding(0);
            this.pnl.Size = new Size(61, 125);
            this.pnl.TabIndex = 8;
            // 
            // rb_10
            // 
            this.rb_10.AutoSize = true;
            this.rb_10.BackColor = Color.Transparent;
            this.rb_10.Location = new Point(5, 89);
            this.rb_10.Name = "rb_10";
            this.rb_10.Size = new Size(53, 16);
            this.rb_10.TabIndex = 7;
            this.rb_10.Tag = "1";
            this.rb_10.Text = "X 1.0";
            this.rb_10.UseVisualStyleBackColor = false;
            // 
            // rb_01
            // 
            this.rb_01.AutoSize = true;
            this.rb_01.BackColor = Color.Transparent;
            this.rb_01.Checked = true;
            this.rb_01.Location = new Point(5, 23);
            this.rb_01.Name = "rb_01";
            this.rb_01.Size = new Size(59, 16);
            this.rb_01.TabIndex = 5;
            this.rb_01.TabStop = true;
            this.rb_01.Tag = "0.01";
            this.rb_01.Text = "X 0.01";
            this.rb_01.UseVisualStyleBackColor = false;
            // 
            // rb_1
            // 
            this.rb_1.AutoSize = true;
            this.rb_1.BackColor = Color.Transparent;
            this.rb_1.Location = new Point(5, 57);
            this.rb_1.Name = "rb_1";
            this.rb_1.Size = new Size(53, 16);
            this.rb_1.TabIndex = 6;
            this.rb_1.Tag = "0.1";
            this.rb_1.Text = "X 0.1";
            this.rb_1.UseVisualStyleBackColor = false;
            // 
            // myPanel1
            // 
            this.myPanel1.Border3DStyle = MyPanel.BorderMode.All;
            this.myPanel1.BorderColor = Color.FromArgb(180, 180, 180);
            this.myPanel1.Controls.Add(this.pBox);
            this.myPanel1.Controls.Add(this.pnl_Out);
            this.myPanel1.Controls.Add(this.pnl_In);
            this.myPanel1.Controls.Add(this.myLable1);
            this.myPanel1.Dock = DockStyle.Fill;
            this.myPanel1.Location = new Point(0, 0);
            this.myPanel1.MouseWheelScroll = true;
            this.myPanel1.Name = "myPanel1";
            this.myPanel1.Padding = new Padding(0);
            this.myPanel1.Size = new Size(899, 575);
            this.myPanel1.TabIndex = 5;
            // 
            // pBox
            // 
            this.pBox.Dock = DockStyle.Fill;
            this.pBox.Location = new Point(331, 13);
            this.pBox.Name = "pBox";
            this.pBox.Size = new Size(211, 560);
            this.pBox.TabIndex = 30;
            this.pBox.TabStop = false;
            this.pBox.Paint += new PaintEventHandler(this.pBox_Paint);
            // 
            // pnl_Out
            // 
            this.pnl_Out.Dock = DockStyle.Right;
            this.pnl_Out.Location = new Point(542, 13);
            this.pnl_Out.Name = "pnl_Out";
            this.pnl_Out.Size = new Size(355, 560);
            this.pnl_Out.TabIndex = 29;
            // 
            // pnl_In
            // 
            this.pnl_In.Dock = DockStyle.Left;
            this.pnl_In.Location = new Point(1, 13);
            this.pnl_In.Name = "pnl_In";
            this.pnl_In.Size = new Size(330, 560);
            this.pnl_In.TabIndex = 28;
            // 
            // myLable1
            // 
            this.myLable1.Dock = DockStyle.Top;
            this.myLable1.Location = new Point(1, 1);
            this.myLable1.Name = "myLable1";
            this.myLable1.Size = new Size(896, 12);
            this.myLable1.TabIndex = 0;
            this.myLable1.Text = "== Delay ==";
            this.myLable1.TextAlign = ContentAlignment.MiddleCenter;
            this.myLable1.TextStyle = TextStyle.Normal;
            this.myLable1.Visible = false;
            // 
            // myPanel2
            // 
            this.myPanel2.Border3DStyle = MyPanel.BorderMode.All;
            this.myPanel2.BorderColor = Color.FromArgb(180, 180, 180);
            this.myPanel2.Controls.Add(this.myLable2);
            this.myPanel2.Controls.Add(this.pnl);
            this.myPanel2.Controls.Add(this.myLine1);
            this.myPanel2.Controls.Add(this.btn_Down);
            this.myPanel2.Controls.Add(this.btn_Up);
            this.myPanel2.Dock = DockStyle.Right;
            this.myPanel2.Location = new Point(899, 0);
            this.myPanel2.MouseWheelScroll = true;
            this.myPanel2.Name = "myPanel2";
            this.myPanel2.Padding = new Padding(0);
            this.myPanel2.Size = new Size(105, 575);
            this.myPanel2.TabIndex = 6;
            // 
            // myLable2
            // 
            this.myLable2.Dock = DockStyle.Top;
            this.myLable2.Location = new Point(2, 1);
            this.myLable2.Name = "myLable2";
            this.myLable2.Size = new Size(101, 12);
            this.myLable2.TabIndex = 1;
            this.myLable2.Text = "== Step ==";
            this.myLable2.TextAlign = ContentAlignment.MiddleCenter;
            this.myLable2.TextStyle = TextStyle.Normal;
            // 
            // myLine1
            // 
            this.myLine1.BackColor = Color.Silver;
            this.myLine1.Dock = DockStyle.Left;
            this.myLine1.LineColor = Color.FromArgb(150, 150, 150);
            this.myLine1.Location = new Point(1, 1);
            this.myLine1.Name = "myLine1";
            this.myLine1.Orientation = Orientation.Vertical;
            this.myLine1.Size = new Size(1, 572);
            this.myLine1.TabIndex = 4;
            this.myLine1.TabStop = false;
            // 
            // FrmDelay
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 240, 240);
            this.ClientSize = new Size(1004, 575);
            this.Controls.Add(this.myPanel1);
            this.Controls.Add(this.myPanel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDelay";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Delay";
            this.Load += new EventHandler(this.FrmDelay_Load);
            this.pnl.ResumeLayout(false);
            this.pnl.PerformLayout();
            this.myPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.pBox)).EndInit();
            this.myPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.myLine1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

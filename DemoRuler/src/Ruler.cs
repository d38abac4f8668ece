using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

namespace DemoRuler
{
    public class Ruler : UserControl
    {
        private System.ComponentModel.IContainer components;
        private int interval = 12;
        /// <summary>
        /// 间隔数
        /// </summary>
        public int Interval
        {
            get { return interval; }
            set
            {
                interval = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 最小值
        /// </summary>
        private int minValue = 0;
        private int maxValue = 12;
        public int MinValue
        {
            get { return minValue; }
            set { minValue = value; Invalidate(); }
        }
        /// <summary>
        /// 最大值
        /// </summary>
        public int MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; Invalidate(); }
        }
        /// <summary>
        /// 当前值
        /// </summary>
        private float curValue;
        public float CurValue
        {
            get { return curValue; }
            set { curValue = value; Invalidate(); }
        }
        /// <summary>
        /// 温度条填充颜色
        /// </summary>
        private Color thermoColor = Color.Blue;
        public Color ThermoColor
        {
            get { return thermoColor; }
            set { thermoColor = value; Invalidate(); }
        }
        /// <summary>
        /// 温度条背景色
        /// </summary>
        private Color backGroundColor = Color.SkyBlue;
        public Color BackGroundColor
        {
            get { return backGroundColor; }
            set { backGroundColor = value; Invalidate(); }
        }
        /// <summary>
        /// 刻度线显示的字体
        /// </summary>
        private Font thermoFont = new Font("宋体", 10, FontStyle.Regular);
        public Font ThermoFont
        {
            get { return thermoFont; }
            set { thermoFont = value; Invalidate(); }
        }
        /// <summary>
        /// Tip提示的窗口标题
        /// </summary>
        private string thermoTitle = "Level";
        public string ThermoTitle
        {
            get { return thermoTitle; }
            set { thermoTitle = value; }
        }
        /// <summary>
        /// Tip中显示值的单位
        /// </summary>
        private string thermoUnit = "";
        public string ThermoUnit
        {
            get { return thermoUnit; }
            set { thermoUnit = value; }
        }
        /// <summary>
        /// 是否显示Tip提示
        /// </summary>
        private bool showTip = false;
        public bool ShowTip
        {
            get { return showTip; }
            set { showTip = value; }
        }
        ToolTip tip = new ToolTip();
        public Ruler()
        {
            InitializeComponent();
            // Double buffering stops the ruler flickering when it repaints.
            DoubleBuffered = true;
        }
        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Ticks and the bar are inset 10 px on each side. For the default 200x40 control,
            // width=180, h=30, so y=25, height=6 and ticks start at tickTop=20.
            int width = this.Width - 20;
            int h = this.Height - 10;
            base.OnPaint(e);
            Graphics g = e.Graphics;
            //绘制线性渐变条，最佳尺寸为200*40
            int x = 10;
            int y = h / 2 + 10;
            int height = h / 5;
            using (var brush = new SolidBrush(backGroundColor))
                g.FillRectangle(brush, new Rectangle(x, y, width, height));
            g.DrawRectangle(Pens.Black, new Rectangle(x, y, width, height));
            int tickLength = 5;
            int tickTop = y - tickLength;
            // Interval must be positive, since zero throws DivideByZeroException here. Integer
            // division can leave the last tick short of the right edge: width 185 with 12
            // intervals gives tickSpacing=15, so the ticks span only 180 px.
            int tickSpacing = width / interval;
            int valueRange = maxValue - minValue;
            //绘制刻度
            for (int i = 0; i <= interval; i++)
            {
                g.DrawLine(Pens.Black, new Point(i * tickSpacing + x, tickTop), new Point(i * tickSpacing + x, y));
                string str = (minValue + valueRange * i / interval).ToString();
                // Labels are shifted left by more px the more digits they have, so each one sits
                // roughly over its tick.
                if (str.Length >= 3)
                {
                    using (var brush = new SolidBrush(this.ForeColor))
                        g.DrawString(str, thermoFont, brush, new Point(i * tickSpacing + x - 13, tickTop - 15));
                }
                else if (str.Length == 2)
                {
                    using (var brush = new SolidBrush(this.ForeColor))
                        g.DrawString(str, thermoFont, brush, new Point(i * tickSpacing + x - 8, tickTop - 15));
                }
                else
                {
                    using (var brush = new SolidBrush(this.ForeColor))
                        g.DrawString(str, thermoFont, brush, new Point(i * tickSpacing + x - 5, tickTop - 15));
                }
            }
            //绘制当前值
            // curValue is a float, so this division keeps the fraction. A value of 6 on a 0–12
            // scale gives 0.5.
            float proportion = (curValue - minValue) / valueRange;
            // Scaling by tickSpacing * interval rather than width keeps the bar's end aligned with
            // the ticks. In the default case, 0.5 * 15 * 12 = 90 px.
            float barWidth = proportion * tickSpacing * interval;
            using (var brush = new SolidBrush(ThermoColor))
                g.FillRectangle(brush, new RectangleF(x, y, barWidth, height));
        }
        /// <summary>
        /// 鼠标悬停提示
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            if (showTip)
            {
                int xx = 10;//x轴提示显示向前向后偏移量
                int yy = 2;//y轴提示显示向上向下偏移量
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(String.Format("{0} {1}", curValue, thermoUnit));
                tip.ToolTipTitle = thermoTitle;//设置提示框的标题
                tip.IsBalloon = true;
                tip.UseFading = true;
                // The tip is placed 10 px right and 2 px down, relative to the control.
                tip.Show(sb.ToString(), this, xx, yy);
            }
        }
        /// <summary>
        /// 鼠标离开提示
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (showTip)
            {
                tip.Hide(this);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                tip.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Ruler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Ruler";
            this.Size = new System.Drawing.Size(200, 40);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

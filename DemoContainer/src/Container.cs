/*
 * A WinForms user control that draws a vertical gauge: a bordered box with labelled tick marks
 * running from maxValue at the top down to minValue at the bottom, and a filled column whose top
 * tracks curValue within that range. Seven of the property setters store the new value and call
 * Invalidate, so OnPaint redraws with it. The title, unit and ShowTip setters do not repaint;
 * their values are read only when the mouse hovers. OnMouseHover shows a balloon tooltip with the
 * current value and unit when ShowTip is set, and OnMouseLeave hides it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DemoContainer
{
    public partial class Container : UserControl
    {
        //使用的属性
        private int minValue;     //最小值
        /// <summary>
        /// Kept as float while the bounds are ints, so the column top can fall between ticks.
        /// </summary>
        private float curValue;   //当前值
        /// <summary>
        /// Number of equal divisions, which gives interval + 1 tick marks. It must be nonzero
        /// because OnPaint divides h by it.
        /// </summary>
        private int interval = 2;  //刻度间隔数
        private int maxValue = 100; //最大值
        private Color thermoColor = Color.Blue;   //温度柱的颜色
        /// <summary>
        /// Used only to paint over the top edge of the box outline, not as the control's BackColor.
        /// </summary>
        private Color backGroundColor = SystemColors.Control; //背景颜色
        private Font thermoFont = new System.Drawing.Font("宋体", 10, FontStyle.Regular);   //字体
        private string thermoTitle = "Container";  //标题
        private string thermoUnit = "mm"; //温度单位
        private bool showTip;
        /// <summary>
        /// Created with the control and disposed in Dispose when disposing is true.
        /// </summary>
        ToolTip tip = new ToolTip();

        #region 公有属性

        /// <summary>
        /// 获取或设置温度计的刻度间隔
        /// </summary>
        public int Interval
        {
            get
            {
                return interval;
            }
            set
            {
                interval = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 获取或设置温度计的最小值
        /// </summary>
        public int MinValue
        {
            get
            {
                return minValue;
            }
            set
            {
                minValue = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置温度计的最大值
        /// </summary>
        public int MaxValue
        {
            get { return this.maxValue; }
            set { this.maxValue = value; this.Invalidate(); }
        }

        /// <summary>
        /// 获取或设置当前温度
        /// </summary>
        public float CurValue
        {
            get
            {
                return curValue;
            }
            set
            {
                this.curValue = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置温度柱的颜色
        /// </summary>
        public Color ThermoColor
        {
            get { return this.thermoColor; }
            set { this.thermoColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// 获取或设置温度计背景色
        /// </summary>
        public Color BackGroundColor
        {
            set { this.backGroundColor = value; this.Invalidate(); }
            get { return this.backGroundColor; }
        }

        /// <summary>
        /// 获取或设置温度计显示文字的字体
        /// </summary>
        public Font ThermoFont
        {
            get { return this.thermoFont; }
            set { this.thermoFont = value; this.Invalidate(); }
        }

        /// <summary>
        /// 获取或设置温度计的标题
        /// </summary>
        public string ThermoTitle
        {
            get { return this.thermoTitle; }
            set { this.thermoTitle = value; }
        }

        /// <summary>
        /// 获取或设置温度计的单位
        /// </summary>
        public string ThermoUnit
        {
            get { return this.thermoUnit; }
            set { this.thermoUnit = value; }
        }
        /// <summary>
        /// 获取或设置是否显示提示
        /// </summary>
        public bool ShowTip
        {
            get { return showTip; }
            set { showTip = value; }
        }
        #endregion

        public Container()
        {
            InitializeComponent();
            // 控件样式：双缓冲
            this.DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The box is inset 35 px on the left for the labels and 10 px on the right, with a 10
            // px margin above and below.
            int w = this.Width - 45;
            int h = this.Height - 2 * 10;
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int xPoint = 35;  //温度计的左坐标
            int yPoint = 10;  //温度计的上坐标

            g.DrawRectangle(Pens.Black, new Rectangle(xPoint, yPoint - 1, w, h + 1));//绘制温度计
            // Paints a 3 px band from y = 8 to y = 10 over the box's top border line.
            using (var brush = new SolidBrush(backGroundColor))
                g.FillRectangle(brush, new Rectangle(xPoint - 1, yPoint - 2, w + 2, 3));//遮盖外轮廓线上边与外边的间隙

            int lineLength = 5;
            int linePointX = xPoint - lineLength;//刻度线的起始x坐标
            // Uses integer division, so the ticks can end short of the box bottom. With h = 80 and
            // interval = 3, each step is 26 and the ticks sit at y = 10, 36, 62 and 88, while the
            // box bottom is at y = 90.
            int interHeight = h / interval;//将温度柱分为等分,即每一等分的高度
            int valueRange = maxValue - minValue;//温度计最大值与最小值之间的差值

            for (int i = 0; i <= interval; i++)//画刻度线
            {
                g.DrawLine(Pens.Black, new Point(linePointX, i * interHeight + yPoint), new Point(linePointX + lineLength, i * interHeight + yPoint));
                using (var brush = new SolidBrush(this.ForeColor))
                    g.DrawString((maxValue - valueRange * i / interval).ToString(), thermoFont, brush, new Point(linePointX - 25, i * interHeight + yPoint - 10));//刻度线上的值
            }

            // per is the fraction of the range above the reading: 0 at maxValue and 1 at minValue.
            // Readings outside the range are not clamped, so the column extends past the box.
            float per = (maxValue - curValue) / valueRange;
            float columnTop = per * interHeight * interval + yPoint;  //温度柱的上坐标
            // Scaled by interHeight * interval, not h, so the column top lines up with the ticks.
            // For range 0–100, reading 50, h = 80, interval 3: top = 0.5*78+10 = 49, height =
            // 80-39 = 41.
            float columnHeight = h - per * interHeight * interval; //温度柱的高度

            // The column's bottom edge is always at yPoint + h, whatever the value of per.
            using (var brush = new SolidBrush(thermoColor))
                g.FillRectangle(brush, new RectangleF(xPoint, columnTop, w, columnHeight));  //绘制温度柱
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            if (ShowTip)
            {
                // The offset is relative to this control's client area.
                int x = 45, y = 10;  //Top坐标
                StringBuilder showBuilder = new StringBuilder();
                // The value is formatted with the default float formatting, and AppendLine adds a
                // trailing newline.
                showBuilder.AppendLine(string.Format("{0} {1}", curValue, thermoUnit));
                tip.ToolTipTitle = thermoTitle;
                tip.IsBalloon = true;
                tip.UseFading = true;
                tip.Show(showBuilder.ToString(), this, x, y);
            }

        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Only hides the tooltip while ShowTip is still set.
            if (ShowTip)
            {
                tip.Hide(this);
            }

        }
    }
}

/*
 * A Windows Forms control that paints a vertical thermometer: a tube background, a round bulb,
 * labelled ticks and a filled column for the current reading. The property setters in the designer
 * part call Invalidate, which leads to OnPaint redrawing everything from the fields. When ShowTip
 * is set, hovering shows a balloon tooltip with the reading and unit, and leaving the control
 * hides it.
 */
using System.Windows.Forms;
using System.Text;
using System.Drawing;

namespace DemoThermometer
{
    public partial class Thermometer : UserControl
    {

        public Thermometer()
        {
            InitializeComponent();
            // Repaints are requested on every property change, so buffering keeps redraws from
            // flickering.
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // With the default 35x150 size this gives 25 by 130, so cWidth is 2, cHeight is 126
            // and the tube is centred at x 32.
            var clientWidth = Width - 10;
            var clientHeight = Height - 20;

            base.OnPaint(e);
            Graphics g = e.Graphics;

            //水银柱位置及大小
            int tubeCenterX = clientWidth / 2 + 20;

            int top = 10;
            int cWidth = clientWidth / 10;
            int cHeight = clientHeight - cWidth * 2;

            //绘制水银柱背景
            using (var brush = new SolidBrush(backGroundColor))
                g.FillRectangle(brush, new Rectangle(tubeCenterX - cWidth / 2, top, cWidth, cHeight));  //绘制水银柱背景

            // The bulb is a circle twice the tube width across, starting 2 pixels above the tube
            // bottom so the two shapes overlap.
            using (var brush = new SolidBrush(thermoColor))
                g.FillPie(brush, new Rectangle(tubeCenterX - cWidth, top + cHeight - 2, cWidth * 2, cWidth * 2), 0, 360);

            int lineLength = 5;
            int x = tubeCenterX - cWidth / 2 - lineLength;

            //绘制刻度
            int tickSpacing = cHeight / interval;      //刻度间隔
            // Labels use integer division: with the defaults, tick 3 reads 60 - 100 * 3 / 10 = 30.
            int valueRange = maxValue - minValue;      //温度数目

            // Draws interval + 1 ticks, labelled from maxValue down to minValue. Interval must be
            // nonzero.
            for (int i = 0; i <= interval; i++)
            {
                //绘制刻度
                g.DrawLine(Pens.Black, new Point(x, i * tickSpacing + top), new Point(x + lineLength, i * tickSpacing + top));
                //绘制温度
                using (var brush = new SolidBrush(ForeColor))
                    g.DrawString((maxValue - valueRange * i / interval).ToString(), thermoFont, brush, new Point(x - 25, i * tickSpacing + top - 10));
            }

            //绘制当前温度
            float proportion = (maxValue - curValue) / valueRange;              //算出比率，(maxValue-curValue)/valueRange
            // The column is scaled by tickSpacing * interval rather than cHeight, so it matches the
            // truncated tick spacing. With the defaults (35x150, -40..60, 10 ticks), cHeight is
            // 126 and tickSpacing is 12. A reading of 20 gives proportion 0.4, y 58 and height 78,
            // ending at 136 = top + cHeight.
            float columnTop = (proportion * tickSpacing * interval) + top;          //当前温度的纵坐标y
            float columnHeight = cHeight - proportion * tickSpacing * interval;             //绘制的高度（从底部开始）        

            using (var brush = new SolidBrush(thermoColor))
                g.FillRectangle(brush, new RectangleF(tubeCenterX - cWidth / 2, columnTop, cWidth, columnHeight));
        }

        protected override void OnMouseHover(System.EventArgs e)
        {
            base.OnMouseHover(e);
             if (showTip)
            {
                var x = Width / 2;
                // The tooltip is anchored at the horizontal centre, 25 pixels above the vertical
                // middle.
                var y = (Height - 50) / 2;
                StringBuilder str = new StringBuilder();
                str.AppendLine(string.Format("{0} {1}", curValue, thermoUnit));
                tip.ToolTipTitle = thermoTitle;
                tip.IsBalloon = true;
                tip.UseFading = true;
                tip.Show(str.ToString(), this, x, y);
            }
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            if (showTip)
            {
                // The tooltip is hidden only when ShowTip is set.
                tip.Hide(this);
            }
        }

    }
}

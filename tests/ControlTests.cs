/*
 * Tests the three controls in three ways: painting each into a bitmap and comparing pixels and
 * rendered labels, driving hover through small subclasses while reading the private ToolTip by
 * reflection, and checking that each drawing property's setter invalidates. Paint checks run on a
 * control not yet on any form. AssertSettersInvalidate and AssertTip then host the control on a
 * form whose disposal also disposes the control, so they come last in each test.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DemoContainer;
using DemoRuler;
using DemoThermometer;
using Xunit;

namespace Tests
{
    // The controls' own OnMouseHover and OnMouseLeave, called as the mouse calls them.
    class HoverContainer : Container
    {
        public void HoverIn() { OnMouseHover(EventArgs.Empty); }
        public void HoverOut() { OnMouseLeave(EventArgs.Empty); }
    }

    /// <summary>
    /// AssertTip reads the tip field from the control's BaseType, so it must be given one of these
    /// subclasses rather than the plain control.
    /// </summary>
    class HoverRuler : Ruler
    {
        public void HoverIn() { OnMouseHover(EventArgs.Empty); }
        public void HoverOut() { OnMouseLeave(EventArgs.Empty); }
    }

    class HoverThermometer : Thermometer
    {
        public void HoverIn() { OnMouseHover(EventArgs.Empty); }
        public void HoverOut() { OnMouseLeave(EventArgs.Empty); }
    }

    public class ControlTests
    {
        [Fact]
        public void ContainerPaintsValue()
        {
            var c = new Container { MinValue = 0, MaxValue = 100, Interval = 3, CurValue = 50, BackGroundColor = Color.Red };
            using (var shot = Paint(c, 100, 100))
            {
                AssertColor(Color.Red, shot, 60, 9);
                AssertColor(Color.Black, shot, 35, 30);
                AssertColor(Color.Black, shot, 60, 90);
                // Rows 48 and 49 pin the top edge of the fill for CurValue 50: the row above it
                // still shows BackColor.
                AssertColor(c.BackColor, shot, 60, 48);
                AssertColor(Color.Blue, shot, 60, 49);
                AssertColor(Color.Blue, shot, 60, 89);
                // The test expects four labels from MaxValue down to MinValue; tick i is checked
                // at y = i*26+10 (10, 36, 62, 88), with its label at (5, i*26).
                string[] labels = { "100", "67", "34", "0" };
                for (int i = 0; i <= 3; i++)
                {
                    AssertColor(Color.Black, shot, 32, i * 26 + 10);
                    AssertLabel(shot, c.ThermoFont, labels[i], 5, i * 26);
                }
            }
            AssertSettersInvalidate(c);
        }

        [Fact]
        public void ContainerShowsTipWhileHovered()
        {
            var c = new HoverContainer { CurValue = 50, ThermoTitle = "Tank" };
            // The Container test sets the title itself; the other two tests set none and expect
            // "Level" and "Temperature".
            AssertTip(c, c.HoverIn, c.HoverOut, on => c.ShowTip = on, "Tank", "50 mm");
        }

        [Fact]
        public void RulerPaintsValue()
        {
            var r = new Ruler { CurValue = 6 };
            using (var shot = Paint(r, 200, 40))
            {
                AssertColor(Color.Blue, shot, 10, 28);
                // Columns 99 and 100 pin the right edge of the fill for CurValue 6.
                AssertColor(Color.Blue, shot, 99, 28);
                AssertColor(Color.SkyBlue, shot, 100, 28);
                AssertColor(Color.Black, shot, 150, 31);
                // Thirteen ticks for the values 0 to 12, at x = i*15+10: 10, 25, …, 190.
                for (int i = 0; i <= 12; i++)
                {
                    AssertColor(Color.Black, shot, i * 15 + 10, 22);
                }
                AssertLabel(shot, r.ThermoFont, "0", 5, 5);
                AssertLabel(shot, r.ThermoFont, "12", 182, 5);
            }
            AssertSettersInvalidate(r);
        }

        [Fact]
        public void RulerShiftsLabelsLeftByTheirDigits()
        {
            var r = new Ruler { MinValue = -5, MaxValue = 115 };
            using (var shot = Paint(r, 200, 40))
            {
                AssertLabel(shot, r.ThermoFont, "-5", 2, 5);
                AssertLabel(shot, r.ThermoFont, "5", 20, 5);
                AssertLabel(shot, r.ThermoFont, "105", 162, 5);
            }
        }

        [Fact]
        public void RulerShowsTipWhileHovered()
        {
            var r = new HoverRuler { CurValue = 6, ThermoUnit = "m" };
            AssertTip(r, r.HoverIn, r.HoverOut, on => r.ShowTip = on, "Level", "6 m");
        }

        [Fact]
        public void ThermometerPaintsValue()
        {
            var t = new Thermometer { CurValue = 20 };
            using (var shot = Paint(t, 35, 150))
            {
                // Rows 57 and 58 pin the top edge of the fill for CurValue 20.
                AssertColor(Color.SkyBlue, shot, 31, 57);
                AssertColor(Color.Blue, shot, 31, 58);
                AssertColor(Color.Blue, shot, 32, 135);
                AssertColor(Color.Blue, shot, 32, 137);
                AssertColor(Color.Black, shot, 28, 10);
                AssertColor(Color.Black, shot, 28, 130);
                // With no range set, the test expects 60 at the top and -40 at the bottom.
                AssertLabel(shot, t.ThermoFont, "60", 1, 0);
                AssertLabel(shot, t.ThermoFont, "-40", 1, 120);
            }
            AssertSettersInvalidate(t);
        }

        [Fact]
        public void ThermometerShowsTipWhileHovered()
        {
            var t = new HoverThermometer { CurValue = 20 };
            AssertTip(t, t.HoverIn, t.HoverOut, on => t.ShowTip = on, "Temperature", "20 ℃");
        }

        // Set Size after construction: under Mono, AutoScaleMode.Font rescales the designer's size.
        static Bitmap Paint(Control c, int width, int height)
        {
            c.Size = new Size(width, height);
            var shot = new Bitmap(width, height);
            c.DrawToBitmap(shot, new Rectangle(0, 0, width, height));
            return shot;
        }

        static void AssertColor(Color expected, Bitmap shot, int x, int y)
        {
            // Comparing ARGB values rather than Color objects, because Color equality also
            // compares names, and a pixel read back never equals the named Color.Red.
            Assert.Equal(expected.ToArgb(), shot.GetPixel(x, y).ToArgb());
        }

        // Every fully inked pixel of the text, drawn alone at (x, y) in the font, is inked in the shot too.
        static void AssertLabel(Bitmap shot, Font font, string text, int x, int y)
        {
            // The reference is drawn on white in a blank bitmap of the shot's size, with the same
            // font and point, so its pixels line up with the shot.
            using (var expected = new Bitmap(shot.Width, shot.Height))
            using (var g = Graphics.FromImage(expected))
            {
                g.Clear(Color.White);
                g.DrawString(text, font, Brushes.Black, new Point(x, y));
                int inked = 0;
                // Only pixels that are exactly black in the reference are checked, so grey
                // anti-aliased edges, which vary with what lies beneath them, cannot fail the
                // test.
                for (int i = 0; i < shot.Width; i++)
                    for (int j = 0; j < shot.Height; j++)
                        if (expected.GetPixel(i, j).ToArgb() == Color.Black.ToArgb())
                        {
                            AssertColor(Color.Black, shot, i, j);
                            inked++;
                        }
                // Without this, a label that draws no fully black pixel would pass with nothing
                // checked.
                Assert.True(inked > 0, "no pixel of " + text + " was drawn");
            }
        }

        // Without ShowTip, hovering shows nothing; with it, a balloon with the title and the value
        // shows while the mouse hovers and hides when it leaves.
        static void AssertTip(Control c, Action hover, Action leave, Action<bool> showTip, string title, string text)
        {
            using (ShowOnForm(c))
            {
                // Reflection on a derived type does not see a base class's private fields, hence
                // BaseType, which is the control class holding "tip".
                var tip = (ToolTip)c.GetType().BaseType.GetField("tip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c);
                // Mono's ToolTip shows its text in this window.
                var window = (Control)typeof(ToolTip).GetField("tooltip_window", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tip);
                // This first hover happens before ShowTip is turned on, so the assertion checks
                // the off state.
                hover();
                Assert.False(window.Visible);
                showTip(true);
                hover();
                Assert.True(window.Visible);
                // The tip text is expected to end with a line break after the value and unit.
                Assert.Equal(text + Environment.NewLine, window.Text);
                Assert.Equal(title, tip.ToolTipTitle);
                Assert.True(tip.IsBalloon);
                // Leaving must hide the window again while ShowTip stays on.
                leave();
                Assert.False(window.Visible);
            }
        }

        // Each setter of what OnPaint draws invalidates the shown control, so that the change shows.
        static void AssertSettersInvalidate(Control c)
        {
            using (ShowOnForm(c))
            {
                int invalidated = 0;
                c.Invalidated += (sender, e) => invalidated++;
                foreach (var name in new[] { "Interval", "MinValue", "MaxValue", "CurValue", "ThermoColor", "BackGroundColor", "ThermoFont" })
                {
                    // Each name must be a public property of the runtime type, or GetProperty
                    // returns null.
                    var property = c.GetType().GetProperty(name);
                    int before = invalidated;
                    // Setting each property to its current value means the setter must invalidate
                    // even when nothing changes.
                    property.SetValue(c, property.GetValue(c));
                    Assert.True(invalidated > before, name + " did not invalidate the control");
                }
            }
        }

        static Form ShowOnForm(Control c)
        {
            // The caller disposes the returned form in a using block, which also disposes the
            // control added here.
            var form = new Form();
            form.Controls.Add(c);
            form.Show();
            return form;
        }
    }
}

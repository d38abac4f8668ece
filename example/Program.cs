/*
 * Builds a window with one Container, Thermometer and Ruler beside a PropertyGrid, makes a click
 * on any of them select it in the grid, and then runs the message loop until the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DemoContainer;
using DemoRuler;
using DemoThermometer;

namespace Example
{
    // One of each control, with a PropertyGrid that shows the properties of the control last clicked.
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // The 300-px grid is docked right, leaving 240 px on the left, which fits the widest
            // control (the Ruler, from x 10 to 210).
            var form = new Form { Text = "Demo controls", ClientSize = new Size(540, 300) };
            var grid = new PropertyGrid { Dock = DockStyle.Right, Width = 300 };
            Control[] controls =
            {
                new Container { Location = new Point(10, 10), Size = new Size(100, 150), CurValue = 40, ShowTip = true },
                new Thermometer { Location = new Point(130, 10), Size = new Size(35, 150), CurValue = 20, ShowTip = true },
                new Ruler { Location = new Point(10, 190), Size = new Size(200, 40), CurValue = 6, ShowTip = true },
            };
            foreach (var control in controls)
            {
                // sender is the clicked control itself, so one lambda serves all three, and the
                // grid then edits that live instance.
                control.Click += (sender, e) => grid.SelectedObject = sender;
                form.Controls.Add(control);
            }
            // Until the first click the grid shows the Container, so it never starts empty.
            grid.SelectedObject = controls[0];
            form.Controls.Add(grid);
            Application.Run(form);
        }
    }
}

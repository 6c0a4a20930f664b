using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;
using Reason.rsUICtls.HtmlRenderer;
using Xunit;
using Panel = Reason.rsUICtls.BaseControls.Panel;

namespace Reason.Tests
{
    public class UICtlsTests
    {
        class ClickableHtmlLabel : HtmlLabel
        {
            public void ClickAt(int x, int y) => OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        static Bitmap Draw(Control c)
        {
            var bmp = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bmp, new Rectangle(Point.Empty, c.Size));
            return bmp;
        }

        static bool Near(Color a, Color b) => Math.Abs(a.R - b.R) + Math.Abs(a.G - b.G) + Math.Abs(a.B - b.B) < 60;

        [Fact]
        public void HtmlLabel_RendersMarkupAndRaisesLinkClickedWithHref()
        {
            var label = new ClickableHtmlLabel { Width = 300, Height = 10, AutoSizeHeightOnly = true, BackColor = Color.White };
            label.Text = "<b>Threat</b> <font color='#ff0000'>removed</font><br><a href=\"https://example.test/details?id=7\">Details</a>";
            string clicked = null;
            label.LinkClicked += (s, e) => clicked = e.Link;

            int line = label.Font.Height;
            Assert.InRange(label.Height, 2 * line - 2, 2 * line + 4);            // <br> gives a second line
            using (var bmp = Draw(label))
                Assert.Contains(Enumerable.Range(0, bmp.Width).SelectMany(x => Enumerable.Range(0, line).Select(y => bmp.GetPixel(x, y))),
                    p => p.R > 200 && p.G < 80 && p.B < 80);                    // the red words

            label.ClickAt(5, line / 2);                                         // plain text: no event
            Assert.Null(clicked);
            label.ClickAt(5, line + line / 2);                                  // on the link
            Assert.Equal("https://example.test/details?id=7", clicked);
        }

        [Fact]
        public void PushGraph_PlotsPushedValuesScaledAndRaisesPeak()
        {
            var graph = new PushGraph { Width = 100, Height = 101, LineInterval = 10, MaxPeekMagnitude = 100, ShowGrid = false, BackColor = Color.White };
            graph.AddLine("CPU", Color.Blue).Thickness = 1;
            graph.Push(100, "CPU");
            for (int i = 0; i < 3; i++) graph.Push(50, "CPU");                 // the 100 moves left by 3 intervals

            using (var bmp = Draw(graph))
            {
                var blueRows = Enumerable.Range(0, 101).Where(y => Near(bmp.GetPixel(99, y), Color.Blue)).ToList();
                Assert.NotEmpty(blueRows);
                Assert.InRange(blueRows.Average(), 48, 52);                     // 50 of 0..100 is mid-height
                Assert.True(Near(bmp.GetPixel(69, 0), Color.Blue) || Near(bmp.GetPixel(69, 1), Color.Blue));  // 100 at the top, 30 px left
            }

            graph.AutoAdjustPeek = true;
            graph.AutoAdjustPeekScaler = 0.25;
            graph.UpdateGraph(200, "another caption");                          // an unknown name pushes onto the first line
            Assert.Equal(250, graph.MaxPeekMagnitude);
        }

        [Fact]
        public void AnimationSequence_MovesPropertiesOverTimeAndEnds()
        {
            var panel = new Panel { BackColor = Color.White, Left = 0 };
            var manager = new AnimationManager();
            manager.Add(new AnimationSequence(
                new DelayAnimation(TimeSpan.FromMilliseconds(50)),
                new PropertyAnimation("BackColor", panel, Color.FromArgb(255, 0, 0), TimeSpan.FromMilliseconds(150), new ColorAnimator()),
                new PropertyAnimation("Left", panel, 40, TimeSpan.FromMilliseconds(150), new IntegerAnimator()),
                new PropertyAnimation("Visible", panel, false)));

            bool sawBetween = false;
            var clock = Stopwatch.StartNew();
            while (manager.Animating && clock.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                sawBetween |= panel.Left > 0 && panel.Left < 40;
                System.Threading.Thread.Sleep(5);
            }

            Assert.False(manager.Animating);
            Assert.True(sawBetween);
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), panel.BackColor.ToArgb());
            Assert.Equal(40, panel.Left);
            Assert.False(panel.Visible);
            Assert.Throws<ArgumentException>(() => new PropertyAnimation("Color", new Label(), Color.Red));
        }
    }
}

// Stand-in for the Glass control library: a plain button that keeps the glow and inner border colours
// the designer sets; the inner border is drawn, the glow is kept for the caller only.
using System.Drawing;
using System.Windows.Forms;

namespace Glass
{
    public class GlassButton : Button
    {
        public Color GlowColor { get; set; } = Color.White;
        public Color InnerBorderColor { get; set; } = Color.Black;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(InnerBorderColor))
                e.Graphics.DrawRectangle(pen, 2, 2, Width - 5, Height - 5);
        }
    }
}

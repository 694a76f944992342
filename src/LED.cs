/*
 * Draws a round lamp whose colour CurrentValue picks from a five-entry palette. Changing the value
 * or any colour invalidates the control, and OnPaint then draws a translucent ring with the filled
 * lamp inside it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JS_Visual_Programmer
{
    /// <summary>
    /// Round status lamp. CurrentValue 0 to 4 picks Color1 to Color5 for the lamp; the ring is
    /// OutWidth wide at OutGap from the edge and the lamp sits InGap inside the edge.
    /// </summary>
    public class LED : Control
    {
        private Color[] colors = { Color.Gray, Color.LimeGreen, Color.Red, Color.DarkGoldenrod, Color.Blue };
        private int currentValue = 0;

        public float InGap = 4F;
        public float OutGap = 3F;
        public float OutWidth = 4F;

        public LED()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Color Color1 { get { return colors[0]; } set { SetColor(0, value); } }
        public Color Color2 { get { return colors[1]; } set { SetColor(1, value); } }
        public Color Color3 { get { return colors[2]; } set { SetColor(2, value); } }
        public Color Color4 { get { return colors[3]; } set { SetColor(3, value); } }
        public Color Color5 { get { return colors[4]; } set { SetColor(4, value); } }

        public int CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value; Invalidate(); }
        }

        private void SetColor(int index, Color color)
        {
            colors[index] = color;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A value outside 0 to 4 shows Color1, so an unknown state looks the same as state 0.
            Color lamp = colors[(currentValue >= 0 && currentValue < colors.Length) ? currentValue : 0];
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The ring is the lamp colour at alpha 96 of 255, and because the pen is centred on
            // the ellipse, the ring spreads OutWidth/2 to each side of it.
            using (Pen ring = new Pen(Color.FromArgb(96, lamp), OutWidth))
            {
                // For a 30 by 30 control with OutGap 3, the ellipse sits at (3,3) and is 23 by 23;
                // the -1 keeps its right and bottom edges inside the client area.
                e.Graphics.DrawEllipse(ring, OutGap, OutGap, Width - 2 * OutGap - 1, Height - 2 * OutGap - 1);
            }
            using (SolidBrush brush = new SolidBrush(lamp))
            {
                e.Graphics.FillEllipse(brush, InGap, InGap, Width - 2 * InGap - 1, Height - 2 * InGap - 1);
            }
        }
    }
}

// Stand-in for the SharpMap map renderer, written from the program's calls, not SharpMap's code.
using System.Drawing;

namespace SharpMap.Styles
{
    /// <summary>How a VectorLayer draws. Only Line, Symbol and Fill (for dots) are used.</summary>
    public class VectorStyle
    {
        public VectorStyle()
        {
            // Own pens, not the shared system ones, so callers may change their colours.
            Line = new Pen(Color.Black, 1);
            Outline = new Pen(Color.Black, 1);
        }

        public Brush Fill { get; set; }

        public bool EnableOutline { get; set; }

        public Pen Outline { get; set; }

        public Pen Line { get; set; }

        public Bitmap Symbol { get; set; }
    }

    /// <summary>Label settings, kept but not drawn.</summary>
    public class LabelStyle
    {
        public LabelStyle()
        {
            ForeColor = Color.Black;
        }

        public bool CollisionDetection { get; set; }

        public SizeF CollisionBuffer { get; set; }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }
    }
}

// Stand-in for the SharpMap map renderer, written from the program's calls, not SharpMap's code.
using System;
using System.Drawing;
using SharpMap.Data.Providers;
using SharpMap.Geometries;
using SharpMap.Styles;
using Point = SharpMap.Geometries.Point;

namespace SharpMap.Layers
{
    /// <summary>A named layer, drawn only while MinVisible &lt;= Zoom &lt;= MaxVisible.</summary>
    public abstract class Layer
    {
        protected Layer(string layerName)
        {
            LayerName = layerName;
            MinVisible = 0;
            MaxVisible = double.MaxValue;
        }

        public string LayerName { get; set; }

        public double MinVisible { get; set; }

        public double MaxVisible { get; set; }

        // Null when the layer has no geometries to zoom to.
        internal virtual BoundingBox GetExtents()
        {
            return null;
        }

        internal virtual void Render(Graphics g, Map map)
        {
        }
    }

    /// <summary>
    /// Draws the points and lines of a GeometryProvider. A ShapeFile source draws nothing.
    /// </summary>
    public class VectorLayer : Layer
    {
        private VectorStyle _style = new VectorStyle();

        public VectorLayer(string layerName) : base(layerName)
        {
        }

        public IProvider DataSource { get; set; }

        public VectorStyle Style
        {
            get { return _style; }
            set { _style = value ?? new VectorStyle(); }
        }

        internal override BoundingBox GetExtents()
        {
            GeometryProvider provider = DataSource as GeometryProvider;
            if (provider == null)
            {
                return null;
            }
            BoundingBox box = null;
            foreach (Geometry geometry in provider.Geometries)
            {
                BoundingBox extents = geometry.GetBoundingBox();
                if (extents != null)
                {
                    box = box == null ? extents : box.Join(extents);
                }
            }
            return box;
        }

        internal override void Render(Graphics g, Map map)
        {
            // SharpMap's VectorLayer reads and draws features from a ShapeFile too, and draws
            // polygons; here only points and lines held in memory are drawn.
            GeometryProvider provider = DataSource as GeometryProvider;
            if (provider == null)
            {
                return;
            }
            BoundingBox view = map.Envelope;
            foreach (Geometry geometry in provider.Geometries)
            {
                Point point = geometry as Point;
                LineString line = geometry as LineString;
                if (point != null)
                {
                    DrawPoint(g, map, point);
                }
                else if (line != null && line.Vertices.Count > 1 && Style.Line != null && line.GetBoundingBox().Intersects(view))
                {
                    PointF[] pixels = new PointF[line.Vertices.Count];
                    for (int i = 0; i < pixels.Length; i++)
                    {
                        pixels[i] = map.WorldToImage(line.Vertices[i]);
                    }
                    g.DrawLines(Style.Line, pixels);
                }
            }
        }

        // Centres the symbol, or a 5-pixel dot when there is none, on the point.
        private void DrawPoint(Graphics g, Map map, Point point)
        {
            PointF centre = map.WorldToImage(point);
            if (centre.X < -50 || centre.Y < -50 || centre.X > map.Size.Width + 50 || centre.Y > map.Size.Height + 50)
            {
                return;
            }
            int x = (int)Math.Round(centre.X);
            int y = (int)Math.Round(centre.Y);
            Bitmap symbol = Style.Symbol;
            if (symbol != null)
            {
                g.DrawImage(symbol, new Rectangle(x - symbol.Width / 2, y - symbol.Height / 2, symbol.Width, symbol.Height));
            }
            else
            {
                g.FillEllipse(Style.Fill ?? Brushes.Black, x - 2, y - 2, 5, 5);
            }
        }
    }

    /// <summary>Holds label settings; draws nothing.</summary>
    public class LabelLayer : Layer
    {
        /// <summary>
        /// SharpMap's LabelLayer draws the LabelColumn text on the map; this one only keeps the
        /// settings.
        /// </summary>
        public enum MultipartGeometryBehaviourEnum
        {
            CommonCenter
        }

        private LabelStyle _style = new LabelStyle();

        public LabelLayer(string layerName) : base(layerName)
        {
        }

        public IProvider DataSource { get; set; }

        public string LabelColumn { get; set; }

        public LabelStyle Style
        {
            get { return _style; }
            set { _style = value ?? new LabelStyle(); }
        }

        public MultipartGeometryBehaviourEnum MultipartGeometryBehaviour { get; set; }
    }
}

// Stand-in for the SharpMap map renderer, written from the program's calls, not SharpMap's code.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using SharpMap.Geometries;
using SharpMap.Layers;
using Point = SharpMap.Geometries.Point;

namespace SharpMap
{
    /// <summary>
    /// A view of the world: a centre, a width in map units (Zoom) and an image size in pixels.
    /// </summary>
    public class Map
    {
        private Point _center;
        private List<Layer> _layers;
        private double _zoom = 360;

        public Map()
        {
            BackColor = Color.Transparent;
            Size = new Size(640, 480);
            MinimumZoom = 0;
            MaximumZoom = double.MaxValue;
            PixelAspectRatio = 1;
            MapTransform = new Matrix();
        }

        public Color BackColor { get; set; }

        public Size Size { get; set; }

        public double MinimumZoom { get; set; }

        public double MaximumZoom { get; set; }

        /// <summary>Height of a pixel in map units divided by its width.</summary>
        public double PixelAspectRatio { get; set; }

        /// <summary>Kept for the designer; not used when drawing.</summary>
        public Matrix MapTransform { get; set; }

        /// <summary>Centre of the view. A null centre (the designer sets one) reads as (0,0).</summary>
        public Point Center
        {
            get
            {
                // Stored, not just returned, so that setting Center.X and Center.Y sticks.
                if (_center == null)
                {
                    _center = new Point(0, 0);
                }
                return _center;
            }
            set { _center = value; }
        }

        /// <summary>Layers drawn in order, first at the bottom. Setting null gives an empty list.</summary>
        public List<Layer> Layers
        {
            get
            {
                if (_layers == null)
                {
                    _layers = new List<Layer>();
                }
                return _layers;
            }
            set { _layers = value; }
        }

        /// <summary>Width of the view in map units, clamped to MinimumZoom..MaximumZoom.</summary>
        public double Zoom
        {
            get { return _zoom; }
            set { _zoom = Math.Max(MinimumZoom, Math.Min(MaximumZoom, value)); }
        }

        /// <summary>The area the view shows, in map units.</summary>
        public BoundingBox Envelope
        {
            get
            {
                double halfWidth = Zoom / 2;
                double halfHeight = Zoom * ImageHeight / ImageWidth * PixelAspectRatio / 2;
                return new BoundingBox(Center.X - halfWidth, Center.Y - halfHeight, Center.X + halfWidth, Center.Y + halfHeight);
            }
        }

        // Pixel sizes of at least 1, so an empty Size gives no division by zero.
        private int ImageWidth
        {
            get { return Math.Max(1, Size.Width); }
        }

        private int ImageHeight
        {
            get { return Math.Max(1, Size.Height); }
        }

        public Point ImageToWorld(System.Drawing.Point p)
        {
            return ImageToWorld(new PointF(p.X, p.Y));
        }

        /// <summary>Pixel (0,0) is the envelope's top-left; pixel y grows down, map y grows up.</summary>
        public Point ImageToWorld(PointF p)
        {
            BoundingBox view = Envelope;
            double unitsPerPixel = Zoom / ImageWidth;
            return new Point(view.Min.X + p.X * unitsPerPixel, view.Max.Y - p.Y * unitsPerPixel * PixelAspectRatio);
        }

        internal PointF WorldToImage(Point p)
        {
            BoundingBox view = Envelope;
            double pixelsPerUnit = ImageWidth / Zoom;
            return new PointF((float)((p.X - view.Min.X) * pixelsPerUnit), (float)((view.Max.Y - p.Y) * pixelsPerUnit / PixelAspectRatio));
        }

        /// <summary>
        /// Centres on all layers' geometries and zooms so they fit, with a 5% margin on each
        /// side. With no geometries the whole world, -180..180 by -90..90, is shown.
        /// </summary>
        public void ZoomToExtents()
        {
            BoundingBox box = null;
            foreach (Layer layer in Layers)
            {
                BoundingBox extents = layer.GetExtents();
                if (extents != null)
                {
                    box = box == null ? extents : box.Join(extents);
                }
            }
            if (box == null)
            {
                box = new BoundingBox(-180, -90, 180, 90);
            }

            Center = new Point((box.Min.X + box.Max.X) / 2, (box.Min.Y + box.Max.Y) / 2);

            // Zoom is a width, so the box's height is turned into the width that shows it.
            double width = box.Max.X - box.Min.X;
            double heightAsWidth = (box.Max.Y - box.Min.Y) * ImageWidth / (ImageHeight * PixelAspectRatio);
            double zoom = Math.Max(width, heightAsWidth) * 1.1;
            Zoom = zoom > 0 ? zoom : 1;
        }

        /// <summary>Draws the visible layers, in order, on a new image of Size.</summary>
        public Image GetMap()
        {
            Bitmap image = new Bitmap(ImageWidth, ImageHeight);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(BackColor);
                foreach (Layer layer in Layers)
                {
                    if (layer.MinVisible <= Zoom && Zoom <= layer.MaxVisible)
                    {
                        layer.Render(g, this);
                    }
                }
            }
            return image;
        }
    }
}

// Stand-in for the SharpMap map renderer, written from the program's calls, not SharpMap's code.
using System;
using System.Collections.Generic;

namespace SharpMap.Geometries
{
    /// <summary>
    /// GetBoundingBox is internal in this stub, unlike SharpMap's Geometry, where it is public.
    /// </summary>
    public abstract class Geometry
    {
        // Null when the geometry has no coordinates.
        internal abstract BoundingBox GetBoundingBox();
    }

    public class Point : Geometry
    {
        public Point()
        {
        }

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        internal override BoundingBox GetBoundingBox()
        {
            return new BoundingBox(X, Y, X, Y);
        }
    }

    public class LineString : Geometry
    {
        public LineString(List<Point> vertices)
        {
            Vertices = vertices ?? new List<Point>();
        }

        public List<Point> Vertices { get; private set; }

        internal override BoundingBox GetBoundingBox()
        {
            BoundingBox box = null;
            foreach (Point vertex in Vertices)
            {
                box = box == null ? vertex.GetBoundingBox() : box.Join(vertex.GetBoundingBox());
            }
            return box;
        }
    }

    /// <summary>An axis-aligned box from Min (lower-left) to Max (upper-right).</summary>
    public class BoundingBox
    {
        public BoundingBox(double minX, double minY, double maxX, double maxY)
        {
            Min = new Point(Math.Min(minX, maxX), Math.Min(minY, maxY));
            Max = new Point(Math.Max(minX, maxX), Math.Max(minY, maxY));
        }

        public Point Min { get; set; }

        public Point Max { get; set; }

        internal BoundingBox Join(BoundingBox other)
        {
            return new BoundingBox(Math.Min(Min.X, other.Min.X), Math.Min(Min.Y, other.Min.Y), Math.Max(Max.X, other.Max.X), Math.Max(Max.Y, other.Max.Y));
        }

        internal bool Intersects(BoundingBox other)
        {
            return Min.X <= other.Max.X && other.Min.X <= Max.X && Min.Y <= other.Max.Y && other.Min.Y <= Max.Y;
        }
    }
}

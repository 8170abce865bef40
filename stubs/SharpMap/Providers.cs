// Stand-in for the SharpMap map renderer, written from the program's calls, not SharpMap's code.
using System.Collections.Generic;
using SharpMap.Geometries;

// Declaring SharpMap.Data.Providers also declares its parent namespace SharpMap.Data.
namespace SharpMap.Data.Providers
{
    /// <summary>Anything a layer's DataSource can be: a ShapeFile or a GeometryProvider.</summary>
    public interface IProvider
    {
    }

    /// <summary>Keeps a shapefile's path; opens no file and gives no geometries.</summary>
    public class ShapeFile : IProvider
    {
        public ShapeFile(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }

    /// <summary>Geometries held in memory.</summary>
    public class GeometryProvider : IProvider
    {
        public GeometryProvider(List<Geometry> geometries)
        {
            Geometries = geometries ?? new List<Geometry>();
        }

        public List<Geometry> Geometries { get; private set; }
    }
}

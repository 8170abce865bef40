// Stand-in for the SharpMap map renderer, written from the program's calls, not SharpMap's code.
using System.Windows.Forms;

namespace SharpMap.Forms
{
    /// <summary>
    /// A PictureBox that holds a Map and a tool choice. It handles no clicks and draws
    /// nothing itself; the form sets Image from Map.GetMap().
    /// </summary>
    public class MapImage : PictureBox
    {
        public enum Tools
        {
            None,
            Pan,
            ZoomIn,
            ZoomOut,
            Query
        }

        public Map Map { get; set; }

        public Tools ActiveTool { get; set; }

        public int QueryLayerIndex { get; set; }
    }
}

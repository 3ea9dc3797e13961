// Stand-in for Unity's uGUI VertexHelper: the vertex and index lists a graphic's mesh is built into.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unity's VertexHelper also keeps normals, tangents and more UV sets, and fills a Mesh; this
    /// one doesn't.
    /// </summary>
    public class VertexHelper
    {
        readonly List<Vector3> m_Positions = new List<Vector3>();
        readonly List<Color32> m_Colors = new List<Color32>();
        readonly List<Vector2> m_Uv0S = new List<Vector2>();
        readonly List<int> m_Indices = new List<int>();

        public int currentVertCount { get { return m_Positions.Count; } }

        public int currentIndexCount { get { return m_Indices.Count; } }

        public void Clear()
        {
            m_Positions.Clear();
            m_Colors.Clear();
            m_Uv0S.Clear();
            m_Indices.Clear();
        }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            m_Positions.Add(position);
            m_Colors.Add(color);
            m_Uv0S.Add(uv0);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            m_Indices.Add(idx0);
            m_Indices.Add(idx1);
            m_Indices.Add(idx2);
        }
    }
}

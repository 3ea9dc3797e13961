using UnityEngine.UI;

namespace Assets.Scripts.utils
{
    /// <summary>
    /// A raycast target that draws nothing: the mesh is emptied every rebuild, so it can block or
    /// receive UI clicks while staying invisible.
    /// </summary>
    public class NoDrawGraphic : Graphic
    {
        protected NoDrawGraphic()
        {
            useLegacyMeshGeneration = false;
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            // Do nothing to override the base behaviour.
            vh.Clear();
        }
    }
}

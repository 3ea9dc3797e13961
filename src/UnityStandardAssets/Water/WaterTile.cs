using UnityEngine;

namespace UnityStandardAssets.Water
{
    /// <summary>
    /// Start and the render callback also run in the editor, so tiles forward render events in the
    /// Scene view too.
    /// </summary>
    [ExecuteInEditMode]
    public class WaterTile : MonoBehaviour
    {
        public PlanarReflection reflection;
        public WaterBase waterBase;

        public void Start()
        {
            AcquireComponents();
        }

        /// <summary>
        /// Only fields left empty in the inspector are looked up; assigned references are kept.
        /// </summary>
        void AcquireComponents()
        {
            // For our water to work, we need to find the planar reflection script. It should be attached
            // to a parent object in the hierarchy.
            if(!reflection)
            {
                // When a parent exists, only the parent is searched; the tile's own components are
                // checked only for a root object.
                if(transform.parent)
                {
                    reflection = transform.parent.GetComponent<PlanarReflection>();
                }
                else
                {
                    reflection = transform.GetComponent<PlanarReflection>();
                }
            }
            if(!waterBase)
            {
                if(transform.parent)
                {
                    waterBase = transform.parent.GetComponent<WaterBase>();
                }
                else
                {
                    waterBase = transform.GetComponent<WaterBase>();
                }
            }
        }

        /// <summary>
        /// This event is automatically invoked when the object is rendered
        /// </summary>
        public void OnWillRenderObject()
        {
            // We just forward this event to the PlanarReflection and WaterBase scripts.
            if(reflection)
            {
                // Camera.current is the camera now drawing this tile, so both scripts get one call
                // per camera that renders it.
                reflection.WaterTileBeingRendered(transform, Camera.current);
            }
            if(waterBase)
            {
                waterBase.WaterTileBeingRendered(transform, Camera.current);
            }
        }
    }
}

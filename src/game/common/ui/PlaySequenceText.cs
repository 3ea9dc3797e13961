using UnityEngine;

namespace game.common.ui
{
    /// <summary>
    /// Plays a sprite-sheet animation of X by Y frames by moving the texture offset of the
    /// renderer's material, advancing one frame every speed seconds.
    /// </summary>
    public class PlaySequenceText : MonoBehaviour 
    {
        public int X = 4;

        public int Y = 4;

        public float speed = 0.3f;

        Material  meshMaterial;

        float xRatio;

        float yRatio;

        float time;

        int index;

        float xTiling;

        float yTiling;

        float defaultOffsetY = 0;

        float x;

        float y;

	    void Awake() 
        {
            // X and Y must be non-zero, because Update divides index by X. For 4 by 4, each frame
            // is 0.25 of the texture on each axis.
            xRatio = 1f / X;
            yRatio = 1f / Y;

            // Using .material rather than sharedMaterial gives this renderer its own material
            // instance, so the offset changes do not move other objects using the same material.
            meshMaterial = GetComponent<MeshRenderer>().material;

            if (meshMaterial == null)
            {
                SuperDebug.LogError("Can not find material for gameobject!!!");
                return;
            }

            // Texture offsets count upward from the bottom, so the first row sits at 1 - yRatio.
            // For 4 by 4 that is 0.75.
            defaultOffsetY = 1 - yRatio;

            meshMaterial.mainTextureScale = new Vector2(xRatio, yRatio);
            meshMaterial.mainTextureOffset = new Vector2(0f, defaultOffsetY);     

            x = 0;
            y = defaultOffsetY;
        }


	    /// <summary>
	    /// x and y always hold the offset for the next tick. Because of this, the offset is applied
	    /// before index advances.
	    /// </summary>
	    void Update()
        {
            time += Time.deltaTime;

            if (time >= speed)
            {
                meshMaterial.mainTextureOffset = new Vector2(x, y);
                time = 0;
                index += 1;
                x = (meshMaterial.mainTextureOffset.x + xRatio) % 1;
                // index / X is integer division, so it gives the current row. For X = 4, index 5
                // gives row 1, so y = 0.75 - 0.25 = 0.5.
                y = defaultOffsetY - index / X * yRatio;
                
                if (index >= X * Y)
                {
                    index = 0;
                }
            } 
        }
    }
}

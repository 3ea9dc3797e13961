/*
 * Grays UI Graphics by swapping their default material for one of two shared gray materials and
 * restores them by clearing the material. Only Graphics still on a default material are grayed, so
 * custom materials are left untouched, and restoring resets only Graphics that carry one of the
 * gray materials. Both materials are created on first access and shared by every Graphic.
 */
using UnityEngine;
using UnityEngine.UI;

namespace utils
{
    public static class UiUtils
    {
        private static Material sGrayMaterial;
        private static Material sGrayMaterialForETC1;

        public static Material GrayMaterial
        {
            get
            {
                if (sGrayMaterial == null)
                {
                    // Shader.Find only finds shaders included in the build; the alpha-clip keyword
                    // is enabled on the new material.
                    sGrayMaterial = new Material(Shader.Find("Custom/UI/GrayMask"));
                    sGrayMaterial.EnableKeyword("UNITY_UI_ALPHACLIP");
                }
                return sGrayMaterial;
            }
        }

        public static Material GrayMaterialForETC1
        {
            get
            {
                if (sGrayMaterialForETC1 == null)
                {
                    sGrayMaterialForETC1 = new Material(Shader.Find("Custom/UI/GrayMaskETC1"));
                    sGrayMaterialForETC1.EnableKeyword("UNITY_UI_ALPHACLIP");
                }
                return sGrayMaterialForETC1;
            }
        }

        public static void SetGrayMaskNew(this GameObject go, bool enable = true, bool recursively = true)
        {
            if (go == null) return;
            // The recursive path includes inactive children; the other path changes only the
            // Graphic on go itself.
            if (recursively)
            {
                foreach (Graphic graphic in go.GetComponentsInChildren<Graphic>(true))
                {
                    SetGrayMaskSingleNew(graphic, enable);
                }
            }
            else
            {
                SetGrayMaskSingleNew(go.GetComponent<Graphic>(), enable);
            }
        }

        private static void SetGrayMaskSingleNew(Graphic graphic, bool enable)
        {
            if (graphic == null) return;

            if (enable)
            {
                // Graphic.material returns the default material when none is assigned, so
                // comparing it against the two defaults picks the gray variant that matches.
                if (graphic.material == Image.defaultETC1GraphicMaterial)
                {
                    graphic.material = GrayMaterialForETC1;
                }
                else if (graphic.material == Graphic.defaultGraphicMaterial)
                {
                    graphic.material = GrayMaterial;
                }
            }
            else
            {
                // Reading the properties here creates the gray materials if they do not exist yet.
                if (graphic.material == GrayMaterial || graphic.material == GrayMaterialForETC1)
                {
                    // Null makes the Graphic fall back to its default material.
                    graphic.material = null;
                }
            }

        }

        /// <summary>
        /// Only gray == 1 grays the object; any other value restores it. Only active Images and
        /// Texts are visited, so inactive children and other Graphic types are skipped.
        /// </summary>
        public static void SetGaryMask(this GameObject go, int gray = 0)
        {
            Image[] images = go.GetComponentsInChildren<Image>();
            bool enable = gray == 1;
            for (int i = 0; i < images.Length; i++)
            {
                SetGrayMaskSingleNew(images[i], enable);
            }
            Text[] texts = go.GetComponentsInChildren<Text>();
            foreach(Text t in texts)
            {
                SetGrayMaskSingleNew(t, enable);
            }
        }

        public static void SetGaryMaskMaterial(this GameObject go, bool disableAlphaTex = false)
        {
        }

    }
}

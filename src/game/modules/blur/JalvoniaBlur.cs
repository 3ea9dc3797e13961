/*
 * Blurs one camera frame on request and shows the result on a RawImage. Capture, also called from
 * OnEnable, sets a flag. The next OnRenderImage then downsamples the frame, runs two blur passes,
 * keeps the result in RT and shows it, while the camera output itself stays unblurred. OnDisable
 * hides the image and releases RT, and OnDestroy frees the material.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;

namespace game.modules.blur
{
    [RequireComponent(typeof(Camera))]
    [ExecuteInEditMode]
    public class JalvoniaBlur : PostEffectsBase
    {
        public enum BlurType
        {
            StandardGauss = 0,
            SgxGauss = 1,
        }

        [Range(0.0f, 2.0f)]
        public int downsample = 1;

        [Range(0.0f, 10.0f)]
        public float blurSize = 3.0f;

        public RawImage BlurRawImage;
        public BlurType blurType=BlurType.StandardGauss;
        public Shader blurShader = null;
        private Material blurMaterial = null;
        public RenderTexture RT;
        private bool _capture;

        public override bool CheckResources()
        {
            // No depth texture is needed. ReportAutoDisable turns the effect off when the shader
            // or platform is unsupported.
            CheckSupport(false);

            blurMaterial = CheckShaderAndCreateMaterial(blurShader, blurMaterial);

            if (!isSupported)
                ReportAutoDisable();
            return isSupported;
        }

        public void OnEnable()
        {
            Capture();
        }

        public void Capture()
        {
            _capture = true;
        }

        public void OnDisable()
        {
            // The image is hidden before RT is released, so it never shows a released texture.
            SetImage(null);
            if (RT != null)
            {
                RenderTexture.ReleaseTemporary(RT);
                RT = null;
            }
        }

        void OnDestroy()
        {
            if (blurMaterial)
            {
                DestroyImmediate(blurMaterial);
            }
        }

        private void SetImage(Texture tex)
        {
            if (tex)
            {
                BlurRawImage.texture = tex;
                BlurRawImage.gameObject.SetActive(true);
            }
            else
            {
                BlurRawImage.gameObject.SetActive(false);
                BlurRawImage.texture = null;
            }
        }

        public void MoveRawImageTo(Transform parent)
        {
            if (!BlurRawImage)
                return;

            // Passing false keeps the local layout values under the new parent.
            BlurRawImage.transform.SetParent(parent, false);
        }

        // Called by camera to apply image effect
        public void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
            // With no capture pending, the frame passes through untouched and RT keeps the last
            // blurred image.
            if (!_capture)
            {
                _capture = false;
                SuperDebug.LogError("OnRenderImage");
                Graphics.Blit(source, destination);
                return;
            }

            if (CheckResources() == false)
            {
                _capture = false;
                Graphics.Blit(source, destination);
                return;
            }

            // Cleared so only this one frame is blurred until Capture is called again.
            _capture = false;

            // render
            float spreadR = (1.0f / (1.0f * (1 << downsample)));

            blurMaterial.SetVector("_Parameter", new Vector4(blurSize * spreadR, -blurSize * spreadR, 0.0f, 0.0f));
            source.filterMode = FilterMode.Bilinear;

            // Each shift step halves the size, so 1920x1080 at downsample 1 becomes 960x540.
            int rtW = source.width >> downsample;
            int rtH = source.height >> downsample;
            // The texture from a previous capture is released before a new one is taken.
            if (RT != null)
                RenderTexture.ReleaseTemporary(RT);
            RT = RenderTexture.GetTemporary(rtW, rtH, 0, source.format);


            // Pass 0 copies the frame into the smaller RT.
            Graphics.Blit(source, RT, blurMaterial, 0);

            // SgxGauss uses passes 3 and 4 in place of passes 1 and 2.
            int s = (blurType == BlurType.StandardGauss) ? 0 : 2;

            float spreadEXT = 1.0f;

            // The two blur passes widen the spread by 1, so (1.5, -1.5) becomes (2.5, -2.5).
            blurMaterial.SetVector("_Parameter", new Vector4(blurSize * spreadR + spreadEXT, -blurSize * spreadR - spreadEXT, 0.0f, 0.0f));
            var buffer2 = RenderTexture.GetTemporary(rtW, rtH, 0, source.format);
            buffer2.filterMode = FilterMode.Bilinear;
            Graphics.Blit(RT, buffer2, blurMaterial, 1 + s);
            // Each pass writes into a fresh temporary and releases the old one. RT ends as the
            // only live buffer, held until the next capture or OnDisable.
            RenderTexture.ReleaseTemporary(RT);
            RT = buffer2;
            buffer2 = RenderTexture.GetTemporary(rtW, rtH, 0, source.format);
            buffer2.filterMode = FilterMode.Bilinear;
            Graphics.Blit(RT, buffer2, blurMaterial, 2 + s);
            RenderTexture.ReleaseTemporary(RT);
            RT = buffer2;
            SetImage(RT);

            // The camera image itself is not blurred; only the RawImage shows the blur.
            Graphics.Blit(source, destination);
        }

    }
}

// Stand-in for Unity's uGUI Graphic and MaskableGraphic: the base of Text, Image and RawImage. Nothing is drawn;
// a graphic keeps its colour, material and raycast flag. OnPopulateMesh is where a graphic builds its mesh.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform), typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        static Material s_DefaultUI;

        protected Material m_Material;
        Color m_Color = Color.white;
        bool m_RaycastTarget = true;
        CanvasRenderer m_CanvasRenderer;

        public static Material defaultGraphicMaterial
        {
            get
            {
                // Unity takes this material from Canvas.GetDefaultCanvasMaterial; this stub builds
                // its own from a shader lookup once and reuses it.
                if (s_DefaultUI == null)
                    s_DefaultUI = new Material(Shader.Find("UI/Default"));
                return s_DefaultUI;
            }
        }

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color == value)
                    return;
                m_Color = value;
                SetVerticesDirty();
            }
        }

        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }

        protected bool useLegacyMeshGeneration { get; set; }

        public RectTransform rectTransform { get { return transform as RectTransform; } }

        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }

        public CanvasRenderer canvasRenderer
        {
            get
            {
                if (m_CanvasRenderer == null)
                    m_CanvasRenderer = GetComponent<CanvasRenderer>();
                return m_CanvasRenderer;
            }
        }

        public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }

        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set
            {
                if (m_Material == value)
                    return;
                m_Material = value;
                SetMaterialDirty();
            }
        }

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
            SetMaterialDirty();
        }

        /// <summary>
        /// Empty here, while Unity's marks the rect for a layout rebuild, so marking a graphic's
        /// layout dirty rebuilds nothing in this stub.
        /// </summary>
        public virtual void SetLayoutDirty() { }

        // Nothing is drawn, so there is no mesh or material to rebuild.
        public virtual void SetVerticesDirty() { }

        public virtual void SetMaterialDirty() { }

        public virtual void SetNativeSize() { }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetAllDirty();
        }

        protected override void OnRectTransformDimensionsChange()
        {
            SetVerticesDirty();
        }

        // The default mesh: one quad over the rect, in this graphic's colour.
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            var rt = rectTransform;
            if (rt == null)
                return;
            // Unity uses the pixel-adjusted rect here; this stub takes the plain rect, with no
            // pixel snapping.
            var r = rt.rect;
            Color32 c = color;
            vh.AddVert(new Vector3(r.x, r.y), c, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.x, r.y + r.height), c, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.x + r.width, r.y + r.height), c, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.x + r.width, r.y), c, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
        bool m_Maskable = true;

        public bool maskable { get { return m_Maskable; } set { m_Maskable = value; } }
    }
}

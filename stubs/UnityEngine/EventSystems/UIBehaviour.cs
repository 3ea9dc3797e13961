// Stand-in for Unity's uGUI UIBehaviour: the base of the UI components. The engine stand-in calls these
// messages by name (Awake, OnEnable, Start, OnDisable, OnDestroy, ...); subclasses override them.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }

        protected virtual void OnEnable() { }

        protected virtual void Start() { }

        protected virtual void OnDisable() { }

        protected virtual void OnDestroy() { }

        public virtual bool IsActive() { return isActiveAndEnabled; }

        protected virtual void OnRectTransformDimensionsChange() { }
    }
}

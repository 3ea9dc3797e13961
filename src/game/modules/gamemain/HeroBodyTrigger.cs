/*
 * Turns pointer clicks on this collider into a named trigger: TriggerName is passed to the nearest
 * UIRole on this object or above it through OnClickRoleBodyToPlayAnimAndVoice. The static
 * SetEnable switch gates clicks for all instances at once. It also toggles the main camera's
 * PhysicsRaycaster, which delivers these clicks and so must be present on that camera.
 */
namespace game.modules.gamemain
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    [RequireComponent(typeof(Collider))]
    public class HeroBodyTrigger : MonoBehaviour, IPointerClickHandler
    {
        private static bool Activated = false;
        private UIRole roleController;

        public string TriggerName;

        public static void SetEnable(bool enabled)
        {
            Camera.main.GetComponent<PhysicsRaycaster>().enabled = enabled;
            Activated = enabled;
        }

        private void Start()
        {
            roleController = transform.GetComponentInParent<UIRole>();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (Activated && roleController != null && !string.IsNullOrEmpty(this.TriggerName))
            {
                roleController.OnClickRoleBodyToPlayAnimAndVoice(this.TriggerName);
            }
        }
    }
}

/*
 * Controls one connecting line: ShowJoint links two externally assigned fixed joints to two
 * externally assigned rigidbodies, HideJoint unlinks them, and PlayAnim tweens the line's local Y
 * scale.
 */
using Assets.Scripts.lib.superTween;
using UnityEngine;

namespace game.modules.Skill
{
    //理解为最上面的骨头 
    public class SkillLineCtrl : MonoBehaviour
    {
        public Rigidbody BodyRigidbody1
        {
            get;
            set;
        }

        public Rigidbody BodyRigidbody2
        {
            get;
            set;
        }

        public FixedJoint Joint1
        {
            get;
            set;
        }

        public FixedJoint Joint2
        {
            get;
            set;
        }
        private string tag1 = "tosmall";
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
        }
        void UpdateLine()
        {
        }
        public void PlayAnim()
        {
            // Only Y changes; X and Z are read back from the current scale on each step.
            int id = SuperTween.Instance.To(0.1f, 0f, 0.2f, v => { transform.localScale = new Vector3(transform.localScale.x, v, transform.localScale.z); }, null);
        }

        public void ShowJoint()
        {
            // All four properties must be set before this or HideJoint is called, or the access
            // throws.
            Joint1.connectedBody = BodyRigidbody1;
            Joint2.connectedBody = BodyRigidbody2;
        }
        public void HideJoint()
        {
            Joint1.connectedBody = null;
            Joint2.connectedBody = null;
        }

    }
}

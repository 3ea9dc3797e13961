using UnityEngine;

namespace game.modules.gamelogin
{
    /// <summary>
    /// Only binds UI children on Awake; Start and Update are empty.
    /// </summary>
    public class LoginManager : MonoBehaviour
    {

        void Awake()
        {
            global::MonBehaviourExtension.InitAllChildren(this);
        }
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}

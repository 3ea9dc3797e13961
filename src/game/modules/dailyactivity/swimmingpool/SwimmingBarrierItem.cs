/*
 * Places one swimming pool barrier. InitData records the level row's island_model_colour in
 * prefabName and moves the object to the given x and z at a fixed height of −0.021, ignoring
 * pos.y.
 */
using game.modules.dailyactivity;
using UnityEngine;

namespace game.modules.dailyactivity.swimmingpool
{

    public class SwimmingBarrierItem : MonoBehaviour
    {
        public string prefabName = string.Empty;

        void Awake()
        {
            this.InitAllChildren();
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void InitData(DailyPoolLevelObj dailyPoolLevelObj, Vector3 pos, int i)
        {
            prefabName = dailyPoolLevelObj.island_model_colour;
            this.transform.position = new Vector3(pos.x, -0.021f, pos.z);
        }
    }
}

/*
 * Turns shitou off while this component is enabled and back on when it is disabled.
 */
using UnityEngine;

//星陨培养面板，点击出现下方总属性罩布控制器Script
namespace game.modules.hero
{
    //进入界面时，总属性界面为关闭状态，遮蔽了界面中心一个炼石Effect，需要强制打开
    //退出界面时，总属性已打开，需要强制关闭
    public class HeroXingYunTotalPropertyPanel : MonoBehaviour
    {
        public GameObject shitou;

        private void OnEnable()
        {
            // The null checks let the component sit without a target assigned.
            if (shitou != null)
            {
                shitou.SetActive(false);
            }
        }

        private void OnDisable()
        {
            if(shitou!=null)
            {
                shitou.SetActive(true);
            }
        }
    }
}

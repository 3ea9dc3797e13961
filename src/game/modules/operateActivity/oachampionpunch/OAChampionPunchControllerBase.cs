using UnityEngine;

namespace game.modules.operateactivity.oachampionpunch
{
    /// <summary>
    /// 角色控制器的基类
    /// </summary>
    public class OAChampionPunchControllerBase : MonoBehaviour
    {
        /// <summary>
        /// 当前物体的索引
        /// </summary>
        public int CharaIndex { get; set; }

        /// <summary>
        /// 当前物体的类型
        /// </summary>
        public OAChampionPunchCharaType CharaType { get; set; }

        /// <summary>
        /// 角色模型
        /// </summary>
        public GameObject CharaModel { get; set; }

        /// <summary>
        /// 角色模型的Transform
        /// </summary>
        public Transform CharaModelTrans { get; set; }
        /// <summary>
        /// 角色的动画控制
        /// </summary>
        public Animator m_Animator;
    }
}

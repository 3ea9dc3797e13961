/*
 * Lazily created singleton that owns one lock tip object. The tip is built from a prefab on the
 * first ShowItemTip and reactivated on later calls. Each show reparents it under the common tip
 * layer and hands the model to its UIGuildLockTips. HideItemTip only deactivates it.
 */
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.manager;
using game.common;

namespace game.modules.guild.common
{
    public class GuildLockTipsManager
    {
        static GuildLockTipsManager()
        {
        }

        public GuildLockTipsManager()
        {
        }

        private static GuildLockTipsManager _instance;

        public static GuildLockTipsManager Instance
        {
            get { return _instance ?? (_instance = new GuildLockTipsManager()); }
        }

        private UnityEngine.GameObject m_unlockTip;

        public void ShowItemTip(GuildLockTipsModel model)
        {
            // Unity's bool check treats a destroyed object as missing, so a tip destroyed
            // elsewhere is created again.
            if (!m_unlockTip)
            {
                m_unlockTip =
                GameObjectFactory.Instance.GetGameObject(
                    "Assets/Prefabs/GUI/UIGuildLockTipsPrefabNew.prefab", null, true
                    );
            }
            else
            {
                m_unlockTip.SetActive(true);
            }

            m_unlockTip.transform.SetParent(DOALayerManager.Instance.CommonTipLayer.transform, false);

            UIGuildLockTips lockTips = m_unlockTip.GetComponent<UIGuildLockTips>();

            lockTips.InitData(model);
        }

        public void HideItemTip()
        {
            if (m_unlockTip)
            {
                m_unlockTip.SetActive(false);
            }
        }
    }
}

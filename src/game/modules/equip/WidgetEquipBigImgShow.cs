/*
 * Large equipment display with star icons, an awaken background and effect, and the big icon.
 * SetData lights one star per awaken level. When the star count is above zero, it shows the
 * background and loads an effect prefab named by the star row. A single effect instance is tracked
 * in m_awakenEffect, and any previous one is destroyed before it is replaced. Two coroutine-driven
 * effects can also be played: a frame effect shown for one second, and a repeated flash.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.game.common.ui;
using System.Collections.Generic;
using game.data;
using utils;

namespace game.modules.equip {

    public class WidgetEquipBigImgShow : MonoBehaviour
    {
        //数据
        private EquipData m_equipData;

        //Child
        [UIChild("Image_equip_awaken_bg")]
        GameObject m_imgAwakenBg;

        [UIChild("Image_equip_icon")]
        GameObject m_imgBigIcon;

        /// <summary>
        /// Star objects bound from indexes 1 through 5.
        /// </summary>
        [UIList("Image_star", 1, 5)]
        List<GameObject> m_listStars;
		/// <summary>
		/// The awaken effect currently attached, or null. It is destroyed on the next SetData and
		/// again inside the load callback, so overlapping loads leave only the last one.
		/// </summary>
		GameObject m_awakenEffect;
        [UIChild("eff_fanglian_01")] GameObject m_effectFrame;

        IEnumerator GoldStarEffect(System.Action callback)
        {
            yield return Yielders.WaitForSeconds(0);
            if (callback != null)
                callback();
        }
        public void PlayFrameEffect(System.Action callback)
        {
            StartCoroutineManager.Start(FrameEffect(callback));
        }
        /// <summary>
        /// The frame object is visible for one second, then hidden, and only after that does the
        /// callback run.
        /// </summary>
        IEnumerator FrameEffect(System.Action callback)
        {
            m_effectFrame.SetActive(true);
            yield return Yielders.WaitForSeconds(1f);
            m_effectFrame.SetActive(false);
            if (callback != null)
                callback();
        }

        public void PlayFlashEffect(int times,System.Action callback,bool showText)
        {
            StartCoroutineManager.Start(FlashEffect(times, callback, showText));
        }
        /// <summary>
        /// times is the number of flashes still to play. Each step plays the sound, loads an effect
        /// under this object at local (32, 88), waits 0.2 s, then starts a fresh coroutine with one
        /// fewer. With times = 3, flashes start at about 0, 0.2 and 0.4 s, and the callback runs at
        /// the step where times reaches 0.
        /// </summary>
        IEnumerator FlashEffect(int times,System.Action callback,bool showText)
        {
            if (times == 0)
            {
                if (callback != null)
                    callback();
                yield return null;
            }
            else
            {
                SoundPlay.Instance.PlayEffectByID(41);
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_ui_zhuangbei_sj.prefab", (obj)=>{
                    obj.transform.SetParent(transform);
                    obj.transform.localPosition = new Vector3(32f, 88f);
                    obj.transform.localScale = Vector3.one;
                    EquipUpgradeEffect effect = obj.GetComponent<EquipUpgradeEffect>();
                    if(effect != null)
                    {
                        effect.ShowEffect(showText);
                    }
                });
                yield return Yielders.WaitForSeconds(0.2f);
                times--;
                StartCoroutineManager.Start(FlashEffect(times, callback, showText));
            }
        }
        public void SetData(EquipData equipData)
        {
			if (m_awakenEffect != null)
            {
                GameObject.Destroy(m_awakenEffect);
				m_awakenEffect = null;
            }

            m_equipData = equipData;

            var equipStarData = StaticData.GetData<EquipmentStarObj>(equipData.EquipStarId);
            // Star count N lights the first N stars. For Star = 3, indexes 0 to 2 are on and 3 to
            // 4 are off.
            for (int i = 0; i < m_listStars.Count; i++)
            {
                m_listStars[i].SetActive(equipData.Star > i);
            }

            m_imgAwakenBg.SetActive(equipData.Star > 0);
            if (equipData.Star > 0)
            {
                // Background image comes from equipment_base1. The effect prefab path is built
                // from equipment_base2.
                TextureUtil.SetImageWithPng(m_imgAwakenBg, equipStarData.equipment_base1, GameUIPath.Equip);

                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/" + equipStarData.equipment_base2 + ".prefab", (go) =>
                {
                    if (m_awakenEffect != null)
                    {
                        GameObject.Destroy(m_awakenEffect);
                        m_awakenEffect = null;
                    }
					m_awakenEffect = go;
					m_awakenEffect.transform.SetParent(m_imgAwakenBg.transform);
					m_awakenEffect.transform.localPosition = Vector3.zero;
					m_awakenEffect.transform.localScale = Vector3.one;
                });
            }
            // The big icon is set for every star count, zero included.
            TextureUtil.SetImageWithPng(m_imgBigIcon, equipStarData.equipment_icon, GameUIPath.GoodsIcon);

		}
    #region cycle
        void Awake()
        {
            this.InitAllChildren();
            // The frame effect starts hidden until PlayFrameEffect shows it.
            m_effectFrame.SetActive(false);
        }
        #endregion
    }
}

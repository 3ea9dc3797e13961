/*
 * Assigns a fixed render queue to a UI graphic's material once, in Awake, and then removes this
 * component. When isIndependent is set, each instance gets its own material copy. Otherwise,
 * graphics with the same material name and queue share one copy, which is cached in a static
 * dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Assets.Scripts.lib.shader
{
    public class UIRenderQueue : MonoBehaviour
    {

        [SerializeField] int renderQueue;     // シェーダーに指定するRenderQueue (デフォルト3000 https://docs.unity3d.com/ja/current/Manual/SL-SubshaderTags.html)

        [SerializeField] bool isIndependent;  // インスタンスが独立しているか(falseは同じグループのインスタンス)

        /// <summary>
        /// Static, so one cache is shared by every instance. Its keys are the material name and
        /// queue, joined by an underscore.
        /// </summary>
        static Dictionary<string, Material> dic = new Dictionary<string, Material>();
        void Awake()
        {
            MaskableGraphic uiElement = GetComponent<MaskableGraphic>();
            if (isIndependent)
            {
                Material material = Instantiate(uiElement.material);
                material.renderQueue = renderQueue;     // シェーダーに描画が割り当てられている場合でも明示的に変更する
                uiElement.material = material;
            }
            else
            {
                // For example, material "UIBase" with queue 3100 gives the key "UIBase_3100".
                string key = uiElement.material.name + "_" + renderQueue; // 同じマテリアルかつ同じRenderQueueかどうか
                if (dic.ContainsKey(key))
                {
                    uiElement.material = dic[key];
                }
                else
                {
                    Material material = Instantiate(uiElement.material);
                    material.name = key;                    // 同じマテリアルかを判定するため
                    material.renderQueue = renderQueue;     // シェーダーに描画が割り当てられている場合でも明示的に変更する
                    dic.Add(key, material);
                    uiElement.material = material;
                }
            }
            // Removes only this script once setup is done. The material it assigned stays on the
            // graphic.
            Destroy(this);
        }
    }
}

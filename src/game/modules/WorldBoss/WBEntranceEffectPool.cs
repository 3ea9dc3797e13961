/*
 * Holds a single static entrance effect shared across all callers. Recycle hides it and parks it
 * under the effect layer while keeping the reference; Dispose deletes it and clears the reference.
 */
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using game.common.effect;
using game.common.manager;
using System;
using UnityEngine;

namespace game.modules.WorldBoss
{
    public class WBEntranceEffectPool : MonoBehaviour
    {
        static EffectUnit Effect;

        public static void GetEntranceEffect(GameObject _goEffContainer, Action<EffectUnit> _action)
        {
        }

        public static void Recycle()
        {
            if (Effect != null)
            {
                Effect.EffectObj.SetActive(false);
                Effect.EffectObj.transform.SetParent(DOALayerManager.Instance.EffectLayer.transform, false);
            }
        }

        public static void Dispose()
        {
            if (Effect != null)
            {
                EffectManager.Instance.DeleteEffect(Effect);
                Effect = null;
            }
        }

    }
}

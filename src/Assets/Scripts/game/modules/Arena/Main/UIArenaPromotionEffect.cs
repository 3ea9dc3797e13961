/*
 * Plays the arena promotion animation over the screen and hands control back to the arena UI when
 * it ends. Awake makes the "duanIcon" child clickable, and each click fires the Animator's "Touch"
 * trigger. The "Show" and "Over" events received on this GameObject through SuperFunction drive
 * the rest. The MainResource and Comeback panels stay hidden from Awake until "Show" arrives.
 * "Over" asks ArenaDataManager about the rank award and destroys the effect in its callback.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common;
using game.common.ui.events;
using game.modules.arena;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.game.modules.Arena.Main
{
    public class UIArenaPromotionEffect : MonoBehaviour
    {
        GameObject _mask;
        Animator _anim;
        Action _action;

        void Awake()
        {
            _mask = PublicTools.FindChild(gameObject,"duanIcon");
            // The GraphicRaycaster is added so the child can receive the click that
            // UIEventListener routes to OnClickScreen.
            _mask.AddComponent<GraphicRaycaster>();
            UIEventListener.Get(_mask).onClick = OnClickScreen;
            _anim = transform.GetComponent<Animator>();
            SuperFunction.Instance.AddEventListener(gameObject, "Show", ShowNextGradeObj);
            SuperFunction.Instance.AddEventListener(gameObject, "Over", EffectOver);
            DOAUIPanelManager.Instance.HideConst(ModuleVoAssemble.MainResource);
            DOAUIPanelManager.Instance.HideConst(ModuleVoAssemble.Comeback);
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void Init(Action action)
        {
            _action = action;
        }

        void OnClickScreen(GameObject go)
        {
            _anim.SetTrigger("Touch");
        }

        void ShowNextGradeObj(SuperEvent se)
        {
            EventBus.Instance.Dispatch(ArenaEvent.UpdateGradeObj);
            DOAUIPanelManager.Instance.ShowConst(ModuleVoAssemble.MainResource);
            DOAUIPanelManager.Instance.ShowConst(ModuleVoAssemble.Comeback);
        }

        void EffectOver(SuperEvent se)
        {
            EventBus.Instance.Dispatch(ArenaEvent.StartTip);
            // The object is destroyed only inside the CanGetRankAward callback, so it stays alive
            // until that check reports back.
            ArenaDataManager.Instance.CanGetRankAward(() => {
                Destroy(gameObject);
            });
        }

    }
}

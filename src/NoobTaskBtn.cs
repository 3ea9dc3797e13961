/*
 * Keeps a task button in step with the task proxy: on each "NoobTaskProxy.GET_NOOBTASKS" event the
 * button hides itself once the tasks report finished, and otherwise shows its bubble and halo only
 * while a reward is pending.
 */
using Assets.Scripts.lib.eventBus;
using DG.Tweening;
using game.common;
using game.modules;
using game.modules.noobtask;
using System.Collections.Generic;
using UnityEngine;

public class NoobTaskBtn : MonoBehaviour
{
    [UIChild("Panel_target_bubble")]
    GameObject _anim;
    [UIChild("eff_icon_halo01")]
    GameObject _effect;

    public void OnAwake()
    {
        MonBehaviourExtension.InitAllChildren(this);
        
        // OnAwake has to be called for this subscription to exist, and OnDestroy removes it with
        // the same key and handler.
        EventBus.Instance.Add("NoobTaskProxy.GET_NOOBTASKS", GetNoobtasks);
    }

    void OnEnable()
    {
    }

    void OnDestroy()
    {
        EventBus.Instance.Remove("NoobTaskProxy.GET_NOOBTASKS", GetNoobtasks);
    }

    private void GetNoobtasks(SimpleEvent data)
    {
        bool st = NoobTaskProxy.Instance.IsFinish();
        gameObject.SetActive(!st);
        if (st)
            return;
        
        st = NoobTaskProxy.Instance.HasReward();
        _anim.gameObject.SetActive(st);
        _effect.SetActive(st);
        
    }
}

/*
 * Plays the NPC's run over the scene's NPC step list as a coroutine. For each step it waits that
 * step's stay_time, asks SwimmingManager to jump the NPC Right with the step's touch type, then
 * waits until the manager's NPC status is Idle again. Stop halts every coroutine
 * StartCoroutineManager runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.game.modules.DailyActivity;
using utils;

namespace game.modules.dailyactivity.swimmingpool
{
    public class SwimmingProcessController
    {
        private List<SwimmingDuckWeekItem> _duckWeekItemList;
        private PlayerTouchType _touchType = PlayerTouchType.Null;

        public SwimmingProcessController()
        {

        }

        public void Init()
        {
        }

        public void Start()
        {

            StartCoroutineManager.Start(StartNpcProcess());
        }

        public void Stop()
        {
            StartCoroutineManager.StopAll();
        }

        private IEnumerator StartNpcProcess()
        {
            // The list is read when the coroutine begins, so Start must follow the scene's setup;
            // if the NPC status never returns to Idle, the loop stays waiting at that step.
            _duckWeekItemList = SwimmingManager.Instance.swimmingScene.NpcDuckWeekItemList;

            for (int i = 0; i < _duckWeekItemList.Count; i++)
            {
                SwimmingDuckWeekItem nextItem = _duckWeekItemList[i];
                _touchType = (PlayerTouchType)nextItem.dailyPoolLevelObj.touch_Type;
                yield return StartCoroutineManager.Start(waitTime(nextItem.dailyPoolLevelObj.stay_time));
                SwimmingManager.Instance.RoleJumpFuc(_touchType, JumpType.Right, SwimmingRoleType.NPC,nextItem.dailyPoolLevelObj.touch_Type);
                yield return StartCoroutineManager.Start(waitIdel());
            }
        }
        private IEnumerator waitIdel()
        {
            while (SwimmingManager.Instance.npcRoleStatus != RoleStatus.Idle)
            {
                yield return null;
            }
        }
        private IEnumerator waitTime(float time)
        {
            yield return Yielders.WaitForSeconds(time);
        }
    }
}

/*
 * Spawns battle drop effects at a battle place position: reward boxes for campaign waves, and exp
 * or gold debris for daily activities. A lazily created singleton holds the last drop list. Each
 * spawned object gets a random yaw and a script whose InitData starts its drop animation.
 */
using System;
using System.Collections.Generic;
using game.common.data;
using game.common;
using game.modules;
using game.common.info.data;
using UnityEngine;
using Assets.Scripts.lib.gameObjectFactory;
using game.modules.dailyactivity.battle;
using game.modules.battle;
using Assets.Scripts.game.modules.DailyActivity;
using jalvonia.game.common.manager;
using MsgPb;
using Assets.Scripts.lib.eventBus;


namespace Assets.Scripts.game.modules.Campaign
{
    public class BattleDropBoxController
    {
        private static BattleDropBoxController _instance;

        private List<boxAward> _awardList = new List<boxAward>();
        public static BattleDropBoxController Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new BattleDropBoxController();
                return _instance;
            }
        }

        void Start()
        {

        }


        void Update()
        {

        }

        /// <summary>
        /// 掉箱子
        /// </summary>
        /// <param name="wave"></param>
        /// <param name="pos"></param>
        public void DropAwardBox(int wave,int pos)
        {
            // The drop query receives pos minus 5, while the spawn position below uses pos itself.
            // A null result spawns nothing.
            _awardList = CampaignDataManager.Instance.GetDropAward(wave, pos - 5);
            if (_awardList!=null)
            {
                for(int i=0;i<_awardList.Count;i++)
                {
                    int j = i;
                    // Each award's dropid selects a DropGroupObj, whose drop_model names the
                    // prefab under the scene effect folder.
                    DropGroupObj da = StaticData.GetData<DropGroupObj>(_awardList[i].dropid);
                    GameObject obj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/sence/" + da.drop_model+".prefab", null, true);
                    obj.transform.localRotation = Quaternion.Euler(0, RandomValue(j), 0);
                    obj.transform.localPosition = BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(pos).transform.position;
                    // AddComponent runs the script's Awake first, so InitData can find its
                    // Animator.
                    obj.AddComponent<BattleDropBoxScript>().InitData();
                }
            }
        }
        /// <summary>
        /// 掉碎片
        /// </summary>
        /// <param name="type"></param>
        /// <param name="pos"></param>
        public GameObject DropDebrisByType(DailyActivityType type,int pos)
        {
            string effName = string.Empty;
            // Only DailyExp and DailyGold map to an effect name.
            if (type == DailyActivityType.DailyExp)
            {
                effName = "Exp_Debris";
            }
            else if(type==DailyActivityType.DailyGold)
            {
                effName = "Gold_Debris";
            }
            // Integer Range excludes 4, so the value 0 to 3 picks one of four quarter turns for
            // the yaw.
            int randomnum = UnityEngine.Random.Range(0, 4);
            GameObject obj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/sence/" + effName + ".prefab", null, true);
            obj.transform.localRotation = Quaternion.Euler(0, RandomValue(randomnum), 0);
            obj.transform.localPosition = BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(pos).transform.position;
            obj.AddComponent<DailyDropItemScript>().InitData();
            // The object is returned so the caller can keep hold of the spawned debris.
            return obj;
        }

        /// <summary>
        /// 随机掉落的方向
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private float RandomValue(int index)
        {
            // Gives an angle between 90*index and 90*(index+1) degrees: index 0 gives 0 to 90, and
            // index 3 gives 270 to 360.
            float a = UnityEngine.Random.Range(0f + 90 * (index + 1), 0f + 90 * (index));
            return a;
           
        }

    }
}

/*
 * Unity page that builds the list entries once in Start, asks the server for progress, then sorts
 * the entries and binds them to a SuperList. The list is sorted and bound right away, and again
 * when the server reply arrives. Each later enable repeats the request and the refresh.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.common;
using game.data;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.bianqiang
{
	public class wyclPage : MonoBehaviour
	{
        [UIChildAttribute("Panel_wycl")]
        public SuperList sl;

        /// <summary>
        /// Unity calls OnEnable before Start on the first activation, so this flag keeps OnEnable
        /// from refreshing before the list exists.
        /// </summary>
        private bool started;
        private List<wyclDataContext> mShowList = new List<wyclDataContext>();

        void Awake()
        {
            this.InitAllChildren();
        }

        void OnEnable()
        {
            if (started)
            {
                GetServerTimes();
                Refresh();
            }
        }

        void Start()
        {
            sl.Init<wyclUIItem>();
            // The list object starts inactive here, and the shown code does not reactivate it.
            sl.go.SetActive(false);
           
            // The order of insertion does not matter for display, because Refresh sorts by
            // priority before binding.
            mShowList.Add(new CaiLiaoZhaKeDao());
            mShowList.Add(new CaiLiaoNvShenGeDou());
            mShowList.Add(new CaiLiaoTuXiShiYanShi());
            mShowList.Add(new CaiLiaoKeLongRenRuQin());
            mShowList.Add(new CaiLiaoChongLangHuaTi());
            mShowList.Add(new CaiLiaoGuildSwimmingPool());
            mShowList.Add(new CaiLiaoGuildDock());
            mShowList.Add(new CaiLiaoGuildBar());
            mShowList.Add(new CaiLiaoGuildContribute());
            mShowList.Add(new CaiLiaoGuildMarket());
            mShowList.Add(new CaiLiaoZhongJiShiLian());
            mShowList.Add(new CaiLiaoJingJiChang());
            mShowList.Add(new CaiLiaoZhengBaSai());
            mShowList.Add(new CaiLiaoBuJi());
            mShowList.Add(new CaiLiaoLvXing());
            mShowList.Add(new CaiLiaoHaoYou());


            started = true;

            GetServerTimes();
            // Binds the entries right away with whatever progress they hold. The server callback
            // then sorts and binds them again.
            Refresh();
        }

        void Refresh()
        {
            mShowList.Sort();
            sl.SetData(mShowList);
        }

        public void GetServerTimes()
        {
            ReqStrongerData data = new ReqStrongerData();
            data.user_id = UserManager.Instance.UserInfo.charid;
            // The reply arrives asynchronously. Each entry takes the first record whose id matches
            // its TableID, and entries with no matching record keep their earlier values.
            DOAService.Instance.CallRemote(Command.REQ_STRONGER_DATA, data, Command.RET_STRONGER_DATA, (bytes) =>
            {
                RetStrongerData retData = ProtobufHelper.DeSerialize<RetStrongerData>(bytes);
                for (int i = 0; i < mShowList.Count; i++)
                {
                    for (int j = 0; j < retData.data.Count; j++)
                    {
                        if (retData.data[j].id == mShowList[i].TableID)
                        {
                            mShowList[i].Refresh(retData.data[j]);
                            break;
                        }
                    }
                }
                Refresh();
            });
        }
	}
}

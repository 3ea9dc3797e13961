/*
 * Fills one entry of the daily-activity list. It loads the level banner, grays the cell when the
 * activity is locked or disabled, and shows the remaining attempts.
 */
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.DailyActivity
{
    public class DailyMainItemCell : SuperListCell
    {
        [UIChild("Image_hd")] private GameObject Image_hd;

        [UIChild("Text_hd_time")] private Text Text_hd_time;
        [UIChild("Text_hd_num")] private Text Text_hd_num;

        private DailyMainData itemData; //哪一关

        private void Awake()
        {
            this.InitAllChildren();
            // This runs once per cell; SetData later only switches the mask between 0 and 1.
            UiUtils.SetGaryMaskMaterial(this.gameObject, false);
        }

        public override bool SetData(object _data)
        {
            itemData = _data as DailyMainData;
            // The config ID is the list index plus one, while the same index cast to
            // DailyActivityType gives the attempt limit.
            var data = StaticData.GetData<DailyLevelListObj>(itemData.index + 1);
            TextureUtil.SetImageWithPng(Image_hd,data.level_banner,GameUIPath.Daily,()=>
            {
                var img = Image_hd.GetComponent<Image>();
                // The resize runs in the load callback, after the image has its picture.
                img.SetNativeSize();
            });
            
            // The cell is grayed when the player's level is too low or the entry is disabled.
            // Otherwise the gray mask is cleared, since cells are recycled.
            if (UserManager.Instance.UserInfo.level < data.level_unlock)
            {
                UiUtils.SetGaryMask(gameObject,1);
            }
            else if (!itemData.info.enabled)
            {
                UiUtils.SetGaryMask(gameObject,1);
            }
            else
            {
                UiUtils.SetGaryMask(gameObject,0);
            }

            Text_hd_time.text = TextCsv.Load("UI_daily_gold_challage11");
            var times = DailyActivityManager.Instance.GetActivityLevelTime((DailyActivityType)itemData.index);
            // Shows remaining over total: a limit of 3 with 1 join gives "2/3".
            Text_hd_num.text = (times-itemData.info.join_times) + "/" + times;
            return base.SetData(_data);
        }
    }
}

/*
 * Shows a popup listing newly unlocked gene effects. Open receives a GeneUnlockDesc through the
 * panel model, fills one GeneItemView per effect and hides the unused rows. It then waits one
 * second before the click area may close the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using MsgPb;
using jalvonia.game.common.manager;
using game.common.info.data;
using jalvonia.game.common.ui;
using game.common;
using game.common.ui.events;

namespace game.modules.hero
{
    /// <summary>
    /// Buffs and GeneEffects are read in parallel by index, so Buffs needs at least as many entries
    /// as GeneEffects.
    /// </summary>
    public class GeneUnlockDesc
    {
        public string Title = string.Empty;

        public List<GeneObj> Buffs = new List<GeneObj>();
        public List<GeneEffectObj> GeneEffects = new List<GeneEffectObj>();

    }

    public class GeneUnlockView : ViewBase
    {
        [UIList("Panel_single_list_", 1, 3, false)]
        public List<GeneItemView> buffList;


        [UIChild("Image_click")]
        public GameObject imgClick;

        [UIChild("Text_title")]
        public Text Title;

        void Awake()
        {
            this.InitAllChildren();
            Title.text = TextCsv.Load("open_gene_title01");
            UIEventListener.Get(imgClick.gameObject).onClick = (go) =>
            {
                if (CanClose)
                {
                    SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                    Back();
                }
                
            };
          
        }
        GeneUnlockDesc Data;
         bool CanClose=false;
        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            // Closing is blocked again on every open and re-enabled by DelayClose one second
            // later, so taps within that second are ignored.
            CanClose = false;
            base.Open(model);
            // model.Obj must be a GeneUnlockDesc, because Refresh reads its lists directly.
            Data = model.Obj as GeneUnlockDesc;
            Refresh();
            StartCoroutine(DelayClose());
        }

        void Refresh()
        {
            int i = 0;
            for (i = 0; i < buffList.Count; i++)
            {
                if (Data.GeneEffects.Count > i)
                {
                    buffList[i].gameObject.SetActive(true);
                    buffList[i].SetData(Data.Buffs[i], Data.GeneEffects[i]);
                }
                else
                {
                    buffList[i].gameObject.SetActive(false);
                }
            }

        }
        IEnumerator DelayClose()
        {
       
            yield return utils.Yielders.WaitForSeconds(1);
            CanClose = true;
        }
    }
}

/*
 * Shows a chapter's opening screen. Open looks up the chapter config by the model's ChapterId,
 * loads the background, grays it when chapter_if_extra is 2, and splits the localized outline into
 * title, subtitle and content. Awake subscribes to an "over" event on this object, and AnimOver
 * passes it on to the model's closeCallBack.
 */
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using game.common.ui;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;
using utils;
using game.CsvObj;

namespace game.modules.campaign.normalchapter
{
    public class UINormalChapterOpenView : ViewBase
    {
        [UIChild("Image_avg_loading_bg")] private GameObject _bg;
        [UIChild("Text_avg_loading_subTitle")] private Text _chapterName;
        [UIChild("Text_avg_loading_title")] private Text _title;
        [UIChild("Text_avg_loading_content")] private Text _content;
        private UIChapterViewModel uiChapterViewModel;

        public UINormalChapterOpenView()
        {
        }

        void Awake()
        {
            this.InitAllChildren();
            SuperFunction.Instance.AddEventListener(gameObject, "over", AnimOver);
            UiUtils.SetGaryMaskMaterial(_bg, false);
        }

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        void AnimOver(SuperEvent se)
        {
            // closeCallBack is optional, and a model without one just lets the animation end.
            if (uiChapterViewModel.closeCallBack != null)
            {
                uiChapterViewModel.closeCallBack();
            }
        }
        public override void Open(PanelModelBase model)
        {
            uiChapterViewModel = model as UIChapterViewModel;
            CustomeChapterObj customeChapterObj = StaticData.GetData<CustomeChapterObj>(uiChapterViewModel.ChapterId);
            TextureUtil.SetImageWithJpg(_bg, customeChapterObj.chapter_outline_pic, GameUIPath.LoadBg);
            if (customeChapterObj.chapter_if_extra == 2)
            {
                UiUtils.SetGaryMask(_bg, 1);
            }
            else
            {
                UiUtils.SetGaryMask(_bg, 0);
            }
            // The outline is split on the full-width colon '：' and needs at least three parts. For
            // example, "A：B：C" gives title A, chapter name B and content C.
            string[] contentArr = TextCsv.Load(customeChapterObj.chapter_outline, new object [] {}).Split('：');
            _title.text = contentArr[0];
            _chapterName.text = contentArr[1];
            _content.text = contentArr[2];
            //放在第二位
            base.Open(model);
        }

        public override void Close()
        {
            base.Close();
        }
    }
}

/*
 * Shows one album. On Open it looks up the album's server info and static config by the id from
 * the model, fills the title and description once, then refreshes the rest. The refresh pushes
 * each grid entry into its matching item view. It then writes the album grade, a shared stat
 * bonus, the quality label and colour, the total bonus and the red dot on the level-up button.
 * Refresh also runs on two event-bus events; the gold event triggers it only while the album panel
 * is open, after recounting the break red dots.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.utils;
using game.common.ui.events;
using game.data;
using game.modules.hero;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.album
{
    public class UIAlbumModuleView : jalvonia.game.common.ui.ViewBase
    {
        [UIChild("Text_title")]
        UnityEngine.UI.Text _titleName;
        [UIList("Panel0", 1, 3, false)]
        List<UIAlnumModuleItem> _itemList;
        [UIChild("Text_xczpf")]
        UnityEngine.UI.Text _albumGrage;
        [UIChild("Text_xczpf_num")]
        UnityEngine.UI.Text _albumGrage_num;
        [UIChild("Text_add_gj")]
        UnityEngine.UI.Text _atkAdd;
        [UIChild("Text_add_sm")]
        UnityEngine.UI.Text _hpAdd;
        [UIChild("Text_add_fy")]
        UnityEngine.UI.Text _defAdd;
        [UIChild("Text_yzxc")]
        UnityEngine.UI.Text _albumQuailtyText;
        [UIChild("Text_zpf")]
        UnityEngine.UI.Text _totalGrade;
        [UIChild("Text_zpf_num")]
        UnityEngine.UI.Text _totalGrade_num;
        [UIChild("Btn_yjtj")]
        GameObject _autoEnterBtn;
        [UIChild("Btn_xctp")]
        GameObject _albumPoBtn;
        [UIChild("UIAlbumItem")]
        UIAlbumItem _albumItem;
        [UIChild("Text_sy")]
        UnityEngine.UI.Text _allHeroText;
        [UIChild("ItemRoot")]
        GameObject _itemRoot;

        /// <summary>
        /// Set by Open and read by every refresh; these three fields must be loaded before InitView
        /// runs.
        /// </summary>
        int _albumId = 0;
        MsgPb.AlbumInfo _albumInfo;
        AlbumObj _albumObj;
        void Awake()
        {
            this.InitAllChildren();
            
            UIEventListener.Get(_autoEnterBtn).onClick = OnAutoEnterBtnCLick;
            UIEventListener.Get(_albumPoBtn).onClick = OnIconCLick;
            // Both handlers are registered here and removed only in OnDestroy, so they stay
            // live after Close.
            EventBus.Instance.Add("RefreshModuelView", RefreshModuelView);
            EventBus.Instance.Add("GOLD_RESOURCE_CHANGE", UpdateBreakData);
        }

        void OnDestroy()
        {
            EventBus.Instance.Remove("RefreshModuelView", RefreshModuelView);
            EventBus.Instance.Remove("GOLD_RESOURCE_CHANGE", UpdateBreakData);
        }

        void Start()
        {

        }

        void Update()
        {

        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            // The model must be an AlbumModuleModel; with any other type the as-cast yields null
            // and the field access throws.
            _albumId = (model as AlbumModuleModel).albumId;
            _albumInfo = AlbumManager.Instance.GetAlbumInfoById(_albumId);
            _albumObj = StaticData.GetData<AlbumObj>(_albumId);
            InitView();

            base.Open(model);
        }
       
        public override void Close()
        {
            base.Close();
        }
        
        void InitView()
        {
            _titleName.text = TextCsv.Load(_albumObj.aibum_name);
            _allHeroText.text = TextCsv.Load(_albumObj.aibum_text_desc);
           
            RefreshModuelView();
        }
        void OnAutoEnterBtnCLick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            AlbumManager.Instance.AutoJoin();
        }
        void OnIconCLick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            AlbumManager.Instance.OpenLevelUpView();
        }
        void UpdateBreakData(SimpleEvent se)
        {
            // Skipped unless the panel is OPENED, so a gold change while it is closed neither
            // recounts the red dots nor refreshes.
            if (jalvonia.game.common.ui.ModuleVoAssemble.albumModuleView.State == jalvonia.game.common.ui.model.PanelStateEnum.OPENED)
            {
                AlbumManager.Instance.CountAlbumBreakRedDot();
                RefreshModuelView();
            }
        }
        /// <summary>
        /// The optional event argument lets the same method serve as an event-bus handler and as a
        /// direct call from InitView and UpdateBreakData.
        /// </summary>
        void RefreshModuelView(SimpleEvent se=null)
        {
            // Indexes grid by item position, so the album info must hold at least as many grid
            // entries as there are item views.
            for (int i = 0; i < _itemList.Count; i++)
            {
                _itemList[i].Setdata(_albumInfo.grid[i]);
            }
            _albumItem.SetData(_albumId, _albumInfo.quality);
            int count = AlbumManager.Instance.GetOneAlbumGrade(_albumId);

            _albumGrage.text = TextCsv.Load("UI_album_all_score1","");
            _albumGrage_num.text = count.ToString();

            double value = AlbumManager.Instance.GetOneAlbumAddProperty(_albumInfo.id);
            // One percentage is shown for defence, HP and attack alike; a value of 2.5 gives
            // "+2.5%".
            string text ="+"+value+"%";
            _defAdd.text = text;
            _hpAdd.text = text;
            _atkAdd.text = text;


            AlbumQualityObj power = AlbumManager.Instance.GetQuailtyObj(_albumInfo.id, _albumInfo.quality);
            // Quality 1 or lower shows the plain label; above 1 the star count is appended, so
            // star 2 gives the label followed by "+2".
            if (_albumInfo.quality>1)
            {
                _albumQuailtyText.text = TextCsv.Load("UI_album_shorthand") + "+" + power.album_quality_star;
            }
            else
            {
                _albumQuailtyText.text = TextCsv.Load("UI_album_shorthand");
            }
            _albumQuailtyText.color = HeroCommon.GetQualityColor(power.album_colour);
            _totalGrade.text = TextCsv.Load("UI_album_all_score");

            _totalGrade_num.text = "+"+power.album_quality_value + "%";
            // Takes the last decimal digit of the album id minus one, so id 1023 gives 2, and uses
            // that result to look up the break red dot.
            bool isRedDot = AlbumManager.Instance.GetOneAlbumBreakRedDot(_albumId % 10 - 1);
            RedDotCreater.Instance.SetRedDotState(isRedDot, _albumPoBtn, RedPosition.Top_Right, RedDotType.NormalRed);
        }
        
    }
}

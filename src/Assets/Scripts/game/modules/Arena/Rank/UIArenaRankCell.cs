/*
 * Draws one row of the arena ranking list from a RankData: rank badge or number, background,
 * player name, guild, power, VIP and a hero head. Awake builds the head by instantiating the
 * level-up head prefab under the head frame and attaching UIArenaHeroHead to it. SetData, called
 * by the list, stores the data and refills every field through InitView. A pointer click goes to
 * OnItemClick, which has an empty body.
 */
using game.common;
using game.data;
using game.modules;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Assets.Scripts.game.modules.Arena.Rank
{
    public class UIArenaRankCell : SuperListCell
    {
        private GameObject          _bg;                // 背景图
        private Image               _rankImage;         // 排名图片
        private Text                _rankText;          // 排名字
        private GameObject          _headFrame;		    // 头像框
        private Text                _name;              // 玩家昵称    
        private Text                guild;              // 玩家所属公会
        private Text                _power;             // 战力
        private Text                _vip;				// VIP等级

        private RankData            data;               // 当前项对应绑定的数据
        private UIArenaHeroHead     _heroHead;          // 头像
		
        public UIArenaRankCell() { }

        private void Awake()
        {
            _bg = PublicTools.FindChild(gameObject, "Image_ranking_bg");
            _rankImage = PublicTools.FindChild(gameObject, "Image_ranking_num_image").GetComponent<Image>();
            _rankText = PublicTools.FindChild(gameObject, "Text_ranking_num_text").GetComponent<Text>();
            _headFrame = PublicTools.FindChild(gameObject, "Image_ranking_user");
            // The frame is scaled to 0.9 before the prefab is parented under it, so the head
            // inherits that scale.
            _headFrame.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            _name = PublicTools.FindChild(gameObject, "Text_ranking_user_name").GetComponent<Text>();
            guild = PublicTools.FindChild(gameObject, "Text_ranking_user_st").GetComponent<Text>();
            _power = PublicTools.FindChild(gameObject, "Text_ranking_user_zdl").GetComponent<Text>();
            _vip = PublicTools.FindChild(gameObject, "Text_ranking_four_vip_num").GetComponent<Text>();

            GameObject battleLeverUp = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefab.prefab", null, true);
            // SetParent with false keeps the prefab's own local transform relative to the frame.
            // The component added next finds its children by name inside this prefab.
            battleLeverUp.transform.SetParent(_headFrame.transform, false);
            _heroHead = battleLeverUp.AddComponent<UIArenaHeroHead>();
        }

        private void Start() { }
        private void Update() { }

        // 设置当前项绑定的数据
        public override bool SetData(object _data)
        {
            data = _data as RankData;
            InitView(data);
            // The row is refreshed first, and then base.SetData's result is returned.
            return base.SetData(_data);
        }

        public override void SetSelected(bool _value)
        {
            base.SetSelected(_value);
        }

        // 当前项被点击
        public override void OnPointerClick(PointerEventData eventData)
        {
            OnItemClick();
        }

        // 初始化本地信息
        private void InitView(RankData data)
        {
            // Reactivates the row, so a row that was hidden earlier is shown again.
            gameObject.SetActive(true);

            // The head shows the hero's default fashion icon from config, not a fashion the player
            // has equipped.
            _heroHead.SetHeroData(data.HeroId);
            TextureUtil.SetImageWithPng(_bg, ArenaData.GetRankBgColor(data.Rank), GameUIPath.Common);
            // Ranks up to 3 use an image badge, resized to the sprite's native size once it has
            // loaded. Higher ranks show the number as text, so rank 12 shows "12".
            if (data.Rank <= 3)
            {
                _rankImage.gameObject.SetActive(true);
                _rankText.gameObject.SetActive(false);
                TextureUtil.SetImageWithPng(_rankImage.gameObject, ArenaData.GetRankImage(data.Rank), GameUIPath.Common, () => 
                {
                    _rankImage.SetNativeSize();
                });
            }
            else
            {
                _rankImage.gameObject.SetActive(false);
                _rankText.gameObject.SetActive(true);
                _rankText.text = data.Rank.ToString();
            }

            _name.text = data.Name.ToString();
            guild.text = data.Guild;
            _power.text = data.Power.ToString();
            _vip.text = data.Vip.ToString();
        }

        // 选中项点击事件
        private void OnItemClick()
        { }

        // 请求返回
        private void RetFromtData(byte[] msg)
        {
            
        }
    }
}

/*
 * A popup with one ranked player's details: portrait, name, level, rank, power, guild, sign,
 * points, VIP level and up to six hero heads. Awake caches the text fields and asks
 * GameObjectFactory for six hero head prefabs, and each one is parented under its slot when its
 * callback runs. A head may finish loading before or after Open, so both the load callback and
 * InitView fill a slot once the head and the data are both present. Open sends TrialHideRankView
 * and Close sends TrialShowRankView on the EventBus around the popup's lifetime.
 */
using System;
using System.Collections.Generic;
using System.IO;
using jalvonia.game.common.manager;
using game.common;
using game.common.ui.events;
using game.modules;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.game.modules.Arena.Rank;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;

public class UITrialRankDetail : ViewBase
{
    private GameObject _heroHead;

    private Text _playerName;

    private Text _lv;

    private Text _integral; 

    private Text _rank;

    private Text _power;

    private Text _guild; 

    private Text _sign;

    private Text _vip;

    private GameObject _closeObj;

    private GameObject _bgClickObj;

    private RankDetial detialData;

    private GameObject[] _heroRoot = new GameObject[6];

    /// <summary>
    /// Sized to six from the start so the callbacks can assign by slot index in any order.
    /// </summary>
    private List<GameObject> _headObjList = new List<GameObject>(new GameObject[6]);

    private void Awake()
    {
		_heroHead = PublicTools.FindChild(base.gameObject, "Image_ranking_hero_head");
        _playerName = PublicTools.FindChild(base.gameObject, "Text_ranking_user_name").GetComponent<Text>();
        _lv = PublicTools.FindChild(base.gameObject, "Text_dj_num").GetComponent<Text>();
        _rank = PublicTools.FindChild(base.gameObject, "Text_pm_num").GetComponent<Text>();
        _power = PublicTools.FindChild(base.gameObject, "Text_zdl_num").GetComponent<Text>();
        _guild = PublicTools.FindChild(base.gameObject, "Text_st_name").GetComponent<Text>();
        _sign = PublicTools.FindChild(base.gameObject, "Text_xy").GetComponent<Text>();
        _integral = PublicTools.FindChild(base.gameObject, "Text_jf_num").GetComponent<Text>();
        _vip = PublicTools.FindChild(base.gameObject, "Text_num").GetComponent<Text>();

        _closeObj = PublicTools.FindChild(base.gameObject, "btn_ranking_close");
		// The close button and the background panel share one handler.
		UIEventListener.Get(_closeObj).onClick = OnCloseClick;

        _bgClickObj = PublicTools.FindChild(base.gameObject, "Panel_Click");
        UIEventListener.Get(_bgClickObj).onClick = OnCloseClick;

        for (int i = 0; i < _heroRoot.Length; i++)
        {
            int index = i + 1;
            _heroRoot[i] = PublicTools.FindChild(base.gameObject, "Image_ranking_hero_" + index);
        }

        // Heads load through a callback, so each entry of _headObjList stays null until the
        // load for its slot has finished.
        for (int i = 0; i < _heroRoot.Length; i++)
        {
            // Copied for each iteration so each callback fills its own slot rather than reading
            // the shared loop variable.
            int index = i;
            GameObjectFactory.Instance.GetGameObject(Path.Combine("Assets/Prefabs/GUI/", "UIHeroLeverUPPrefab.prefab"), (GameObject go) =>
            {
                go.AddComponent<UIArenaHeroHead>();
                go.transform.SetParent(_heroRoot[index].transform, false);
                go.SetActive(false);
                _headObjList[index] = go;
                // detialData is only set in Open, so a head that loads earlier stays hidden until
                // InitView shows it.
                if (detialData != null && index < detialData.heroDataList.Count)
                {
                    go.SetActive(true);
                    go.GetComponent<UIArenaHeroHead>().SetHeroDetialData(detialData.heroDataList[index]);
                }
            }, true);
        }
    }

	void Start () {
	
	}
	
	void Update () {
	
	}

    public override void Open(PanelModelBase model)
    {
        // Must be set before InitView, which reads it for every field.
        detialData = model as RankDetial;

        // Hides the rank list while the detail is open; Close sends the matching show event.
        EventBus.Instance.Dispatch("TrialHideRankView");

        InitView();
        base.Open(model);
    }

    public override void Close()
    {
        // Sent before the base close, restoring the rank list that Open hid.
        EventBus.Instance.Dispatch("TrialShowRankView");
        base.Close();
    }

    private void InitView()
    {
        TextureUtil.SetImageWithPng(_heroHead, detialData.iconName, GameUIPath.GoodsIcon);

        // Up to six heroes are shown and the extra slots are hidden; heads that have not loaded
        // yet are filled when their load finishes.
        for (int i = 0; i < 6; i++)
        {
            if (_headObjList[i] == null) continue;
            if (i < detialData.heroDataList.Count)
            {
                _headObjList[i].SetActive(true);
                _headObjList[i].GetComponent<UIArenaHeroHead>().SetHeroDetialData(detialData.heroDataList[i]);
            }
            else
            {
                _headObjList[i].SetActive(false);
            }
        }

        _sign.text = detialData.sign;
        _playerName.text = detialData.name;
        _lv.text = detialData.lv.ToString();
        _rank.text = detialData.rank.ToString();
        _power.text = detialData.power.ToString();
        _guild.text = detialData.guild;
        _integral.text = detialData.integral.ToString();
        _vip.text = detialData.vipLevel.ToString();
    }

    private void OnCloseClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);

        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.TrialRankDetail);
    }
}

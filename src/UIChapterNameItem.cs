/*
 * A chapter title on the world map. SetChpaterName shows the name and greys the title background
 * when CampaignDataManager has no server record for the chapter. A click checks that same record
 * for ChapterId. If the record is found, the click sends the events that hide the chapter names
 * and show the info view. It then builds a WorldChapterCellModel from the static chapter row and
 * the server star count, and opens the chapterInfo panel with it. If no record is found, the click
 * shows a blocked-chapter tip.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using game.modules;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using game.CsvObj;

public class UIChapterNameItem : MonoBehaviour {
    Text _chapterName;
    /// <summary>
    /// Set from outside. The click handler reads this field, while SetChpaterName reads data.ID
    /// instead, so the two must name the same chapter for the grey state and the click result to
    /// agree.
    /// </summary>
    public int ChapterId;
    Image Image_map_title_bg;
    Material _grayMaterial;
    void Awake() {
        _chapterName = PublicTools.FindChild(gameObject, "Text_map_title_name").GetComponent<Text>();
        Image_map_title_bg = PublicTools.FindChild(gameObject, "Image_map_title_bg").GetComponent<Image>();
        UIEventListener.Get(gameObject).onClick = OnChapterOnClick;
    }
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// 设置章节名称
    /// </summary>
    public void SetChpaterName(CustomeChapterObj data) {
        // Called again whenever the chapter's state needs redrawing, so each call sets the
        // material in both the locked and the unlocked case.
        _chapterName.text = data.chapter_name;
        // One grey material is created for a locked chapter and reused on later calls. Clearing the material
        // restores the default look once the chapter opens.
        if (CampaignDataManager.Instance.GetNormalChapterInfoById(data.ID) == null)
        {
            if (_grayMaterial == null)
                _grayMaterial = new Material(Shader.Find("Custom/UI/GrayMask"));
            Image_map_title_bg.material = _grayMaterial;
            // Sets the shader flag on every call, so a reused material always shows the grey
            // state.
            Image_map_title_bg.material.SetFloat( "_ShowGrayState" , 1f );
        } else
        {
            Image_map_title_bg.material = null;
        }
    }

    public void OnChapterOnClick(GameObject go) {
        // The server chapter record acts as the unlock test. The same lookup is repeated below to
        // read star_num.
        if (CampaignDataManager.Instance.GetNormalChapterInfoById(ChapterId) != null) {
            EventBus.Instance.Dispatch("showChapterInfoView");
            EventBus.Instance.Dispatch("hideChapterName");
            retChapter chapterInfo = CampaignDataManager.Instance.GetNormalChapterInfoById(ChapterId);
            CustomeChapterObj ccd = StaticData.GetData<CustomeChapterObj>(ChapterId);
            WorldChapterCellModel wccm = new WorldChapterCellModel();
            // Three stars per level. For example, a chapter with 4 levels gives TotalStar 12.
            wccm.TotalStar = ccd.chapter_levels.Length * 3;
            wccm.CurStar = chapterInfo.star_num;
            wccm.ChapterInfoData = ccd;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.chapterInfo, wccm);
        } else
        {
            // Shows the text with ID "Tips_chapter_block" for a chapter that has no server record.
            AlertPup.Instance().AlertOfTextID("Tips_chapter_block");
        }
    }
}

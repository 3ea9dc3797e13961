/*
 * One cell of the world map's chapter list. Awake caches the cell's widgets. SuperList then passes
 * in a WorldChapterData, which fills in the star count, the name and the locked shade. A click
 * either opens that chapter's info panel through the event bus or shows a locked-chapter tip.
 */
using System;
using UnityEngine;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.publicTools;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules;
using game.CsvObj;

//  WordMap 章节列表单元格
public class WorldChapterCell : SuperListCell
{

    private Image _chapterBg;
    private Text _chapterStar;
    private GameObject _chapterMask;
    private Text _chapterName;
    private int _chapterId;
    private WorldChapterData _worldChapterData;
    private Button _button;
    private int totalStar = 0;
    private CustomeChapterObj _chapterObj;

    // Use this for initialization
    void Awake()
    {
        _chapterBg = PublicTools.FindChild(gameObject, "Image_map_picture").GetComponent<Image>();
        _chapterMask = PublicTools.FindChild(gameObject, "Image_map_chapter_shade");
        _chapterStar = PublicTools.FindChild(gameObject, "Text_map_level_star_num").GetComponent<Text>();
        _chapterName = PublicTools.FindChild(gameObject, "Text_map_chapter_name").GetComponent<Text>();
        _button = transform.GetComponent<Button>();

    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// The cell's widgets are filled before the data is handed to the base cell.
    /// </summary>
    public override bool SetData(System.Object _data)
    {
        _worldChapterData = _data as WorldChapterData;
        SetItemData(_worldChapterData);
        return base.SetData(_data);
    }
    public override void SetSelected(bool _value)
    {

        base.SetSelected(_value);
    }
    public override void OnPointerClick(PointerEventData eventData)
    {
        OpenChapterInfoView();
    }

    #region 私有方法
    private void SetItemData(WorldChapterData data)
    {
        _chapterId = data.Chapterdata.ID;
        // Each level is worth three stars. For example, 8 levels gives 24, so a chapter with 5
        // stars shows "5/24".
        totalStar = data.Chapterdata.chapter_levels.Length * 3;
        _chapterStar.text = string.Format(data.ChapterCurStar + "/" + totalStar);
        _chapterName.text = data.Chapterdata.chapter_name;
        _chapterObj = data.Chapterdata;
        if (data.IsOpen)
        {
            _chapterMask.SetActive(false);  //此条章节已经开启
        }
        else
        {
            _chapterMask.SetActive(true);   //此章节没有开启
        }

    }

    private void OpenChapterInfoView()
    {
        // Openness is checked again against the live campaign data here, not read from the IsOpen
        // flag stored when the list was built.
        if (CampaignDataManager.Instance.GetNormalChapterInfoById(_chapterId) != null)
        { //章节开放
            WorldChapterCellModel panelData = new WorldChapterCellModel();
            panelData.CurStar = _worldChapterData.ChapterCurStar;
            panelData.TotalStar = totalStar;
            panelData.ChapterInfoData = _chapterObj;

            // Opening the info panel is wrapped in an action sent as the second data item of the
            // enterRegion event. It runs only when a listener of that event calls it.
            Action func = () =>
            {
                // Sent before the panel opens, so the map view hides its main UI and markers
                // first.
                EventBus.Instance.Dispatch("showChapterInfoView");
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.chapterInfo, panelData);
            };
            SimpleEvent evt = new SimpleEvent("enterRegion");
            evt.data = new object[] { null, func };
            EventBus.Instance.Dispatch(evt);
            // Hides the map's chapter-name labels while the transition runs.
            EventBus.Instance.Dispatch("hideChapterName");
        }
        else
        {
            AlertPup.Instance().AlertOfTextID("Tips_chapter_block");
        }

    }

    #endregion
}

/*
 * Contains a chapter-description item, an empty UILevelContent component and a small helper class.
 * While enabled, UILevelDesItem switches the scene to flat ambient lighting and loads role model
 * ModelId into a holder that starts inactive. On each frame it keeps the model idle and fires
 * UpdateBubbleText every 6.5 seconds of real time. UiLevelDesLogic keeps the selected chapter id
 * and answers text and animation queries from CampaignDataManager.
 */
using AssemblyCSharp;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using game.common;
using game.common.roleFactory;
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
public class UILevelContent : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}

namespace game.modules.campaign.newsript
{
public class UILevelDesItem : MonoBehaviour
{

    private void Awake()
    {
        MonBehaviourExtension.InitAllChildren(this);
        EventBus.Instance.Add("ChapterTypeConst SelectCapter", new System.Action<SimpleEvent>(this.SelectChapter));
        this._logic = new UiLevelDesLogic();
        this.mCamera.depth = 0f;
        ModelObj data = StaticData.GetData<ModelObj>(UILevelDesItem.ModelId);
        // RoleFactory gets the model data and AddModelHolder as a callback. The model is attached
        // whenever that callback runs, and roleController stays null until then.
        RoleFactory.Instance.GetRole<RoleController>(data, AnimationClipType.ui, new System.Action<GameObject>(this.AddModelHolder), false);
        this._mModelHolder.SetActive(false);
    }

    private void OnEnable()
    {
        // Saves the current ambient intensity so OnDisable can put it back. OnDisable restores
        // only the intensity, not the mode or colour set here.
        this.LastAmbientIntensity = RenderSettings.ambientIntensity;
        RenderSettings.ambientIntensity = 0.7f;
        RenderSettings.ambientMode = AmbientMode.Flat;
        RenderSettings.ambientLight = new Color(0.43529412f, 0.34117648f, 0.31764707f);
    }

    private void OnDisable()
    {
        RenderSettings.ambientIntensity = this.LastAmbientIntensity;
    }

    private void Start()
    {
        this._init();
        this._curTime = Time.realtimeSinceStartup;
    }

    private void OnDestroy()
    {
        EventBus.Instance.Remove("ChapterTypeConst SelectCapter", new System.Action<SimpleEvent>(this.SelectChapter));
    }

    private void Update()
    {
        // realtimeSinceStartup ignores Time.timeScale, so the 6.5-second interval runs even while
        // game time is paused. _curTime is first set in Start.
        if (Time.realtimeSinceStartup - this._curTime >= 6.5f)
        {
            this._curTime = Time.realtimeSinceStartup;
            this.UpdateBubbleText();
        }
        // Whenever the model's animation stops, idle is played again, so any finished clip returns
        // to idle.
        if (this.roleController != null && this.roleController.Anim != null && !this.roleController.Anim.isPlaying)
        {
            this.roleController.PlayAnim("idle");
        }
    }

    private void _init()
    {
    }

    private void SelectChapter(SimpleEvent e)
    {
    }

    private void UpdateBubbleText()
    {
    }

    private void AddModelHolder(GameObject obj)
    {
        this.roleController = obj.GetComponent<RoleController>();
        // Parents the loaded model under the holder and resets its local position and scale so it
        // sits at the holder's origin.
        obj.transform.SetParent(this._mModelHolder.transform, false);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
    }

    private IEnumerator SwitchText()
    {
        yield break;
    }

    private float LastAmbientIntensity;

    [UIChild("ChapterHolder")]
    private GameObject _objDes;
    [UIChild("chapter_des_text")]
    private Text _text;
    [UIChild("chapter_des_text_bg")]
    private Image _mImg;
    [UIChild("chapter_model_image")]
    private RawImage _mImage;
    [UIChild("ChatperCamera")]
    private Camera mCamera;
    [UIChild("Chapter_model_holer")]
    private GameObject _mModelHolder;
    [UIChild("Chapter_obj")]
    private Animation chapterObj;
    [UIChild("chapte_text_box")]
    private Animation chapteTextBox;

    private UiLevelDesLogic _logic;

    private float _curTime;

    private int _bubbleTextIndex;

    private int _desIndex;

    private const float ReplcaeTime = 6.5f;

    private RoleController roleController;

    private const int ModelId = 1016;

    private string testboxOut = "Kasumi_Pve_Novice_testbox_out";

    private string testboxIn = "Kasumi_Pve_Novice_testbox_in";
}

public class UiLevelDesLogic
{
    public UiLevelDesLogic()
    {
    }

    public void SetSelcetChapter(int chapterId)
    {
        this._mCurChapterId = chapterId;
    }

    /// <summary>
    /// Returns true only when the selected chapter is the current chapter, the pass conditions hold
    /// and the difficulty is normal.
    /// </summary>
    public bool IsShowChapterText()
    {
        bool conditionsPassed = CampaignDataManager.Instance.IsConditionsPassLevel();
        bool isCurChapter = CampaignDataManager.Instance.GetCurChapterInfo().chapterid == this._mCurChapterId;
        bool isNormalDiff = CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NormalDiff;
        return isCurChapter && conditionsPassed && isNormalDiff;
    }

    public string[] GetLevelText()
    {
        return CampaignDataManager.Instance.GetCurChapterText();
    }

    public string[] GetAnimation()
    {
        return CampaignDataManager.Instance.GetCurAnimation();
    }

    private int _mCurChapterId;
}
}

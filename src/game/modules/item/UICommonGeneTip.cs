/*
 * Defines the data for a gene tip and the script that fills it in and places it. InitData starts a
 * coroutine that hides the tip and fills in the name, level, description, icon and lock from the
 * gene's static data. The coroutine then waits to the end of the frame, and SetPos places the tip
 * beside the target transform and makes it visible.
 */
using Assets.Scripts.game.common.ui;
using game.modules.hero;
using lib.fit;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.item
{
    /// <summary>
    /// Carries the gene to show, plus the canvas and the transform that the tip is positioned
    /// against.
    /// </summary>
    public class UICommonGeneTipModel : jalvonia.game.common.ui.model.PanelModelBase
    {
        public int geneId;
        public int geneLevel;
        public bool isLock;
        public Canvas GeneRootCanvas;
        public Transform GeneTransform;
    }
}

public class UICommonGeneScript : MonoBehaviour
{
    [UIChild("Text_name")]
    private Text _gene_name;
    [UIChild("Text_lv_num")]
    private Text _gene_level;
    [UIChild("Text_introduction")]
    private Text _gene_desc;
    [UIChild("Image_gene_icon")]
    private GameObject _gene_icon;
    [UIChild("Image_gene_zhezhao")]
    private GameObject _gene_lock;
    [UIChild("Image_gene_frame")]
    private Image _gene_icon_kuang;

    /// <summary>
    /// Alpha stays 0 from InitView until SetPos succeeds; if the point conversion fails, the tip
    /// stays invisible.
    /// </summary>
    private CanvasGroup _cg;
    void Awake()
    {
        this.InitAllChildren();
        _cg = this.transform.GetComponent<CanvasGroup>();
    }

    void Start()
    {
    }

    void Update()
    {
    }

    public void InitData(game.modules.item.UICommonGeneTipModel data)
    {
        StartCoroutineManager.Start(InitView(data));
    }

    private void SetPos(game.modules.item.UICommonGeneTipModel data)
    {
        //坐标转换
        Canvas canvas = data.GeneRootCanvas;
        // Converts the world position to screen space through the canvas camera, then to a point
        // local to the canvas rect.
        Vector3 worldpos = canvas.worldCamera.WorldToScreenPoint(data.GeneTransform.position);
        Vector2 pos;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.GetComponent<RectTransform>(), worldpos, canvas.worldCamera, out pos))
        {
            RectTransform trGene = data.GeneTransform as RectTransform;
            RectTransform trTip = (this.transform as RectTransform);

            // Shifts the point by the pivot difference: with a gene pivot y of 0.5, a tip pivot y
            // of 0 and a gene height of 100, pos.y drops by 50.
            pos.x = pos.x + trGene.rect.width * (trTip.pivot.x - trGene.pivot.x);
            pos.y = pos.y + trGene.rect.height * (trTip.pivot.y - trGene.pivot.y);

            // Room needed on a side: half the gene, plus the whole tip, plus a margin of 5 units.
            float height = trGene.rect.height/2  + trTip.rect.height+5f;
            float width = trGene.rect.width/2 + trTip.rect.width+5f;

            // Chooses above when there is room above and the tip fits when centered horizontally;
            // otherwise left, then right, and below as the fallback.
            if (ScreenFit.DevelopHeigh/2 - pos.y > height && ScreenFit.DevelopWidth / 2 + pos.x > trTip.rect.width / 2 && ScreenFit.DevelopWidth / 2 - pos.x > trTip.rect.width / 2)
            {
                //上
                pos.y += (trGene.rect.height + trTip.rect.height) / 2;
            }
            //左
            else if (ScreenFit.DevelopWidth / 2 + pos.x > width)
            {
                pos.x = pos.x - (trGene.rect.width + trTip.rect.width) / 2;
                pos.y = pos.y - (Mathf.Abs(trGene.rect.height - trTip.rect.height) / 2);

                // If the tip would reach past the bottom edge, it is moved up by its own height.
                if (ScreenFit.DevelopHeigh/2 + pos.y + trGene.rect.height/2 < trTip.rect.height)
                {
                    pos.y += trTip.rect.height;
                }
            }

            //右
            else if (ScreenFit.DevelopWidth / 2 - pos.x > width)
            {

                pos.x = pos.x + (trGene.rect.width + trTip.rect.width) / 2;
                pos.y = pos.y - (Mathf.Abs(trGene.rect.height - trTip.rect.height) / 2);

                if (ScreenFit.DevelopHeigh/2 + pos.y + trGene.rect.height/2 < trTip.rect.height)
                {
                    pos.y += trTip.rect.height;
                }
            }
            else
            {
                pos.y -= (trGene.rect.height + trTip.rect.height) / 2;
            }
            Vector3 pos3 = new Vector3(pos.x, pos.y, -1000f);
            RectTransform tip = this.transform as RectTransform;
            tip.anchoredPosition3D = pos3;
            _cg.alpha = 1;
        }
    }

    private IEnumerator InitView(game.modules.item.UICommonGeneTipModel data)
    {
        this._cg.alpha = 0;
        GeneObj geneObj = StaticData.GetData<GeneObj>(data.geneId);
        _gene_name.text = TextCsv.Load(geneObj.gene_big_name);
        // Only main genes get the color of their gene type; all others are white.
        if (geneObj.is_main == true)
        {
            _gene_name.color = HeroCommon.GetGeneTextColor((GeneEnum)geneObj.gene_type);
        }
        else
        {
            _gene_name.color = Color.white;
        }
        _gene_level.text = data.geneLevel.ToString();
        _gene_desc.text = TextCsv.Load(geneObj.gene_big_desc);
        TextureUtil.SetImageWithPng(_gene_icon, geneObj.gene_icon, game.modules.GameUIPath.Gene, null);
        _gene_icon_kuang.color = HeroCommon.GetGeneBtnColor((GeneEnum)geneObj.gene_type);
        _gene_icon_kuang.gameObject.SetActive(false);
        _gene_lock.SetActive(data.isLock);
        // Waits until the end of the frame so that SetPos reads rect sizes after this frame's
        // layout has taken in the filled content.
        yield return utils.Yielders.EndOfFrame;
        SetPos(data);
    }
}

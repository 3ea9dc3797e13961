/*
 * One row of the trial ranking list. Awake caches the child widgets once, and each SetData casts
 * the row object to TrialRankData and redraws. The background follows the rank through ArenaData.
 * Ranks up to 3 get a rank image and the rest a number, followed by floor count, score, name and
 * VIP level.
 */
using game.common;
using game.modules;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.publicTools;

public class UITrialRankItemCell : SuperListCell
{
	private GameObject[] _lineArr = new GameObject[3];

	private GameObject _bg;
	private Image _rankImage;
	private Text _rankText;

	private GameObject _headFrame;
	private Text _name;
	private Text guild;
	private Text _power;
	private Text _vip;

	private GameObject _clickObj;
	private Text _floorNum;
	private Text _scoreNum;

	private GameObject _heroHead;

	private void Awake()
	{
		_bg = PublicTools.FindChild(base.gameObject, "Image_ranking_bg");

		for (int i = 0; i < _lineArr.Length; i++)
		{
			_lineArr[i] = PublicTools.FindChild(base.gameObject, "Image_ranking_line" + (i + 1));
		}

		_rankImage = PublicTools.FindChild(base.gameObject, "Image_ranking_num_image").GetComponent<Image>();
		_rankText = PublicTools.FindChild(base.gameObject, "Text_ranking_num_text").GetComponent<Text>();

		_headFrame = PublicTools.FindChild(base.gameObject, "Image_ranking_user");

		_name = PublicTools.FindChild(base.gameObject, "Text_ranking_user_name").GetComponent<Text>();
		_vip = PublicTools.FindChild(base.gameObject, "Text_ranking_vip_num").GetComponent<Text>();

		_floorNum = PublicTools.FindChild(base.gameObject, "Text_ranking_user_jrcs").GetComponent<Text>();
		_scoreNum = PublicTools.FindChild(base.gameObject, "Text_ranking_user_jrjf").GetComponent<Text>();

		_heroHead = PublicTools.FindChild(base.gameObject, "HeroHead");
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

    TrialRankData data;

    public override bool SetData(object _data)
    {
        // The row is drawn from the cast data before the object is passed on to the base class.
        data = _data as TrialRankData;
		InitView();
        return base.SetData(_data);
    }

    private void InitView()
    {
        base.gameObject.SetActive(true);

        TextureUtil.SetImageWithPng(_heroHead, data.headIcon, GameUIPath.GoodsIcon);

        TextureUtil.SetImageWithPng(_bg, ArenaData.GetRankBgColor(data.Rank), GameUIPath.Common);

        // Any rank of 3 or lower, including 0, uses the image path; rank 2 shows its image, while
        // rank 4 shows the text 4.
        if (data.Rank <= 3)
        {
            _rankImage.gameObject.SetActive(true);
            _rankText.gameObject.SetActive(false);

            // SetNativeSize runs in the callback given to SetImageWithPng, so the size follows the
            // newly set image.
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

        _floorNum.text = data.floorNum.ToString();
        _scoreNum.text = data.score.ToString();

        _name.text = data.Name.ToString();
        _vip.text = data.vip.ToString();
    }
}

/*
 * Fills in a hero name label for the embattle screen. Awake finds the name text and two images
 * among the children by name, so it must run before ShowNameAndCareer. That method reads the hero
 * by id from HeroDataManager, shows its name, and loads a career icon and a background chosen from
 * the career.
 */
using game.modules;
using jalvonia.game.common.manager;
using UnityEngine;
using UnityEngine.UI;

public class UIEmbattleNameItem : MonoBehaviour
{
	private Text _nameText;

	private Image _professionImage;

	private Image _bg;

	private void Awake()
	{
		this._nameText = this.transform.Find("Text_embattle_heroname").GetComponent<Text>();
		this._professionImage = this.transform.Find("Image_embattle_heroname").GetComponent<Image>();
		this._bg = this.transform.Find("Image_embattle_heroname_bg").GetComponent<Image>();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void ShowNameAndCareer(int id)
	{
		this._nameText.text = HeroDataManager.Instance.HeroDataDic[id].heroObj.name;
		int career = HeroDataManager.Instance.HeroDataDic[id].heroObj.career;
		// The icon name is built from the career number, so career 3 loads "hero_career_3".
		TextureUtil.SetImageWithPng(this._professionImage.gameObject, "hero_career_" + career, GameUIPath.Common, null);
		TextureUtil.SetImageWithPng(this._bg.gameObject, EmbattleCommon.GetHeroCareerBgIconName(career), GameUIPath.Common, null);
	}
}

/*
 * Shows one ranked player's level, name and head image; Awake binds the tagged child fields and
 * SetData fills them from a PlayerSimpleInfo.
 */
using game.modules;
using game.modules.ranking;
using UnityEngine;
using UnityEngine.UI;

public class UIRankPlayerSimpleInfo : MonoBehaviour
{
    [UIChild("Text_lv_num")]
    private Text m_PlayerLv;

    [UIChild("Text_name")]
    private Text m_PlayerName;

    [UIChild("Image_head")]
    private GameObject m_HeadImg;

    private void Awake()
    {
        MonBehaviourExtension.InitAllChildren(this);
    }

    private void Init(PlayerSimpleInfo data)
    {
        m_PlayerLv.text = data.Lv.ToString();
        m_PlayerName.text = data.Name;
        // The head icon id is looked up in the UserHeadObj static table, and that row's image name
        // is loaded into the head object.
        TextureUtil.SetImageWithPng(m_HeadImg, StaticData.GetData<UserHeadObj>(data.HeadIcon).user_head_icon, GameUIPath.GoodsIcon, null);
    }

    public void SetData(PlayerSimpleInfo data)
    {
        Init(data);
    }
}

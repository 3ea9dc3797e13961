/*
 * Displays one main scene entry as a tab button: Awake binds the child widgets, and SetData then
 * fills the normal, selected and lock labels, toggles the lock panel and loads the scene's index
 * image into the background.
 */
using jalvonia.game.common.ui.tabButton;
using jalvonia.utils;
using game.common.config;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.gamemain
{
    public class WidgetSelectSceneItem : TabButton
    {

        MainSceneObj m_mainSceneObj;

        [UIChild("Image_select_bg")]
        GameObject m_bg;

        [UIChild("Text_normal_name")]
        Text m_textNormal;
        [UIChild("Text_select_name")]
        Text m_textSelect;
        [UIChild("Text_lock_name")]
        Text m_textLock;

        [UIChild("Panel_lock")]
        GameObject m_goLock;

        protected override void Awake()
        {
            base.Awake();
            this.InitAllChildren();
        }

        public void SetData(MainSceneObj mainSceneObj,bool isUnlock)
        {
            m_mainSceneObj = mainSceneObj;
            // A locked entry shows no name in either label; only the lock text and the lock panel
            // describe it.
            m_textNormal.text = isUnlock ? TextCsv.Load(m_mainSceneObj.name) : string.Empty;
            m_textSelect.text = m_textNormal.text;
            m_textLock.text = mainSceneObj.unlockAlert;
            m_goLock.SetActive(!isUnlock);

            TextureUtil.SetImageWithJpg(m_bg, m_mainSceneObj.index_image_name, GameUIPath.LevelMap);
        }
    }
}

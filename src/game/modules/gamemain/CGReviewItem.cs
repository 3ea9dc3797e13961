/*
 * Shows one CG entry in the review list. SetData stores a VideoObj, shows either the lock overlay
 * or the play icon from its isUnlock flag, and loads its index image as the background. A click on
 * a locked entry shows the record's unlockAlert text; a click on an unlocked one plays its file
 * full screen.
 */
using UnityEngine;
using jalvonia.game.common;
using game.modules.share;

namespace game.modules.gameMain
{
    public class CGReviewItem : MonoBehaviour
    {
        [UIChild("Image_zhezhao")]
        private GameObject m_goLock;

        [UIChild("Image_bofang ")]
        private GameObject m_play;

        [UIChild("Image_animationBG")]
        private GameObject m_bg;

        private VideoObj m_videoObj;

        private void Awake()
        {
            this.InitAllChildren();
            PointerClickComponent.Get(gameObject).OnClick = OnClick;
        }

        private void OnClick(GameObject obj)
        {
            // Clicks that arrive before SetData has run do nothing.
            if (m_videoObj == null)
                return;

            if (!m_videoObj.isUnlock)
            {
                AlertPup.Instance().Alert(m_videoObj.unlockAlert);
                return;
            }

            string path = m_videoObj.file_name_and_postfix;
            // CancelOnInput lets a touch end playback, and AspectFit keeps the video's aspect
            // ratio with black bars around it.
            Handheld.PlayFullScreenMovie(path, Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);
        }

        public void SetData(VideoObj videoObj)
        {
            m_videoObj = videoObj;
            bool isUnlock = videoObj.isUnlock;
            m_goLock.SetActive(!isUnlock);
            m_play.SetActive(isUnlock);
            TextureUtil.SetImageWithPng(m_bg, m_videoObj.index_image_name, GameUIPath.Info, null);
        }
    }
}

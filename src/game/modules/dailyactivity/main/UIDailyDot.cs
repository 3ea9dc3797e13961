/*
 * Turns a dot's Image_show child on or off through SetDot; InitAllChildren binds that child in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.dailyactivity.main
{
    public class UIDailyDot : MonoBehaviour
    {
        [UIChild("Image_show")]
        private GameObject _showImage;

        void Awake()
        {
            this.InitAllChildren();
        }
        public void SetDot(bool value)
        {
            _showImage.SetActive(value);
        }
    }
}

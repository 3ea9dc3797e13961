using UnityEngine;

namespace game.modules.album
{
    /// <summary>
    /// Page indicator dot that only toggles its selected image.
    /// </summary>
    public class UIAlbumMainPoint : MonoBehaviour
    {
        [UIChild("Image_xuanzhong")]
        private GameObject _openImage;

        // Use this for initialization
        void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
        }

        void Start()
        {
           
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="isShow"></param>
        public void SetData(bool isShow)
        {
            _openImage.SetActive(isShow);
        }
    }
}

/*
 * Shows one album's icon at a given quality. The icon name comes from the album's config, and the
 * frame sprite is "equip_icon_frame" followed by the album_colour that AlbumManager reports for
 * that album and quality.
 */
using UnityEngine;

namespace game.modules.album
{
    public class UIAlbumItem : MonoBehaviour
    {
        [UIChild("Image_goods")]
        private GameObject _icon;
        [UIChild("Image_goods_frame")]
        private GameObject _frame;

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

        public void SetData(int albumId, int qualityId)
        {
            AlbumObj albumObj = StaticData.GetData<AlbumObj>(albumId);
            TextureUtil.SetImageWithPng(_icon, albumObj.aibum_icon_name, GameUIPath.GoodsIcon);
            TextureUtil.SetImageWithPng(_frame, "equip_icon_frame" + AlbumManager.Instance.GetQuailtyObj(albumId, qualityId).album_colour);
        }
    }
}

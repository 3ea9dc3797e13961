/*
 * Fills one name and value row for a star stone. When isMain is set, the row shows the stone's
 * main property; otherwise it shows the Itemprop given in SetData. SetData stores both values and
 * calls Refresh, which subclasses override to add more text.
 */
using game.common.info.data;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.hero
{
    public class HeroXingYunStonePropertyItem : MonoBehaviour
    {
        public Text Name;
        public Text Value;
        /// <summary>
        /// A main row reads only mStone, so its prop may be null; a sub row reads only mProp.
        /// </summary>
        public bool isMain;

        protected Itemstone mStone;
        protected MsgPb.Itemprop mProp;

        private void Awake()
        {
            this.InitAllChildren();
        }

        public void SetData(Itemstone stone, MsgPb.Itemprop prop)
        {
            mStone = stone;
            mProp = prop;
            Refresh();
        }

        public virtual void Refresh()
        {
            if(isMain)
            {
                Value.text = mStone.MainPropDesc();
                Name.text = mStone.PropName();
            }
            else
            {
                Value.text = mProp.SubPropDesc();
                Name.text = mProp.PropName();
            }
        }
    }
}

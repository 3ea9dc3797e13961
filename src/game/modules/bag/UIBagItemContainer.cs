/*
 * List cell that passes its data and selection state to a child BagItemCell. On a 3D touch it
 * sends Cell3DTouch, with itself, up the hierarchy when dch is set.
 */
using Assets.Scripts.lib.superList;
using game.common;
using game.common.info.data;
using game.modules.bag;
using UnityEngine;
using UnityEngine.EventSystems;
using utils;

namespace game.modules.bag {
    public class UIBagItemContainer : SuperListCell, IEventSystemHandler, I3DTouchEventHandler {
        [UIChild("UIGoodsPrefabNew")] private BagItemCell _itemCell;

        private void Awake() {
            this.InitAllChildren();
        }

        public override bool SetData(object _data) {
            _itemCell.SetData(_data);
            return base.SetData(_data);
        }

        public override void SetSelected(bool _value) {
            base.SetSelected(_value);
            _itemCell.SetSelected(_value);
        }

        public void OnThreeDTouch() {
            if (dch != null) {
                // DontRequireReceiver keeps this quiet when no parent handles Cell3DTouch.
                SendMessageUpwards("Cell3DTouch", this, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}

/*
 * Component whose one public method shows the localized tip keyed Tips_item_wnsp01 through the
 * shared alert popup.
 */
using UnityEngine;
using UnityEngine.UI;
using MsgPb;
using jalvonia.game.common.manager;

namespace game.modules.hero
{
    public class ExchangeDebrisViewSuccess : MonoBehaviour
    {

        public ExchangeDebrisViewSuccess()
        {

        }

        public void NotifySuccess()
        {
            AlertPup.Instance().AlertOfTextID("Tips_item_wnsp01");
        }

    }
}

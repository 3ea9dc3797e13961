/*
 * Slider whose pointer-down, move and drag overrides skip the base handlers, so clicks, navigation
 * and dragging leave its value unchanged.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.modules.guild
{
    public class GuildSlider : Slider
    {
        public override void OnPointerDown(PointerEventData eventData)
        {

        }

        public override void OnMove(AxisEventData eventData)
        {
            
        }

        public override void OnDrag(PointerEventData eventData)
        {

        }
    }
}

/*
 * Wraps one star item of a level-finish display and switches it between a lit state and a gray
 * state. The constructor finds the child objects and stores the label's starting color. SetValid
 * shows the item and toggles the lit star and particle children. When the item is valid, SetValid
 * also plays the animation and a sound, then calls back after half a second.
 */
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superTween;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle
{
    public class StarLevelItem
    {
        public GameObject gameObject;

        Animation anim;

        GameObject Image_finish_star1;
        Text Text_finish_star1_content;
        GameObject gray_star;
        GameObject star_lizi2;
        GameObject star_lizi;

        Color _color;
        Color _grayColor = new Color(0.84f, 0.84f, 0.84f);

        public StarLevelItem(GameObject go)
        {
            gameObject = go;

            // The last character of the object's name chooses the label child, so an object named
            // Star2 looks for Text_finish_star2_content. The lit image is found by a fixed name.
            string name = gameObject.name.Substring(gameObject.name.Length - 1, 1);
            Image_finish_star1 = PublicTools.FindChild(gameObject, "Image_finish_star1");
            string txtName = string.Format("Text_finish_star{0}_content", name);
            Text_finish_star1_content = PublicTools.FindChild(gameObject, txtName).GetComponent<Text>();
            gray_star = PublicTools.FindChild(gameObject, "gray_star");
            star_lizi2 = PublicTools.FindChild(gameObject, "star_lizi2");
            star_lizi = PublicTools.FindChild(gameObject, "star_lizi");

            anim = gameObject.GetComponent<Animation>();

            // The prefab's label color is saved so that a valid star can restore it after it has
            // been grayed.
            _color = Text_finish_star1_content.color;
        }

        public void SetValid(bool valid, System.Action callBack)
        {
            gameObject.SetActive(true);

            Image_finish_star1.SetActive(valid);
            gray_star.SetActive(!valid);
            star_lizi2.SetActive(valid);
            star_lizi.SetActive(valid);

            if (valid)
            {
                Text_finish_star1_content.color = _color;
                anim.Play();
                SoundPlay.Instance.PlayEffectByID(41);

                // The callback is delayed 0.5 seconds and tagged Battle_tag, like the item tweens
                // in the result view.
                int id = SuperTween.Instance.DelayCall(0.5f, callBack);
                SuperTween.Instance.SetTag(id, "Battle_tag");
            }
            else
            {
                Text_finish_star1_content.color = _grayColor;
            }
        }
    }
}

/*
 * Splits a number string at its decimal point and shows the whole part and the fractional part in
 * two Text children. When there is no fractional part, it hides the parent of the decimal point
 * image and the parent of the decimals text. Children are bound in Awake, so ShowArtNum must run
 * after it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.Shop
{
    /// <summary>
    /// The art number processing
    /// </summary>
    public class ArtDecimalSolution : MonoBehaviour
    {

        [UIChild("Text_integer")]
        private Text _integer;

        [UIChild("Text_decimals")]
        private Text _decimals;

        [UIChild("Image_decimalPoint")]
        private GameObject _decimalPoint;

        private string[] m_strs;

        void Awake()
        {
            this.InitAllChildren();
        }

        public void ShowArtNum(string number)
        {
            // With "12.50" the pieces are "12" and "50". With "12" there is only one piece, so the
            // else branch hides both parents. Pieces after a second dot are ignored.
            m_strs = number.Split('.');
            if (_integer != null)
            {
                _integer.text = m_strs[0];
            }

            if (m_strs.Length > 1)
            {
                _decimalPoint.transform.parent.gameObject.SetActive(true);
                if (_decimals != null)
                {
                    _decimals.text = m_strs[1];
                    _decimals.transform.parent.gameObject.SetActive(true);
                }
            }
            else 
            {
                _decimalPoint.transform.parent.gameObject.SetActive(false);
                if (_decimals != null)
                {
                    _decimals.transform.parent.gameObject.SetActive(false);
                }
            }


            m_strs = null;
        }

    }
}

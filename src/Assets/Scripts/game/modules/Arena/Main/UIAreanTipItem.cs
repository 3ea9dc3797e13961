using Assets.Scripts.lib.publicTools;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.game.modules.Arena.Main{
	/// <summary>
	/// One speech bubble; needs a child named "Text" found in Awake before SetContent is called.
	/// </summary>
	public class UIAreanTipItem : MonoBehaviour {
		private Text _contentText;

		void Awake()
		{
			_contentText = PublicTools.FindChild(gameObject, "Text").GetComponent<Text>();
		}

		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
		}

		public void SetContent(string content){
			_contentText.text = content;
		}
	}
}

/*
 * A lazily created singleton that survives scene loads and shows pop-up messages built from
 * prefabs. Text alerts reuse one PupOnlyText once it has loaded, and Init can preload it hidden.
 * Each icon alert loads a new PupWithIcon. AddAlertQueue loads a separate text pop-up for each
 * message and plays them one at a time, starting the next when the current one reports that its
 * effect has ended.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using UnityEngine;
using game.modules;

namespace game.modules
{
	public class AlertPup:MonoBehaviour{
		static private AlertPup instance;
		private string objPath = "Assets/Prefabs/GUI/UICautionPrefab.prefab";
		private string objWithIcon = "Assets/Prefabs/GUI/UITipsWithIconPrefab.prefab";
		string finalMsg;
		string firstMsg;
		string iconName;
		string iconPath;
		
        Queue<PupOnlyText> scriptsQueue = new Queue<PupOnlyText>();
        private bool m_IsPlayQueue = false;
		PupOnlyText _script;
		

		static AlertPup()
		{
		}

		public static AlertPup Instance()
		{
			// DontDestroyOnLoad keeps the host object across scene loads, so later Instance calls
			// return the same component.
			if(instance == null){
				GameObject go = new GameObject("AlertPup");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<AlertPup>();
			}
			
			return instance;
		}

		public void Alert(string title){
            finalMsg = title;
			// While the first load is pending, _script is still null, so a second call in that
			// window starts another load, and whichever completes last becomes the reused
			// instance.
			if (_script== null) {
				GameObjectFactory.Instance.GetGameObject(objPath,onLoadMsgCompleted:(GameObject go) => {
					_script = go.GetComponent<PupOnlyText>();
                	_script.Setup(title);
					_script.Play();		
				});
			}
			else{
                // Reactivating the object handles the case where Init left it hidden.
                _script.gameObject.SetActive(true);
				_script.Setup(title);
				_script.Play();
			}
		}

		public void Init(){
			if (_script== null) {
				GameObjectFactory.Instance.GetGameObject(objPath,onLoadMsgCompleted:(GameObject go) => {
					_script = go.GetComponent<PupOnlyText>();
					go.SetActive(false);
				});
			}
		}

		/// <summary>
		/// Each call loads its own icon pop-up. The callback uses this call's arguments, so a
		/// later call before the load finishes does not change what an earlier pop-up shows.
		/// </summary>
		public void Alert(string finalContent,string imageName, string imagePath = "Assets/UIResource/Icon/GoodsIcon/", string firstContent = ""){
			finalMsg = finalContent;
			firstMsg = firstContent;
			iconName = imageName;
			iconPath = imagePath;
			GameObjectFactory.Instance.GetGameObject(objWithIcon, onLoadMsgCompleted: (GameObject obj) => {
				
				PupWithIcon _script = null;
				_script = obj.GetComponent<PupWithIcon>();
				_script.Setup(finalContent,imageName,imagePath,firstContent);
				_script.Play();		
			});
		}

        public void AddAlertQueue(string title)
        {
            GameObjectFactory.Instance.GetGameObject(objPath, onLoadMsgCompleted: (GameObject o) =>
            {
                PupOnlyText _scriptQ = o.GetComponent<PupOnlyText>();
                _scriptQ.Setup(title);
                // Pop-ups join the queue as their loads complete. CheckAlertQueue starts one only
                // if nothing from the queue is playing.
                scriptsQueue.Enqueue(_scriptQ);
                CheckAlertQueue();
            });
        }
		
		public void AlertOfTextID(string textID,params object[] paramList){
			Alert(TextCsv.Load(textID,paramList));
		}

        private void CheckAlertQueue()
        {
            // m_IsPlayQueue is cleared by the finished pop-up's completion event, and the next
            // pop-up is then dequeued, so A, B and C play one after another, each starting when
            // the previous effect ends.
            if (scriptsQueue.Count == 0) return;

            if (m_IsPlayQueue) return;

            var target = scriptsQueue.Dequeue();
            target.OnEffectCompletePlay += () => 
            {
                m_IsPlayQueue = false;
                CheckAlertQueue();
            };
            target.Play();
            m_IsPlayQueue = true;
        }
	}
}

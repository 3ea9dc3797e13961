/*
 * Drives a hero model on the main screen through RoleController. Init puts the "body" child on the
 * ShadowObj layer and hooks the "yao_stop" animation event. setData or setDataForGuildTrain then
 * binds the hero data, caches the "Bip001 Spine1" bone and the BoxCollider, and listens for
 * "pose_stop"; setData also listens for the collider's "GetMouseClick". A tap of type 0 opens the
 * hero info panel, and the hp bar fades in on showRoleHp and out 1.5 s later. Dispose and Recircle
 * take the listeners back off.
 */
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.publicTools;
using UnityEngine;
using System.Collections.Generic;
using game.modules.battle;
using game.common;
using Assets.Scripts.lib.superTween;
using game.modules.hero;
using Assets.Scripts.lib;
using game.common.manager;
using game.common.roleFactory;
using game.data;
using jalvonia.game.common.manager;

namespace game.modules.gamemain
{
	public class MainRole : RoleController
	{
		public bool IsOwner{ get; set;}
		public int PlaceIndex { get; set; }
		private BattleHpBarUnit _hpBarUnit;
		public  GameObject buff_bone;
		public HeroData DataRole { get; set;}
		/// <summary>
		/// -9999 marks that no hide delay call is pending; any other value is the id returned by
		/// SuperTween.DelayCall.
		/// </summary>
		private int hideRoleHpDelayCall = -9999;
		private BoxCollider box;
		private static readonly Vector3 OutV3 = new Vector3(0f, 100000f, 0f);
		
		public override void Init (ModelObj obj)
		{
			base.Init(obj);
			
			GameObject modelGameObject = PublicTools.FindChild(gameObject,"body");
		
			modelGameObject.layer = LayerMask.NameToLayer("ShadowObj");

            // Listeners for "yao_stop" are removed before the handler is added, so calling Init
            // again does not leave it registered twice.
            SuperFunction.Instance.RemoveEventListener(gameObject, "yao_stop");
            SuperFunction.Instance.AddEventListener(gameObject, "yao_stop", yaoStopHandler);
		}
		/// <summary>
		/// box is assigned only here and in setDataForGuildTrain, so Recircle needs one of them to
		/// have run first.
		/// </summary>
		public void setData(int placeIndex, HeroData roleData)
		{
			this.PlaceIndex = placeIndex;
			DataRole = roleData;
			heroObjConfigId = roleData.heroObj.ID;
			
			buff_bone = PublicTools.FindChild(gameObject, "Bip001 Spine1");
			box = this.gameObject.GetComponent<BoxCollider>();
			
			SuperFunction.Instance.AddEventListener(box.gameObject, "GetMouseClick", clickRole);
			SuperFunction.Instance.AddEventListener(gameObject, "pose_stop", stopHandler);
		}
		public void setDataForGuildTrain(HeroData heroData)
		{
			DataRole = heroData;
			heroObjConfigId = heroData.heroObj.ID;

			buff_bone = PublicTools.FindChild(gameObject, "Bip001 Spine1");
			box = this.gameObject.GetComponent<BoxCollider>();

			SuperFunction.Instance.AddEventListener(gameObject, "pose_stop", stopHandlerForGuildTrain);
		}

		/// <summary>
		/// Guild training returns to "standby", where the normal stopHandler returns to "idle".
		/// </summary>
		private void stopHandlerForGuildTrain(SuperEvent obj)
		{
			CrossFade("standby");
		}

		private void stopHandler(SuperEvent e)
		{
			CrossFade("idle");
		}
		 
		private void clickRole(SuperEvent e)
		{
			// MainGameManager.openTouch is a global gate: while it is false, taps on the role are
			// ignored.
			if (!MainGameManager.Instance.openTouch)
				return;
			
			// Index 1 of the event data holds the click type; only type 0 opens the panel for this
			// hero's config ID.
			int type = (int)e.data[1];
			if ( type == 0 ) {
				HeroMsgViewModel viewModel = new HeroMsgViewModel();
				viewModel.heroId = DataRole.heroObj.ID;
				DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.heroMsgView, viewModel);
			}
			
		}
		
		public void SetPosition(Vector3 pos){
			this.transform.position = pos;
		}

		public void SetRotation(Vector3 rot){
			this.transform.eulerAngles = rot;
		}

		public void SetScale(Vector3 scale){
			this.transform.localScale = scale;
		}
		
		private void AddHpBar() {
			// The bar starts fully transparent until showRoleHp makes it visible.
			_hpBarUnit = BattleHpBarTool.Instance.GetHpBar(this.IsOwner, this.gameObject);
			_hpBarUnit.Alpha = 0;
		}
		
		public void refreshSkillCircle(SuperEvent e){
			int type = (int)e.data[0];
		}
		
		public void showRoleHp() {
			if (this._hpBarUnit != null) {
				this._hpBarUnit.Alpha = 1;
				// A pending hide is cancelled first, so each call restarts the 1.5 s window: calls
				// at 0 s and 1 s hide the bar at 2.5 s, not 1.5 s.
				if (hideRoleHpDelayCall != -9999) {
					SuperTween.Instance.Remove(hideRoleHpDelayCall);
					hideRoleHpDelayCall = -9999;
				}
			
				hideRoleHpDelayCall = SuperTween.Instance.DelayCall(1.5f, hideRoleHp);
			}
		}
		
		public void hideRoleHp() {
			if (this._hpBarUnit != null) {
					this._hpBarUnit.Alpha = 0;
				
			}
		}

		public override void Dispose() {

            // The "GetMouseClick" listener on the collider is removed by Recircle, not here.
            SuperFunction.Instance.RemoveEventListener(gameObject, "pose_stop", stopHandler);
            SuperFunction.Instance.RemoveEventListener(gameObject, "yao_stop", yaoStopHandler);

			base.Dispose();
			GameObject.Destroy(gameObject);
		}
		
		/// <summary>
		/// Unlike Dispose, this keeps the object alive and leaves the "yao_stop" listener in place.
		/// </summary>
		public void Recircle() {
            SuperFunction.Instance.RemoveEventListener(box.gameObject, "GetMouseClick", clickRole);
            SuperFunction.Instance.RemoveEventListener(gameObject, "pose_stop", stopHandler);
		}
		
		/// <summary>
		/// Besides returning to idle, this resets UIRolePlayManager's play state.
		/// </summary>
		private void yaoStopHandler(SuperEvent e)
		{
			CrossFade("idle");
			UIRolePlayManager.Instance.InitPlayAnimStatus();
		}
		
		private Vector3 v3 = Vector3.one;
	
	}
}

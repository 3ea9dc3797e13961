/*
 * Battle role that can be dragged during arrangement. While arranging is open, a left mouse-down
 * hands it to the embattle controller's StartDrag. While dragged, it moves each frame to where the
 * mouse ray hits the placement surface.
 */
using Assets.Scripts.lib.superFunction;
using UnityEngine;

namespace game.modules.battle.Tournament
{
  public class TournamentBattleRole : BattleRole
  {
    bool _isDrag = false;
		/// <summary>
		/// Bit mask for the Default layer alone, used to filter the drag raycast.
		/// </summary>
		readonly int layerIndex = 1 << LayerMask.NameToLayer( "Default" );

    public void StartDrag()
    {
      _isDrag = true;
    }

    public void StopDrag()
    {
      _isDrag = false;
    }

    protected override void Update()
    {
      base.Update();
      if (_isDrag)
      {
        OnMove(null);
      }

    }

  	public void OpenOrEndEmbattle(bool value)
  	{
  		if (value)
  		{
  			SuperFunction.Instance.AddEventListener(gameObject, "GetMouseButtonDown",OnDown);
  		}
  		else
  		{
  			SuperFunction.Instance.RemoveEventListener(gameObject, "GetMouseButtonDown",OnDown);
  		}
  	}

    private void OnDown(SuperEvent se)
    {
      // The second data element is cast to int as the mouse button; only 0 starts a drag.
      int btn = (int) se.data[1];
      if (btn == 0)
      {
        BattleManager.Instance.battleEmbattleController.StartDrag(false, this);
      }
    }

    private void OnMove(SuperEvent e)
    {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit[] hitInfos = Physics.RaycastAll( ray, float.MaxValue, layerIndex);
			foreach (RaycastHit hitInfo in hitInfos)
			{
				// The role snaps to hit points on the place_mouse object; every other hit is
				// ignored.
				if (hitInfo.collider.gameObject == BattleManager.Instance.BattlePlaceIns.place_mouse)
				{
					gameObject.transform.position = hitInfo.point;
				}
			}
    }

    public override void Dispose()
    {
      base.Dispose();
    }
  }
}

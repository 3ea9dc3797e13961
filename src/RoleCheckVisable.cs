/*
 * Dispatches ROLE_VISABLE or ROLE_INVISABLE on the root object whenever this renderer becomes
 * visible or invisible to a camera.
 */
using Assets.Scripts.lib.superFunction;
using UnityEngine;

public class RoleCheckVisable : MonoBehaviour 
{
  /// <summary>
  /// Target of both events, so listeners subscribe on this object rather than on the renderer's
  /// own.
  /// </summary>
  public GameObject root;

	void Awake () 
	{
		
	}

  private void OnBecameVisible()
  {
    SuperEvent se = new SuperEvent("ROLE_VISABLE");
    SuperFunction.Instance.DispatchEvent(root, se);
  }

  private void OnBecameInvisible()
  {
    SuperEvent se = new SuperEvent("ROLE_INVISABLE");
    SuperFunction.Instance.DispatchEvent(root, se);
  }
}

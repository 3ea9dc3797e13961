/*
 * Lazily creates one shared component on a new GameObject the first time Instance is read, and
 * exposes an int flag, canDrag, that defaults to 1.
 */
using UnityEngine;

namespace Assets.Scripts.lib.superList
{
  public class SuperScrollRectScript : MonoBehaviour
  {
    private static SuperScrollRectScript _Instance;

    public int canDrag = 1;

    public static SuperScrollRectScript Instance
    {
      get
      {
        if (_Instance == null)
        {
          GameObject go = new GameObject("SuperScrollRectGameObject");
          _Instance = go.AddComponent<SuperScrollRectScript>();
        }
        return _Instance;
      }
    }
  }
}

/*
 * Copies sortIndex into this object's Renderer sorting order once, when Start runs.
 */
using UnityEngine;

public class DeemoSortingObject : MonoBehaviour
{
	public bool isAllowCustom;

	public int sortIndex;

	private int curIndex = 0;

	private bool isChild;

	private Renderer r;

	private void Start()
	{
		if (r == null)
		{
			r = GetComponent<Renderer>();
		}
		// Without a Renderer, nothing is set.
		if (r != null)
		{
			r.sortingOrder = sortIndex;
		}
	}
}

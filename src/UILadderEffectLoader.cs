/*
 * Spawns one copy of EffPrefab in Start under Root, or under this object when Root is unset, at
 * the parent's local origin.
 */
using UnityEngine;

public class UILadderEffectLoader : MonoBehaviour 
{
	public GameObject EffPrefab;
	public Transform Root;
	private GameObject EffInstance;

	void Awake()
	{
		if (Root == null)
			Root = transform;
	}

	void Start()
	{
		if (EffPrefab != null)
		{
			EffInstance = GameObject.Instantiate(EffPrefab);
			EffInstance.transform.SetParent(Root, false);
			EffInstance.transform.localPosition = Vector3.zero;
		}
	}
}

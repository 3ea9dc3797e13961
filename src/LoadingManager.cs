/*
 * Shows and hides a loading panel; the isNet flag keeps the SuperRaycast.SetIsOpen calls paired,
 * so repeated ShowLoading calls pass false once and HideLoading passes true once.
 */
using UnityEngine;
using Assets.Scripts.lib.superRaycast;

public class LoadingManager : MonoBehaviour {

    bool isNet;
    void Awake()
    {

    }

    public void ShowLoading()
    {
        if (!isNet)
        {
            SuperRaycast.SetIsOpen(false, "LoadingManager-ShowLoading");
            isNet = true;
        }
        gameObject.SetActive(true);
    }

    public void HideLoading()
    {
        if (isNet)
        {
            isNet = false;
            SuperRaycast.SetIsOpen(true, "LoadingManager-HideLoading");
        }
        gameObject.SetActive(false);
    }

    void Update()
    {
    }



}

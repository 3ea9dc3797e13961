/*
 * Prepares the startup scene. Awake calls InitAllChildren, and Start launches a coroutine that
 * waits for the end of the first frame. When the develop and screen ratios differ, it clears the
 * colour buffer to black. It then restores normal time scale and keeps the screen from sleeping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using jalvonia.game.common.ui;
using UnityEngine;
using lib.fit;
using utils;
using Assets.Scripts.game.common.ui;

public class UpdateRoot : MonoBehaviour
{
    void Awake()
    {
        this.InitAllChildren();
    }

	void Start ()
    {
        StartCoroutineManager.Start(init());
    }

    private IEnumerator init()
    {
        yield return Yielders.EndOfFrame;
        //black bg of imessage full fit
        if (!ScreenFit.DevelopRate.Equals(ScreenFit.ScreenRate))
        {
            GL.Clear(false, true, Color.black);
        }
        //release time scale 
        Time.timeScale = 1;
        GlobalData.GameTimeScale = 1;
        Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;
    }
}

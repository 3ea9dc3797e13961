/*
 * Scroll rect that lets the base class handle each drag first and then calls the optional
 * BeginDragAction and EndDragAction callbacks. Either callback may be left null.
 */
using UnityEngine;
using Assets.Scripts.lib.superList;
using UnityEngine.EventSystems;
using System;
using UnityEngine.UI;
using jalvonia.game.common;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;

public class ChapterScrollView : SuperScrollRect
{

    public Action BeginDragAction;
    public Action EndDragAction;

    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
        if (BeginDragAction != null)
        {
            BeginDragAction();
        }
    }
    
    public override void OnDrag(PointerEventData eventData)
    {
        // Drag moves between the begin and end events go only to the base class, so no callback
        // runs for each move.
        base.OnDrag(eventData);
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        if (EndDragAction != null) 
        {
            EndDragAction();
        }
    }
}

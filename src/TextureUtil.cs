/*
 * Loads a png or jpg onto the Image of a GameObject by building its path as folder + name +
 * extension and passing it to SpriteFactory.SetSprite. Every call turns auto-reload off, turns
 * alpha fade-in on and passes no reload callback. The flag that keeps the texture from being
 * disposed either comes from GameUIPath.CheckOutTextureIsNotDispose for the folder or is given
 * explicitly by the caller.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using game.modules;
using System;
using Assets.Scripts.lib.textureFactory;

public static class TextureUtil
{

    /// <summary>
    /// 读取并加载全路径下的贴图 png
    /// </summary>
    public static void SetImageWithPng(this GameObject go, string imageName, IGameUIPath uiPath, Action action = null)
    {
        // Extension form; the keep flag is looked up from the module path before loading.
        SetPngWithNameAndPath(go, imageName, uiPath.m_modulePath, action, GameUIPath.CheckOutTextureIsNotDispose(uiPath.m_modulePath));
    }

    /// <summary>
    /// The common folder, where the frames and icons named without a folder are.
    /// </summary>
    public static void SetImageWithPng(GameObject go, string imageName)
    {
        // Names without a folder resolve through GameUIPath.Common.
        SetImageWithPng(go, imageName, GameUIPath.Common);
    }

    public static void SetImageWithJpg(GameObject go, string imageName, IGameUIPath uiPath, Action action = null)
    {
        SetJpgWithNameAndPath(go, imageName, uiPath.m_modulePath, action, GameUIPath.CheckOutTextureIsNotDispose(uiPath.m_modulePath));
    }

    public static void SetImageWithJpg(GameObject go, string imageName, IGameUIPath uiPath,bool doNotDispose, Action action = null)
    {
        // The explicit doNotDispose replaces the path-based check for this load.
        SetJpgWithNameAndPath(go, imageName, uiPath.m_modulePath, action, doNotDispose);
    }

    public static void SetPngWithNameAndPath(GameObject go, string imageName, string imagePath, Action action = null)
    {
        // Plain concatenation, so imagePath must end with a separator: "ui/common/" + "frame"
        // gives "ui/common/frame.png".
        string texturePath = imagePath + imageName + ".png";
        bool doNotDispose = GameUIPath.CheckOutTextureIsNotDispose(imagePath);
        SetImage(go, texturePath, doNotDispose, false, true, action, null);
    }

    private static void SetPngWithNameAndPath(GameObject go, string imageName, string imagePath,  Action action, bool doNotDispose)
    {
        string texturePath = imagePath + imageName + ".png";
        SetImage(go, texturePath, doNotDispose, false, true, action, null);
    }

    private static void SetJpgWithNameAndPath(GameObject go, string imageName, string imagePath, Action action, bool doNotDispose)
    {
        string texturePath = imagePath + imageName + ".jpg";
        SetImage(go, texturePath, doNotDispose, false, true, action, null);
    }

    /// <summary>
    /// 设置UI的图片
    /// </summary>
    private static void SetImage(GameObject go, string _name, bool _doNotDispose, bool _autoReload, bool _alphaIn, System.Action _loadOverCallBack, System.Action _reloadOverCallBack)
    {
        // The Image must sit on go itself; children are not searched.
        SpriteFactory.SetSprite(go.GetComponent<Image>(), _name, _doNotDispose, _autoReload, _alphaIn, _loadOverCallBack, _reloadOverCallBack);
    }


}

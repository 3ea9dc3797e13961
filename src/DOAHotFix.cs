/*
 * Loads an encrypted Lua script and runs it in an xLua environment held by a single persistent
 * component. Init fetches the file through WWWManager and decrypts it into hotfixLuaByte, then
 * HotfixInitComplete starts the environment. A custom loader serves those bytes for the module
 * "doa" when the script is required, and finally the caller's callback runs.
 */
using UnityEngine;
using XLua;
using Assets.Scripts.lib.wwwManager;
using game.common.tools;
using System;

public class DOAHotFix : MonoBehaviour
{
    private XLua.LuaEnv _luaenv;

    static DOAHotFix _Instance;
    byte[] hotfixLuaByte;
    string hotfixLuaFileName = "doa.dat";

    void Start()
    {
    }
    /// <summary>
    /// Creates the hidden host GameObject on first access and keeps it across scene loads, so one
    /// environment lives for the whole session.
    /// </summary>
    public static DOAHotFix Instance
    {
        get
        {       
            if (_Instance == null)     
            {         
                var go = new GameObject("DOAHotFixGameObject");
                DontDestroyOnLoad(go);
                _Instance = go.AddComponent<DOAHotFix>();      
            }      
            return _Instance;     
        }   
    }

    /// <summary>
    /// The callback runs only after the load finishes and the bytes are decrypted, so callers must
    /// wait for it before relying on the hotfix.
    /// </summary>
    public void Init(Action hotfixInitCompleteCallback) 
    {
        Action<WWW> callBack = (obj)=>
            {
                hotfixLuaByte = FileTool.DecryptFile(obj.bytes);
                HotfixInitComplete(hotfixInitCompleteCallback);
            };

        WWWManager.Instance.Load(hotfixLuaFileName, callBack);
    }

    public void HotfixInitComplete(Action hotfixInitCompleteCallback) 
    {
        _luaenv = new LuaEnv();
        _luaenv.AddLoader(new LuaEnv.CustomLoader(this.chs));
        _luaenv.DoString("require 'doa'");
        hotfixInitCompleteCallback();
    }

    void Update() {

    }

    /// <summary>
    /// xLua loader: answers only the name "doa", with the decrypted bytes; every other name gets
    /// null.
    /// </summary>
    private byte[] chs(ref string filename)
    {
        if (filename == "doa")
        {
            return hotfixLuaByte;
        }
        return null;
    }
}

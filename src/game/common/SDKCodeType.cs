/*
 * SDK result codes: 100000 success, 100001 to 100005 call outcomes, 100010 and 100011 missing init
 * or login.
 */
using System.Security.Cryptography;
using System;

namespace game.common
{
    public enum SDKCodeType
    {
        Success = 100000,
        NoSupport = 100001,
        Faild = 100002,
        ArgumentException = 100003,
        Cancel = 100004,
        Processing = 100005,
        NoInit = 100010,
        NoLogin = 100011
    }

    

}

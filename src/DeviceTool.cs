/*
 * Reports whether SystemInfo.deviceModel contains any of five fixed model identifier strings.
 * Matching uses substring Contains, so a model string with extra characters around an identifier
 * also matches.
 */
using UnityEngine;

public class DeviceTool
{
    public static bool IsNewIphone
    {
        get {

            string deviceName = SystemInfo.deviceModel;

            return deviceName.Contains(IphoneXName1) || deviceName.Contains(IphoneXName2) || deviceName.Contains(IphoneXS) || deviceName.Contains(IphoneXR) ||deviceName.Contains (IphoneXS_Max);
        }
    }

    public const string IphoneXName1 = "iPhone10,3";
    public const string IphoneXName2= "iPhone10,6";
    public const string IphoneXR = "iPhone11,8";
    public const string IphoneXS = "iPhone11,2";
    public const string IphoneXS_Max = "iPhone11,6";
}

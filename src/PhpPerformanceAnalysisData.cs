/*
 * Payload of the performance report built by PerformanceStatistic: device and graphics details
 * from the caller plus the game's current quality settings, stored as enum names, with memory
 * sizes as ints.
 */
using LitJson;
using game.modules.phpcount.data;
using UnityEngine.Rendering;

public class PhpPerformanceAnalysisData : game.modules.phpcount.data.PhpCountCommonData
{  
    public string frameRate;
    public string deviceModel;
    public string operatingSystem;
    public int systemMemorySize;
    public string graphicsDeviceName;
    public string graphicsDeviceType;
    public string graphicsDeviceVersion;
    public int graphicsMemorySize;
    public string textureQuality;
    public string resolution;
    public string shadow;
    public string effectQuality;
    public string rolePhysics;
    public string antiAlias;
    public string frameRateMode;
}

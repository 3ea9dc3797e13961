/*
 * Holds the project's asset folder paths and file extensions as string constants, plus three
 * helpers that build a module folder path under the UI texture, big image or icon folder.
 */
using UnityEngine;
public class GamePathConst{


    /// <summary>
    /// Each extension keeps its leading dot, so a base name followed by one of these forms a
    /// complete file name.
    /// </summary>
    public const string PrefabPostfix = ".prefab";
    public const string MusicSoundPostfix = ".mp3";
    public const string Mp4PostFix = ".mp4";
    public const string CvSoundPostfix = ".wav";
    public const string PngPostfix = ".png";
    public const string JpgPostfix = ".jpg";
    public const string Matostfix = ".mat";
    public const string AnimPostfix = ".anim";
    public const string AnimatorFix = ".controller";

    /// <summary>
    /// Every folder path starts at "Assets/" and ends with "/", so a file name can be appended with
    /// no separator; nested folders spell out their parent's prefix in full.
    /// </summary>
    public const string PrefabPath = "Assets/Prefabs/";
    public const string AnimationClipPath = "Assets/Prefabs/AnimationClip/";
    public const string AnimationClipCameraPath = "Assets/Prefabs/AnimationClip/Camera/";
    public const string AvgCameraAnimPath = "Assets/Prefabs/Avgmovies/";
    public const string AnimatorPath = "Assets/Prefabs/AnimatorController/";
    public const string AnimatorUIPath = "Assets/Prefabs/AnimatorController/UI/";
    public const string MaterialPath = "Assets/Prefabs/Material/";
    public const string PrefabUiPath = "Assets/Prefabs/GUI/";
    public const string EffectPath="Assets/Prefabs/Effect/";
    public const string EffectUIPath = "Assets/Prefabs/Effect/ui/";
    public const string EffectMapPath = "Assets/Prefabs/Effect/map/";
    public const string EffectSencePath = "Assets/Prefabs/Effect/sence/";
    public const string ScenePath= "Assets/Prefabs/map/";
    public const string RolePath="Assets/Prefabs/Characters/";
    public const string RoleUIPath="Assets/Prefabs/Characters_UI/";
    public const string SoundPath="Assets/Prefabs/Sound/";
    /// <summary>
    /// Unlike its neighbours, this names a single prefab file with its extension rather than a
    /// folder.
    /// </summary>
    public const string DamageNumPath="Assets/Prefabs/Others/DamageNum.prefab";
    public const string ResourcePath = "Assets/UIResource/";
    public const string UITexturePath = "Assets/UIResource/UITexture/";
    public const string CommonBgPath = "Assets/UIResource/UITexture/Common/";
    public const string BigImagePath = "Assets/UIResource/BigImage/";
    public const string IconPath = "Assets/UIResource/Icon/";
    public const string BuffHitPngPath = "Assets/UIResource/buffHint/";
    public const string HeroHeadIconPath = "Assets/UIResource/Icon/HeroHeadIcon/";
    
    public const string SkillIconPath = "Assets/UIResource/Icon/SkillIcon/";
    public const string HeroNameIconPath = "Assets/UIResource/Icon/HeroNameIcon/";
    /// <summary>
    /// Holds the same string as SkillIconPath.
    /// </summary>
    public const string SkillIcomPath = "Assets/UIResource/Icon/SkillIcon/";
    public const string SkillBollIconPath = "Assets/UIResource/Icon/SkillBollIcon/";
    public const string HeroLevelIconPath = "Assets/UIResource/Icon/HeroLevelIcon/";
    public const string GoodsIconPath = "Assets/UIResource/Icon/GoodsIcon/";
    public const string ArenaDuanPath = "Assets/UIResource/Icon/DuanIcon/";

    public const string LevelMapIconPath = "Assets/UIResource/BigImage/LevelMap/";
    public const string chapterMapIconPath = "Assets/UIResource/BigImage/ChapterMap/";
    public const string BigImageCardHeroPath = "Assets/UIResource/BigImage/CardHero/";
 






    
    /// <summary>
    /// Puts modulePath between the base folder and a trailing slash: "Common" gives
    /// "Assets/UIResource/UITexture/Common/", the value of CommonBgPath. A null or empty modulePath
    /// yields a double slash, because C# concatenation treats null as empty.
    /// </summary>
    public static string GetUITextureFullPath(string modulePath)
    {
        return GamePathConst.UITexturePath + modulePath + "/";
    }

    /// <summary>
    /// Same pattern: "LevelMap" yields the value of LevelMapIconPath.
    /// </summary>
    public static string GetBigImageFullPath(string modulePath)
    {
        return GamePathConst.BigImagePath + modulePath + "/";
    }

    /// <summary>
    /// "GoodsIcon" yields the value of GoodsIconPath; a modulePath with inner slashes passes
    /// through unchanged, so deeper folders work too.
    /// </summary>
    public static string GetIconFullPath(string modulePath)
    {
        return GamePathConst.IconPath + modulePath + "/";
    }
}

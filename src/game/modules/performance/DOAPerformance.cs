/*
 * Keeps the player's graphics options in one lazily created shared instance and pushes most of
 * them into Unity when set. Texture quality, anti-aliasing and frame rate write engine settings
 * directly, and resolution is passed to the screen-fit helper. Shadow, effect quality and role
 * physics are only stored for other code to read. The backing fields start at enum value 0, and
 * nothing reaches the engine until a setter runs.
 */
using jalvonia.game.common.ui;
using game.common.manager;
using UnityEngine;

namespace game.modules.performance
{
    public class DOAPerformance
    {
        private static DOAPerformance _instance;

        public static DOAPerformance Instance
        {
            get { return _instance ?? (_instance = new DOAPerformance()); }
        }

        /// <summary>
        /// 纹理质量
        /// </summary>
        private TextureQualityType _textureQuality;
        /// <summary>
        /// 分辨率
        /// </summary>
        private ResolutionType _resolution;
        /// <summary>
        /// 抗烤齿
        /// </summary>
        private AntiAliasType _antiAlias;
        /// <summary>
        /// 阴影类型
        /// </summary>
        private ShadowType _shadow;
        /// <summary>
        /// 特效质量
        /// </summary>
        private EffectQualityType _effectQuality;
        /// <summary>
        /// 角色物理效果
        /// </summary>
        private RolePhysicsType _rolePhysics;
        /// <summary>
        /// 帧率
        /// </summary>
        private FrameRateType _frameRate;

        #region 属性

        /// <summary>
        /// 纹理质量
        /// </summary>
        public TextureQualityType TextureQuality
        {
            get { return _textureQuality; }
            // masterTextureLimit 0 loads full-size textures and 1 loads half-size. Low (2) is
            // clamped to 1, so middle and low both use half size and high uses full size.
            set
            {
                _textureQuality = value;
                if (_textureQuality == TextureQualityType.low)
                {
                    QualitySettings.masterTextureLimit = 1;
                }
                else
                {
                    QualitySettings.masterTextureLimit = (int)_textureQuality;
                }
            }
        }
        /// <summary>
        /// 分辨率
        /// </summary>
        public ResolutionType Resolution
        {
            get { return _resolution; }
            set
            {
                _resolution = value;
                lib.fit.ScreenFit.Instance.setDesignContentScale(_resolution);
            }
        }
        /// <summary>
        /// 抗烤齿
        /// </summary>
        public AntiAliasType AntiAlias
        {
            get { return _antiAlias; }
            set
            {
                _antiAlias = value;
                // The enum value is used directly as the MSAA sample count: close gives 0, which
                // turns it off, and open gives 2 samples.
                QualitySettings.antiAliasing = (int)_antiAlias;
            }
        }
        /// <summary>
        /// 阴影类型
        /// </summary>
        public ShadowType Shadow
        {
            get { return _shadow; }
            set
            {
                //如果显卡不支持阴影,就不让开启阴影
                if(value == ShadowType.open && !SystemInfo.supportsShadows)
                {
                    // The request is dropped without error, and the previous value stays.
                    return;
                }
                _shadow = value;
            }
        }
       
        /// <summary>
        /// 特效质量
        /// </summary>
        public EffectQualityType EffectQuality
        {
            get { return _effectQuality; }
            set { _effectQuality = value; }
        }
        /// <summary>
        /// 角色物理效果
        /// </summary>
        public RolePhysicsType RolePhysics
        {
            get { return _rolePhysics; }
            set { _rolePhysics = value; }
        }
        /// <summary>
        /// 帧率
        /// </summary>
        public FrameRateType FrameRate
        {
            get { return _frameRate; }
            set
            {
                _frameRate = value;
                // The enum values are frames per second, so low targets 30 and high targets 60.
                Application.targetFrameRate = (int)_frameRate;
            }
        }
        #endregion 
        /// <summary>
        /// 纹理质量
        /// </summary>
        public enum TextureQualityType
        {
            /// <summary>
            /// The TextureQuality setter reads these numbers, and high and middle pass through
            /// unchanged as the texture limit.
            /// </summary>
            high = 0,
            middle = 1,
            low = 2,
        }
        /// <summary>
        /// 分辨率类型
        /// </summary>
        public enum ResolutionType
        {
            low = 0,
            middle = 1,
            high = 2
        }
        /// <summary>
        /// 是否开启抗烤齿
        /// </summary>
        public enum AntiAliasType
        {
            /// <summary>
            /// These numbers go straight into QualitySettings.antiAliasing, so changing them
            /// changes the sample count.
            /// </summary>
            close = 0,
            open = 2,
        }
        /// <summary>
        /// 是否开启阴影
        /// </summary>
        public enum ShadowType
        {
            close = 0,
            open = 1,
        }
        /// <summary>
        /// 特效质量
        /// </summary>
        public enum EffectQualityType
        {
            low = 1,
            middle = 2,
            high = 3,
        }
        /// <summary>
        /// 角色物理类型
        /// </summary>
        public enum RolePhysicsType
        {
            close = 0,
            open = 1,
        }
        /// <summary>
        /// 帧率控制
        /// </summary>
        public enum FrameRateType
        {
            /// <summary>
            /// These numbers go straight into Application.targetFrameRate.
            /// </summary>
            low = 30,
            high = 60
        }

    }
  
}

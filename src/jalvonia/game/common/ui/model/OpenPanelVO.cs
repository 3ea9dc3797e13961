using jalvonia.game.common.manager;
using game.common;

namespace jalvonia.game.common.ui.model
{
    /// <summary>
    ///  打开界面所需要的参数的VO
    /// </summary>
    public class OpenPanelVO
    {
        /// <summary>
        /// 面板的prefab资源路径
        /// </summary>
        public string MainModuleResPath;
        /// <summary>
        /// 界面需要的资源,包含prefab
        /// </summary>
        public string[] ResPathList;
        /// <summary>
        /// 放那一层
        /// </summary>
        public LayerType PopUpType;
        /// <summary>
        /// 是否需要添加蒙版
        /// </summary>
        public bool IsNeedMask;
        /// <summary>
        /// 界面需要的顶部功能动态添加区域
        /// </summary>
        public ResourceBarType ResourceType;
        /// <summary>
        /// 是否隐藏模块资源图标，现在主要是暂时解决战斗资料在战斗结束的时候还能点击其他模块资源
        /// </summary>
        public bool canClick;
        /// <summary>
        /// 在界面缓存没有找到的情况下，是否要主动监听自身应该加载的对象
        /// </summary>
        public bool IsNeedListenerItemsLoadComplete;
        /// <summary>
        /// 不同面板的同类标识
        /// 如二级界面:
        /// 点击开启宝箱:SHOW_WORD
        /// 选择特殊物品:HIDE_WORD
        /// </summary>
        public int State;
        /// <summary>
        /// 面板类型:全屏面板，弹窗面板
        /// </summary>
        public int PanelType;
        /// <summary>
        /// 是否需要背景模糊处理
        /// </summary>
        public bool IsBlur;
        /// <summary>
        /// 需要在当前界面打开的时候，开始gc的分配
        /// </summary>
        public int NeedGC;
        /// <summary>
        /// 是否要主动推动栈
        /// </summary>
        public bool IsBack;
        /// <summary>
        /// 界面打开之前是否清理场景
        /// </summary>
        public int DisposeType;
        /// <summary>
        /// 是否没有进入、退出动画
        /// </summary>
        public bool IsNoneAnimation;
        /// <summary>
        /// 是否显示GC.Alloc面板
        /// </summary>
        public bool ShowGCView;
        /// <summary>
        /// 全屏弹窗界面是否隐藏下面界面
        /// </summary>
        public bool IsAlertBlur;
        /// <summary>
        /// IsNeedListenerItemsLoadComplete, State, PanelType, DisposeType and IsNoneAnimation are
        /// not set here. They stay false or 0 unless assigned afterwards. Note that needGC comes
        /// before isBlur in the argument order, and resouceClick fills canClick.
        /// </summary>
        public OpenPanelVO(string mainModuleResPath, string[] resPathList, LayerType popUpType = LayerType.TypePanel, bool isNeedMask = false, ResourceBarType resourceBarType = ResourceBarType.kong, int needGC = 0, bool isBlur = false, bool isBack = false,  bool resouceClick = true,bool showGCView=false,bool alertBlur = true)
        {
            this.MainModuleResPath = mainModuleResPath;
            this.ResPathList = resPathList;
            this.PopUpType = popUpType;
            this.IsNeedMask = isNeedMask;
            this.ResourceType = resourceBarType;
            this.NeedGC = needGC;
            this.IsBlur = isBlur;
            this.IsBack = isBack;
            this.canClick = resouceClick;
            this.ShowGCView = showGCView;
            this.IsAlertBlur = alertBlur;
        }

        /// <summary>
        /// The legacy declarations in ModuleVoAssemble.cs give a path and, at most, an asset name or
        /// overlay list that nothing reads; ModuleVoAssemble.StaticConstructor.cs replaces them all.
        /// </summary>
        public OpenPanelVO(string mainModuleResPath, object legacyAssets = null) : this(mainModuleResPath, (string[])null) { }

        public OpenPanelVO(System.Collections.Generic.IEnumerable<OpenPanelVO> legacyOverlays) : this((string)null, legacyOverlays) { }

        public OpenPanelVO(OpenPanelVO vo) : this(vo.MainModuleResPath, vo.ResPathList, vo.PopUpType, vo.IsNeedMask, vo.ResourceType, vo.NeedGC, vo.IsBlur, vo.IsBack, vo.canClick, vo.ShowGCView, vo.IsAlertBlur) { }
    }
}

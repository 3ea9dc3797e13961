/*
 * Marker strings read from story data, such as the [none] value AvgRole.PlayAnimation checks, plus
 * the story prefab name.
 */
namespace game.modules.avg
{
    public class AvgStringConst
    {
        /// <summary>
        /// 剧情停在上一句话
        /// </summary>
        public const string sceneStayKey = "[stay]";
        /// <summary>
        /// 剧情不执行表现内容
        /// </summary>
        public const string sceneNoneKey = "[none]";

        // 剧情总资源名
        public const string viewPrefabName = "UIAVGPrefab";
    }
}

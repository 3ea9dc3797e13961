/*
 * Checks the two PublicTools lookups on a three-level tree whose deepest object sits under an
 * inactive parent: FindChild searches the whole subtree, inactive objects and the root itself
 * included, and returns null for an absent name, while FindChildInActive finds nothing beneath an
 * inactive object.
 */
using Assets.Scripts.lib.publicTools;
using UnityEngine;
using Xunit;

namespace Game.Tests.Framework
{
    [Collection("Engine")]
    public class PublicToolsTests
    {
        [Fact]
        public void FindChildSearchesTheWholeSubtreeInactivePartsIncluded()
        {
            EngineHost.Reset();
            var root = new GameObject("UIPanel");
            var middle = new GameObject("Panel_middle");
            middle.transform.SetParent(root.transform, false);
            var hidden = new GameObject("Panel_hidden");
            hidden.transform.SetParent(middle.transform, false);
            var text = new GameObject("Text_name");
            text.transform.SetParent(hidden.transform, false);
            // Deactivating hidden makes text inactive in the hierarchy, though text's own
            // activeSelf stays true.
            hidden.SetActive(false);

            Assert.Same(text, PublicTools.FindChild(root, "Text_name"));
            Assert.Same(root, PublicTools.FindChild(root, "UIPanel"));
            // The slash-separated form follows the names level by level from the root.
            Assert.Same(text, root.FindChild("Panel_middle/Panel_hidden/Text_name"));
            Assert.Null(PublicTools.FindChild(root, "Text_missing"));
            Assert.Null(PublicTools.FindChildInActive(root, "Text_name"));
            Assert.Same(middle, PublicTools.FindChildInActive(root, "Panel_middle"));
        }
    }
}

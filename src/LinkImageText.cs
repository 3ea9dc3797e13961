using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Text that shows emoji images inline with its words. Which sprite an emoji name stands for is
/// asked of funLoadSprite, the loader EmojiDataManager registers once the emoji sprites are filled.
/// </summary>
public class LinkImageText : Text
{
    public static Func<string, Sprite> funLoadSprite;
}

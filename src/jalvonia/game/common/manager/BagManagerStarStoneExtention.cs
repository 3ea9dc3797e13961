using System;
using AssemblyCSharp;

namespace jalvonia.game.common.manager
{
    /// <summary>
    /// The star stone bag check: once the bag holds CommonObj.starstone_storage_prompt stones or
    /// more, the player is asked to decompose some; confirming runs onDecompose.
    /// </summary>
    public static class BagManagerStarStoneExtention
    {
        public static void CheckTooManyStarStone(this BagManager bagManager, Action onCancel, Action onDecompose)
        {
            CommonObj commonObj = StaticData.GetData<CommonObj>(1);
            if (bagManager.StarStoneCount() < commonObj.starstone_storage_prompt)
            {
                return;
            }
            CommonUITool.ShowCommonDialog("text_common_title", TextCsv.Load("starstone_tips_10", commonObj.starstone_storage_prompt),
                "UI_button_common_2", onDecompose, true, "UI_button_common_3", onCancel, onCancel);
        }

        /// <summary>
        /// The same check from a view that has the decompose tab itself.
        /// </summary>
        public static void CheckTooManyStarStoneInView(BagManager bagManager, Action onDecompose)
        {
            bagManager.CheckTooManyStarStone(null, onDecompose);
        }
    }
}

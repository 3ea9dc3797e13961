/*
 * Base class for battle commands. Init stores the two callbacks and caches the flow data, acting
 * role, skill and fashion pose effects. ExecuteComand does nothing here. BreakComand runs
 * _callBack at most once and then clears the cached references.
 */
using game.common.effect;
using game.data;
using System;

namespace game.modules.battle
{
    public class CommandBase
    {
        protected FlowData flowData;
        protected Action _callBack;
        protected BattleRole role;
        protected SkillObj skillObj;
        protected Action _nextAction;
        protected int PoseEffect;
        protected int[] DoublePoseEffect;
        public CommandBase()
        {
        }

        public virtual void Init(FlowData vo, Action callBack = null, Action nextAction = null)
        {
            _callBack = callBack;
            _nextAction = nextAction;
            flowData = vo;
            // The role comes from the flow data, so vo must not be null.
            role = flowData.GetRole();
            skillObj = flowData.SkillObjData;
            PoseEffect = flowData.TrueRoleData.fashionData.FashionPoseEffect;
            DoublePoseEffect = flowData.TrueRoleData.fashionData.FashionDoublePoseEffect;
        }

        public virtual void ExecuteComand()
        {
        }

        public virtual void BreakComand()
        {
            // The callback is set to null after it runs, so a second BreakComand does not run it
            // again.
            if (_callBack != null)
            {
                _callBack();
                _callBack = null;
            }
            flowData = null;
            role = null;
            skillObj = null;
        }
    }
}

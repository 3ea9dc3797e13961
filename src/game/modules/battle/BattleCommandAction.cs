/*
 * Runs one step of a battle flow as a queue of commands, which the constructor builds from the
 * flow's skill data and starts at once. ActionCommand pops and executes the head command. Each
 * command gets ActionCommand to continue the queue and ExecuteNextAction to start the next flow
 * step. When the queue empties, ActionStop fires the finish callback. Both callbacks are cleared
 * after firing, and Destroy drops them.
 */
using System;
using System.Collections.Generic;

namespace game.modules.battle
{
    public class BattleCommandAction
    {
        private Action _callBack;
        private Action _nextBack;
        private readonly game.data.FlowData _flowData;
        private readonly List<CommandBase> _commandList = new List<CommandBase>();

        public BattleCommandAction(game.data.FlowData flowData, Action nextBack, Action callBack)
        {
            _nextBack = nextBack;
            _callBack = callBack;
            _flowData = flowData;
            BuildCommand();
        }

        public game.data.FlowData FlowDataObj
        {
            get { return _flowData; }
        }
        
        /// <summary>
        /// If the flow's role has a hit command, the queue is built only after that role's
        /// pose_stop event; otherwise it is built now.
        /// </summary>
        public void CheckBuildCommand()
        {
            if (_flowData.GetRole().HasHitCommand())
            {
                Assets.Scripts.lib.superFunction.SuperFunction.Instance.AddEventListener(_flowData.GetRole().gameObject, "pose_stop", HItEndToGo);
            }
            else
            {
                BuildCommand();
            }
        }

        private void HItEndToGo(Assets.Scripts.lib.superFunction.SuperEvent se)
        {
            Assets.Scripts.lib.superFunction.SuperFunction.Instance.RemoveEventListener(_flowData.GetRole().gameObject, "pose_stop", HItEndToGo);
            // Only a pose_stop with null data continues, and then on the next frame, tagged
            // Battle_tag. The listener is removed either way.
            if (se.data == null)
            {
                int id = Assets.Scripts.lib.superTween.SuperTween.Instance.NextFrameCall(BuildCommand);
                Assets.Scripts.lib.superTween.SuperTween.Instance.SetTag(id, "Battle_tag");
            }
        }

        private void  BuildCommand()
        {
            StartCommond();
        }

        private void StartCommond()
        {
            // attack_type 2 changes the battle scene using the flow's source before any command is
            // queued.
            if (_flowData.SkillObjData.attack_type == 2)
            {
                BattleManager.Instance.battleScene.ChangeScene(true, _flowData.source);
            }
            // Example: has_pose true without pose skipping and has_after_pose false gives
            // StartPose, AdvanceMove, Attack, BackMove.
            if ((_flowData.SkillObjData.has_pose && !BattleManager.Instance.IsSkipPose) ||
                BattleManager.Instance.battleRoleController.IsDoubleSkill(_flowData)
                )
            {
                
                this.AddCommand<StartPoseCommand>();
            }
            this.AddCommand<AdvanceMoveCommand>();
            this.AddCommand<AttackCommand>();
            if (_flowData.SkillObjData.has_after_pose)
            {
               
                this.AddCommand<StopPoseCommand>();

            }
            this.AddCommand<BackMoveCommand>();

            ActionCommand();
        }

        public void AddCommand<T>() where T:CommandBase,new()
        {
            CommandBase commandBase = new T();
            commandBase.Init(_flowData, ActionCommand, ExecuteNextAction);
            _commandList.Add(commandBase);
        }

        public void ActionCommand()
        {
            if (_commandList.Count > 0)
            {
                CommandBase commandBase = _commandList[0];
                // Removed before executing, so a command that calls ActionCommand right away gets
                // the next one.
                _commandList.RemoveAt(0);
                commandBase.ExecuteComand();
            }
            else
            {
                ActionStop();
            }
        }

        public void ExecuteNextAction()
        {
            if (_nextBack != null)
            {
                _nextBack.Invoke();
                _nextBack = null;
            }
        }

        public void ActionStop()
        {
            _commandList.Clear();
            if (_callBack != null)
            {
                _callBack.Invoke();
                _callBack = null;
            }
        }

        public void Destroy()
        {
            _callBack = null;
            _nextBack = null;
        }
    }
}

/*
 * Base for AVG story steps. It holds the controller, view and pool. Play stores the step data and
 * completion callback, and EndPlay clears both before invoking the callback. Subclasses must
 * implement skip and disposal and may override click handling, which does nothing here.
 */
using jalvonia.game.common.manager;
using game.common;
using game.common.roleFactory;
using System;
using UnityEngine;
using UnityEngine.UI;
namespace game.modules.avg
{
    public abstract class AvgStoryBase
    {

        public AvgStoryController storyController { get; private set; }
        public AvgView avgView { get; private set; }
        public AvgPoolController avgPoolController { get; private set; }

        public AvgStoryType storyType { get; private set; }

        public AvgObj avgObj;
        public Action onCurrentStoryComplete;

        public AvgStoryBase(AvgStoryType storyType,AvgStoryController storyController,AvgView avgView,AvgPoolController avgPoolController)
        {
            this.storyType = storyType;
            this.storyController = storyController;
            this.avgView = avgView;
            this.avgPoolController = avgPoolController;
        }

        public virtual void Play(AvgObj avgObj, Action onCurrentStoryComplete)
        {
            SuperDebug.LogWarningFormat("Play\tstoryType:{0}\tAvgStoryBase:{1}\tavgId:{2}",storyType,this.GetType(),avgObj.ID);
            this.avgObj = avgObj;
            this.onCurrentStoryComplete = onCurrentStoryComplete;
        }

        protected virtual void EndPlay()
        {
            SuperDebug.LogWarningFormat("EndPlay\tstoryType:{0}\tAvgStoryBase:{1}\tavgId:{2}", storyType, this.GetType(), avgObj.ID);
            this.avgObj = null;
            // The callback is cleared before it runs, so a Play started from inside it keeps the
            // callback that Play stores.
            Action temp = this.onCurrentStoryComplete;
            this.onCurrentStoryComplete = null;
            if (temp != null)
            {
                temp();
            }
        }

        public abstract void OnSkip();
        public virtual void OnClickScreen() { }
        public abstract void Dispose();
    }
}

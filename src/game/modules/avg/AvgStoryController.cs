using System;
using System.Collections.Generic;

namespace game.modules.avg
{
    /// <summary>
    /// Plays one AVG story in the AVG panel: starting from the first AvgObj row it plays each row
    /// with the story part of its avg_type (scene, dialog, select, video; a battle-begin row is a
    /// dialog) and goes on with avg_next_id until it is 0. Skip ends the whole story. When the
    /// story is over the finish callback runs; it opens the next panel, which closes this one.
    /// </summary>
    public class AvgStoryController
    {
        private readonly int _startAvgId;
        private readonly Action _onFinish;
        private readonly Dictionary<AvgStoryType, AvgStoryBase> _stories = new Dictionary<AvgStoryType, AvgStoryBase>();
        private AvgPoolController _poolController;
        private AvgStoryBase _currentStory;
        private bool _isSkipping;
        private bool _isFinished;

        public AvgStoryController(int startAvgId, Action onFinish)
        {
            _startAvgId = startAvgId;
            _onFinish = onFinish;
        }

        public AvgSceneStory SceneStory { get; private set; }

        /// <summary>
        /// Whether a click on the screen goes to the story part now playing.
        /// </summary>
        public bool CanInput { get; set; }

        public void OnAvgViewInitFinish(AvgView avgView)
        {
            _poolController = new AvgPoolController();
            _poolController.Init();
            SceneStory = new AvgSceneStory(AvgStoryType.AvgSceneStory, this, avgView, _poolController);
            var dialogStory = new AvgDialogStory(AvgStoryType.AvgDialogStory, this, avgView, _poolController);
            _stories[AvgStoryType.AvgSceneStory] = SceneStory;
            _stories[AvgStoryType.AvgDialogStory] = dialogStory;
            _stories[AvgStoryType.AvgBattleBegin] = dialogStory;
            _stories[AvgStoryType.AvgSelectStory] = new AvgSelectStory(AvgStoryType.AvgSelectStory, this, avgView, _poolController);
            _stories[AvgStoryType.AvgVideoStory] = new AvgVideoStory(AvgStoryType.AvgVideoStory, this, avgView, _poolController);
            PlayStory(_startAvgId);
        }

        private void PlayStory(int avgId)
        {
            if (_isSkipping || avgId == 0 || !StaticData.IsIDExists<AvgObj>(avgId))
            {
                Finish();
                return;
            }
            AvgObj avgObj = StaticData.GetData<AvgObj>(avgId);
            AvgStoryBase story;
            if (!_stories.TryGetValue((AvgStoryType)avgObj.avg_type, out story))
            {
                SuperDebug.LogErrorFormat("未知的剧情类型 avgId:{0} avg_type:{1}", avgId, avgObj.avg_type);
                PlayStory(avgObj.avg_next_id);
                return;
            }
            _currentStory = story;
            story.Play(avgObj, () => PlayStory(avgObj.avg_next_id));
        }

        private void Finish()
        {
            if (_isFinished)
            {
                return;
            }
            _isFinished = true;
            _currentStory = null;
            CanInput = false;
            if (_onFinish != null)
            {
                _onFinish();
            }
        }

        public void OnSkip()
        {
            if (_currentStory == null)
            {
                return;
            }
            _isSkipping = true;
            _currentStory.OnSkip();
            Finish();
        }

        public void OnClickScreen()
        {
            if (CanInput && _currentStory != null)
            {
                _currentStory.OnClickScreen();
            }
        }

        /// <summary>
        /// The panel closed: the story parts give back their roles and the pool is emptied.
        /// </summary>
        public void OnAvgViewBeClose()
        {
            foreach (AvgStoryBase story in new HashSet<AvgStoryBase>(_stories.Values))
            {
                story.Dispose();
            }
            _stories.Clear();
            if (_poolController != null)
            {
                _poolController.Dispose();
                _poolController = null;
            }
            Finish();
        }
    }
}

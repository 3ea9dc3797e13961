/*
 * Lazily created singleton that picks one random role from a dictionary, triggers a random special
 * animation on it, and plays the voice at the same index. The chosen role is kept until Dispose
 * clears it.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.superFunction;
using UnityEngine;

namespace game.modules.gamemain
{
    public class MainViewCvActManager
    {
        private static MainViewCvActManager _instance;

        public static MainViewCvActManager Instance
        {
            get { return _instance ?? (_instance = new MainViewCvActManager()); }
        }

        private UIRole _mainRole;

        public void PlayMainCvAct(Dictionary<int, UIRole> mainRoleDic)
        {
            int index = 0;
            // Random.Range with ints excludes the upper bound, so for 3 roles random is 0, 1 or 2;
            // an empty dictionary gives 0, and the loop never runs.
            int random = UnityEngine.Random.Range(0, mainRoleDic.Count);
            foreach (var item in mainRoleDic.Values)
            {
                if (index == random)
                {
                    _mainRole = item;
                    // HeroMainSpecialCvAct and HeroMainCv are read with the same index r, so each
                    // animation pairs with the voice at its position.
                    int r = UnityEngine.Random.Range(0, _mainRole.DataRole.fashionData.HeroMainSpecialCvAct.Length);
                    _mainRole.PlayAnim(_mainRole.DataRole.fashionData.HeroMainSpecialCvAct[r]);
                    SoundPlay.Instance.PlayAvgVoice(_mainRole.DataRole.fashionData.HeroMainCv[r], AvgVoiceType.RoleVoice);
                    break;
                }
                index++;
            }
        }

        public void PoseStop(SuperEvent se)
        {
            if (_mainRole != null)
            {
               
            }
        }

        public void Dispose()
        {
            if (_mainRole != null)
            {
                _mainRole = null;
            }
        }
    }

}

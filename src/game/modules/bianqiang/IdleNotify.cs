/*
 * Supplies ISays text entries. The localized text is looked up once in the constructor, Index is
 * always 0, and Show decides whether the entry appears. For the daily-task variant, Show depends
 * on that feature being unlocked.
 */
using System;
using UnityEngine;
using game.common;
using jalvonia.game.common.manager;

namespace game.modules.bianqiang
{
    public class IdleNotify : ISays
    {
        string txt;
        public IdleNotify(string txtID)
        {
            txt = TextCsv.Load(txtID);
        }

        public int Index
        {
            get
            {
                return 0;
            }
        }

        public string Says
        {
            get
            {
                return txt;
            }
        }

        public virtual bool Show()
        {
            return true;
        }
    }

    public class DailyTaskIdleNotify : IdleNotify
    {
        public DailyTaskIdleNotify(string txtID)
            : base(txtID)
        {

        }

        public override bool Show()
        {
            return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncDailyTask);
        }
    }
}

/*
 * Opens the 2048 main panel after fetching activity info from the server. OpenMainView builds,
 * once, a static callback that wraps the reply in a Game2048Model and opens
 * LittleGame2048MainView. It then passes that callback to Get2048Info, which sends the request and
 * hands back the deserialized reply only when its ret_code is zero.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using MsgPb;
using System;

namespace game.modules.littlegame2048
{
    public class Game2048Manager
    {
        private static Game2048Manager instance;

        private static Action<Ret2048Info> cmi;

        public static Game2048Manager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Game2048Manager();
                }
                return instance;
            }
        }

        public void OpenMainView()
        {
            if (cmi == null)
            {
                // Created on the first call and kept in a static field, so later opens reuse the
                // same delegate.
                cmi = delegate (Ret2048Info ret)
                {
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.LittleGame2048MainView, new Game2048Model
                    {
                        info = ret
                    });
                };
            }
            this.Get2048Info(cmi);
        }

        public void Get2048Info(Action<Ret2048Info> callback)
        {
            Req2048Info r = new Req2048Info();
            DOAService.Instance.CallRemote<Req2048Info>(Command.REQ_2048_INFO, r, Command.RET_2048_INFO, delegate (byte[] bytes)
            {
                Ret2048Info gameInfo = ProtobufHelper.DeSerialize<Ret2048Info>(bytes);
                // Any non-zero ret_code ends the request without calling back; only code 2 also
                // shows the activity-over alert, and other codes end silently.
                if (gameInfo.ret_code != 0)
                {
                    if (gameInfo.ret_code == 2)
                    {
                        AlertPup.Instance().Alert(Game2048TextConst.activityOver);
                    }
                    return;
                }
                if (callback != null)
                {
                    callback(gameInfo);
                }
            });
        }
    }
}

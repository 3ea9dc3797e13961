/*
 * Keeps a local cache of mail keyed by mail id, and keeps the main view's mail red dot in step
 * with it. Server pushes feed the cache through the handlers hooked up in RegisterServerPush, so
 * that method must run before any list or delete push arrives. The Request methods send open,
 * take, bulk-operate and send calls through DOAService. On success the open and take replies
 * update the cached flags and then run the caller's callback. The read helpers, GetEmailState, the
 * sorted list and the checks, all work from the same dictionary.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common.network;
using game.modules;
using game.modules.gamemain;
using MsgPb;
using Assets.Scripts.lib.eventBus;

namespace game.common.manager
{
    public class EmailDataManager
    {
        /// <summary>
        /// Event name constant with no use in this class.
        /// </summary>
        public const string INFORM_REFRESH_NOW_EMAIL = "INFORM_REFRESH_NOW_EMAIL";
        public const string INFORM_REFRESH_EMAIL_LIST = "INFORM_REFRESH_EMAIL_LIST";
        private static EmailDataManager _instance;
        /// <summary>
        /// Mail id maps to the server's MailData. This is the single store that every query and
        /// red-dot check reads.
        /// </summary>
        public Dictionary<ulong, MailData> _allEmailDataDic = new Dictionary<ulong, MailData>();

        public EmailDataManager()
        {

        }

        public static EmailDataManager Instance
        {
            // The instance is created on first access. The constructor is public, so other
            // instances can still be built, and they would not share this cache.
            get { return _instance ?? (_instance = new EmailDataManager()); }
        }

        public Dictionary<ulong, MailData> AllEmailDataDic
        {
            get { return _allEmailDataDic; }
        }

        /// <summary>
        /// Drops every cached mail. It does not refresh the red dot.
        /// </summary>
        public void Reset()
        {
            _allEmailDataDic.Clear();
        }

        /// <summary>
        /// Must be called once before the server pushes mail. Without it the cache never fills and
        /// deletes are never applied.
        /// </summary>
        public void RegisterServerPush()
        {
            NetService.Instance().RegisterFeedback(Command.RESPONSE_MAIL_LIST, ResponseMailListMethod);

            NetService.Instance().RegisterFeedback(Command.DELETE_MAIL, DeleteMailMethed);
        }

        /// <summary>
        /// Merges a pushed batch into the cache by id, trims the cache to the configured display
        /// limit, and then recomputes the red dot.
        /// </summary>
        private void ResponseMailListMethod(byte[] obj)
        {
            var responseMailList = ProtobufHelper.DeSerialize<ResponseMailList>(obj);
            for (int i = 0; i < responseMailList.mail_list.Count; i++)
            {
                // A mail that is already cached is overwritten with the pushed copy, so server
                // flags such as is_read replace local ones.
                if (_allEmailDataDic.ContainsKey(responseMailList.mail_list[i].id))
                {
                    _allEmailDataDic[responseMailList.mail_list[i].id] = responseMailList.mail_list[i];
                }
                else
                {
                    _allEmailDataDic.Add(responseMailList.mail_list[i].id, responseMailList.mail_list[i]);
                }
            }

            //删除多于数据
            int removeCount = _allEmailDataDic.Count - StaticData.GetList<MailObj>()[0].display_mail_limit_count;
            for (int i = 0; i < removeCount; i++)
            {
                // A fresh enumerator is taken on each pass because Remove invalidates the old one.
                // Each pass drops the mail with the earliest create_time.
                Dictionary<ulong, MailData>.Enumerator _enumerator = _allEmailDataDic.GetEnumerator();
                if (_enumerator.MoveNext())
                {
                    ulong oldestKey = _enumerator.Current.Key;
                    var oldestTime = _enumerator.Current.Value.create_time;
                    while (_enumerator.MoveNext())
                    {
                        if (_enumerator.Current.Value.create_time < oldestTime)
                        {
                            oldestKey = _enumerator.Current.Key;
                            oldestTime = _enumerator.Current.Value.create_time;
                        }
                    }
                    _allEmailDataDic.Remove(oldestKey);
                }
            }

            // 刷新红点
            UpdateMainRedState();
        }

        /// <summary>
        /// Removes a server-deleted mail if it is cached. Unknown ids are ignored.
        /// </summary>
        private void DeleteMailMethed(byte[] obj)
        {
            var deleteMail = ProtobufHelper.DeSerialize<DeleteMail>(obj);

            if (_allEmailDataDic.ContainsKey(deleteMail.id))
            {
                _allEmailDataDic.Remove(deleteMail.id);
            }
        }

        /// <summary>
        /// Asks the server to mark a mail read. An already-read cached mail returns at once and the
        /// callback is not run. An id that is not cached is still sent.
        /// </summary>
        public void RequestOpenMailMethod(ulong emailId, Action callback = null)
        {
            if (_allEmailDataDic.ContainsKey(emailId))
            {
                if (_allEmailDataDic[emailId].is_read)
                {
                    return;
                }
            }

            var requestOpemMail = new RequestOpenMail();
            requestOpemMail.id = emailId;

            // The callback runs only when OperationResult reports success. On failure nothing
            // local changes.
            DOAService.Instance.CallRemote(Command.REQUEST_OPEN_MAIL, requestOpemMail, Command.RESPONSE_MAIL_RESULT, (obj) =>
            {
                var responseMailResult = ProtobufHelper.DeSerialize<ResponseMailResult>(obj);
                if (OperationResult(responseMailResult.result))
                {
                    if (_allEmailDataDic.ContainsKey(emailId))
                    {
                        _allEmailDataDic[emailId].is_read = true;
                    }
                    else
                    {
                        SuperDebug.LogErrorFormat("逻辑异常，请记下操作顺序并联系王小明，多谢！");
                    }
                    if (callback != null)
                    {
                        callback();
                    }
                }
            });
        }


        /// <summary>
        /// Claims a mail's attachments. It does nothing, and skips the callback, when the id is not
        /// cached or the mail is already taken.
        /// </summary>
        public void RequestMailTakeItemMethod(ulong emailId, Action callback = null)
        {
            if (!_allEmailDataDic.ContainsKey(emailId))
            {
                return;
            }

            if (_allEmailDataDic[emailId].is_take)
            {
                return;
            }

            var requestMailTakeItem = new RequestMailTakeItem();
            requestMailTakeItem.id = emailId;
            DOAService.Instance.CallRemote(Command.REQUEST_MAIL_TAKE_ITEM, requestMailTakeItem, Command.RESPONSE_MAIL_RESULT,
                (obj) =>
                {
                    var responseMailResult = ProtobufHelper.DeSerialize<ResponseMailResult>(obj);
                    if (OperationResult(responseMailResult.result))
                    {
                        if (_allEmailDataDic.ContainsKey(emailId))
                        {
                            // Marking is_take locally lets GetEmailState treat the mail as read
                            // without waiting for a fresh list push.
                            _allEmailDataDic[emailId].is_take = true;
                        }
                        else
                        {
                            SuperDebug.LogErrorFormat("成功领取的邮件不在本地的邮件列表中emailId{0}", emailId);
                        }
                        if (callback != null)
                        {
                            callback();
                        }
                    }
                });
        }

        /// <summary>
        /// Sends a bulk operation whose type is the enum's numeric value. The cache is not touched
        /// here, so any change has to come from later pushes.
        /// </summary>
        public void RequestOperateMailMethod(OperateMailType operateMailType, Action callback = null)
        {
            var requestOperateMail = new RequestOperateMail();
            requestOperateMail.type = (uint)operateMailType;
            DOAService.Instance.CallRemote(Command.REQUEST_OPERATE_MAIL, requestOperateMail, Command.RESPONSE_MAIL_RESULT,
                (obj) =>
                {
                    var responseMailResult = ProtobufHelper.DeSerialize<ResponseMailResult>(obj);
                    if (OperationResult(responseMailResult.result))
                    {
                        if (callback != null)
                        {
                            callback();
                        }
                    }
                });
        }

        /// <summary>
        /// Empty or null content returns before any request and without calling outCallback.
        /// Otherwise outCallback receives true or false from the server result.
        /// </summary>
        public void RequestSendMailMethod(string content, MailType mailType = MailType.MailType_None, Action<bool> outCallback = null)
        {
            if (string.IsNullOrEmpty(content))
            {
                return;
            }

            var requestSendMail = new RequestSendMail();
            requestSendMail.type = (uint)mailType;
            requestSendMail.content = content;
            DOAService.Instance.CallRemote(Command.REQUEST_SEND_MAIL, requestSendMail, Command.RESPONSE_MAIL_RESULT, (obj) =>
            {
                var responseMailResult = ProtobufHelper.DeSerialize<ResponseMailResult>(obj);
                if (OperationResult(responseMailResult.result))
                {
                    if (outCallback != null)
                    {
                        outCallback(true);
                    }
                }
                else
                {
                    if (outCallback != null)
                    {
                        outCallback(false);
                    }
                }
            });
        }

        /// <summary>
        /// Maps the server's result code. Success returns true. Failure shows a text-id alert and
        /// returns false. Any other code returns false with no alert.
        /// </summary>
        private bool OperationResult(uint result)
        {
            var type = (MailResultType)result;
            switch (type)
            {
                case MailResultType.MailResultType_Success:
                    return true;
                case MailResultType.MailResultType_Failure:
                    AlertPup.Instance().AlertOfTextID("Tips_friend_handlefail");
                    return false;
                default:
                    return false;
            }

        }

        private int GetCreatetime()
        {
            var dateTimeStart = new DateTime(1970, 1, 1, 8, 0, 0);
            var result = Convert.ToInt32((DateTime.Now - dateTimeStart).TotalSeconds);
            return result;
        }

        /// <summary>
        /// Mail with attachments counts as read only once taken, whatever is_read says. Mail
        /// without attachments goes by is_read alone. So an opened mail with unclaimed items still
        /// shows as Unread.
        /// </summary>
        public EmailShowState GetEmailState(MailData mailData)
        {
            if (mailData.item_list.Count > 0)
            {
                if (mailData.is_take)
                {
                    return EmailShowState.AlreadyRead;
                }
                else
                {
                    return EmailShowState.Unread;
                }
            }
            else
            {
                if (mailData.is_read)
                {
                    return EmailShowState .AlreadyRead;
                }
                else
                {
                    return EmailShowState.Unread;
                }
            }
        }

        /// <summary>
        /// 获取排序后的邮件列表
        /// </summary>
        /// <returns></returns>
        public List<MailData> GetOrderlyEmailList()
        {
            var datas = new List<MailData>();

            var _enumerator = _allEmailDataDic.GetEnumerator();
            while (_enumerator.MoveNext())
            {
                datas.Add(_enumerator.Current.Value);
            }

            // Example: two mails in the same state with create_time 200 and 100 sort as 200, then
            // 100. Equal states and equal times return 0 and keep no guaranteed order, because
            // List.Sort is not stable.
            datas.Sort((x, y) =>
            {
                if ((int) GetEmailState(x) > (int) GetEmailState(y))
                {
                    return -1;
                }
                else if (GetEmailState(x) == GetEmailState(y))
                {
                    if (x.create_time > y.create_time)
                    {
                        return -1;
                    }
                    else if (x.create_time == y.create_time)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return 1;
                }
            });
            return datas;
        }

        /// <summary>
        /// 检查是否有领取的附件
        /// </summary>
        /// <returns></returns>
        public bool CheckIsHaveCanGet()
        {
            var _enumerator = _allEmailDataDic.GetEnumerator();
            while (_enumerator.MoveNext())
            {
                var data = _enumerator.Current.Value;
                if (data.item_list.Count > 0)
                {
                    if (data.is_take == false)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 检查是否有未读邮件
        /// </summary>
        /// <returns></returns>
        public bool CheckIsHaveUnreadEmail()
        {
            var _enumerator = _allEmailDataDic.GetEnumerator();
            while (_enumerator.MoveNext())
            {
                var data = _enumerator.Current.Value;

                if (GetEmailState(data) == EmailShowState.Unread)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 更新主界面邮件红点状态
        /// </summary>
        public void UpdateMainRedState()
        {
            SetMainViewRedState(CheckIsHaveUnreadEmail());
        }

        /// <summary>
        /// The event payload is a two-element array, the red-dot kind followed by the on/off flag,
        /// which is the shape that listeners of MAIN_VIEW_RED_DOT_STATE_CHANGE read.
        /// </summary>
        public void SetMainViewRedState(bool state)
        {
            var mainViewRedStateChange = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
            mainViewRedStateChange.data = new Object[2] { MainViewRedDotType.EmailRedDot, state };
            EventBus.Instance.Dispatch(mainViewRedStateChange);
        }
    }
}

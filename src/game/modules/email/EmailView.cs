/*
 * Shows the player's mail list, its count against the display limit and a claim-all button. Open
 * fills the list from EmailDataManager's ordered list. Two EventBus messages keep it current
 * afterwards. INFORM_REFRESH_EMAIL_LIST rebuilds the whole list in place. INFORM_REFRESH_NOW_EMAIL
 * redraws only the last clicked row. The claim-all button is greyed and loses its click handler
 * whenever EmailDataManager reports nothing to collect.
 */
namespace game.modules.email
{
    using Assets.Scripts.lib.eventBus;
    using Assets.Scripts.lib.superList;
    using jalvonia.game.common.ui;
    using jalvonia.game.common.ui.model;
    using game.common.manager;
    using game.common.ui.events;
    using MsgPb;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using utils;

    public class EmailView : ViewBase
    {
        private List<EmailCellData> _emailCellDataList = new List<EmailCellData>();
        [UIChild("Panel_email_superList")]
        private SuperList _superList;
        [UIChild("Text_email_noEmail")]
        private Text _noEmail;
        [UIChild("Image_email_close")]
        private GameObject _imageClose;
        [UIChild("Image_email_getAll")]
        private GameObject _imageGetAll;
        /// <summary>
        /// The index of the last clicked row, defaulting to 0. UpdateNowEmailEvent relies on it.
        /// </summary>
        private int _nowCellIndex;
        [UIChild("Text_email_count")]
        private Text _textEmailCount;
        [UIChild("Image_empty")]
        private GameObject _empty;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(this._imageClose).onClick = new Action<GameObject>(this.CloseEmail);
            // Tapping the empty-state image also closes the panel.
            UIEventListener.Get(this._empty).onClick = new Action<GameObject>(this.CloseEmail);
            UIEventListener.Get(this._imageGetAll).onClick = new Action<GameObject>(this.GetAll);
            UiUtils.SetGaryMaskMaterial(this._imageGetAll, false);
            // The list reports clicked indices here so that a later single-row refresh knows which
            // row to redraw.
            this._superList.CellClickIndexHandle = new Action<int>(this.CellClicked);
            Assets.Scripts.lib.eventBus.EventBus.Instance.Add("INFORM_REFRESH_NOW_EMAIL", new Action<SimpleEvent>(this.UpdateNowEmailEvent));
            Assets.Scripts.lib.eventBus.EventBus.Instance.Add("INFORM_REFRESH_EMAIL_LIST", new Action<SimpleEvent>(this.RefreshEmailListEvent));
        }

        private void CellClicked(int index)
        {
            this._nowCellIndex = index;
        }

        private void CloseEmail(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            jalvonia.game.common.manager.DOAUIPanelManager.Instance.BackPanel();
        }

        /// <summary>
        /// This is a plain private method named Destroy, not Unity's OnDestroy; OnDestroy calls
        /// it.
        /// </summary>
        private void OnDestroy()
        {
            this.Destroy();
        }

        private void Destroy()
        {
            // Removes every handler registered under these names, not only this view's.
            Assets.Scripts.lib.eventBus.EventBus.Instance.RemoveAllEventsByName("INFORM_REFRESH_NOW_EMAIL");
            Assets.Scripts.lib.eventBus.EventBus.Instance.RemoveAllEventsByName("INFORM_REFRESH_EMAIL_LIST");
        }

        private void GetAll(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // After the take-all request succeeds, the list is rebuilt while keeping the scroll
            // position.
            EmailDataManager.Instance.RequestOperateMailMethod(OperateMailType.OperateMailType_Take, delegate {
                this.RefreshUI(EmailDataManager.Instance.GetOrderlyEmailList(), true);
            });
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // The list object is kept inactive while its first data set is applied, then shown.
            this._superList.gameObject.SetActive(false);
            this.RefreshUI(EmailDataManager.Instance.GetOrderlyEmailList(), false);
            this._superList.gameObject.SetActive(true);
        }

        private void RefreshEmailListEvent(SimpleEvent simpleEvent)
        {
            this.RefreshUI(EmailDataManager.Instance.GetOrderlyEmailList(), true);
        }

        private void RefreshUI(List<MsgPb.MailData> mailDataList, bool isKeepLocation = false)
        {
            if (mailDataList.Count < 1)
            {
                this._noEmail.gameObject.SetActive(true);
            }
            else
            {
                this._noEmail.gameObject.SetActive(false);
            }
            // Setting onClick to null in the else branch stops a greyed button from sending
            // requests.
            if (EmailDataManager.Instance.CheckIsHaveCanGet())
            {
                UiUtils.SetGaryMask(this._imageGetAll, 0);
                UIEventListener.Get(this._imageGetAll).onClick = new Action<GameObject>(this.GetAll);
            }
            else
            {
                UiUtils.SetGaryMask(this._imageGetAll, 1);
                UIEventListener.Get(this._imageGetAll).onClick = null;
            }
            // The limit comes from the first MailObj row. The shown count is capped at it, so 120
            // stored mails with a limit of 100 display "100/100".
            int display_mail_limit_count = StaticData.GetList<global::MailObj>()[0].display_mail_limit_count;
            // The count comes from all stored mails, not from the list passed in.
            int emailCount = EmailDataManager.Instance.AllEmailDataDic.Count;
            this._textEmailCount.text = ((emailCount <= display_mail_limit_count) ? ((object) emailCount) : ((object) display_mail_limit_count)) + "/" + display_mail_limit_count;
            this._emailCellDataList.Clear();
            for (int i = 0; i < mailDataList.Count; i++)
            {
                EmailCellData item = new EmailCellData {
                    mailData = mailDataList[i]
                };
                this._emailCellDataList.Add(item);
            }
            // Refreshes driven by events or claims keep the scroll position. Only Open resets it.
            if (isKeepLocation)
            {
                this._superList.SetDataAndKeepLocation<EmailCellData>(this._emailCellDataList);
            }
            else
            {
                this._superList.SetData<EmailCellData>(this._emailCellDataList);
            }
        }

        public override void Close()
        {
            base.Close();
        }

        private void UpdateNowEmailEvent(SimpleEvent simpleEvent)
        {
            // Takes the mail id from the row at _nowCellIndex and fetches that mail's current data
            // from AllEmailDataDic. Only that row is redrawn. The entry in _emailCellDataList
            // still holds the old MailData.
            EmailCellData cellData = new EmailCellData {
                index = this._nowCellIndex,
                mailData = EmailDataManager.Instance.AllEmailDataDic[this._emailCellDataList[this._nowCellIndex].mailData.id]
            };
            this._superList.UpdateItemAt(this._nowCellIndex, cellData);
        }
    }
}

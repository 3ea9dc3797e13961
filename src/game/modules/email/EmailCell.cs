/*
 * Draws one row of the mail list and opens the mail's detail panel when the row is clicked.
 * SetData receives an EmailCellData from the list and immediately fills subject, sender, creation
 * date, read state and an attachment preview. The read state comes from EmailDataManager, not from
 * the cell data. The preview uses only the first attached item. It shows either a generic icon or
 * a UIItem widget, depending on that item's type_big.
 */
namespace game.modules.email
{
    using Assets.Scripts.lib.eventBus;
    using Assets.Scripts.lib.superList;
    using jalvonia.game.common.manager;
    using jalvonia.game.common.ui;
    using jalvonia.game.common.ui.model;
    using game.common.info.data;
    using game.common.manager;
    using game.common.ui.events;
    using game.modules.share;
    using MsgPb;
    using System;
    using UnityEngine;
    using UnityEngine.UI;
    using utils;

    public class EmailCell : SuperListCell
    {
        private ItemData _itemData;
        [UIChild("Image_email_cell_icon")]
        private GameObject _icon;
        private EmailCellData _emailCellData;
        [UIChild("Text_email_cell_unread")]
        private GameObject _emailUnread;
        [UIChild("Text_email_cell_read")]
        private GameObject _emailRead;
        [UIChild("Text_email_cell_subject_content")]
        private Text _textEmailSubject;
        [UIChild("Text_email_cell_from_content")]
        private Text _textEmailFrom;
        [UIChild("Text_email_cell_time_content")]
        private Text _textEmailTime;
        [UIChild("Panel_email_cell_uiItem")]
        private UIItem _uiItem;
        /// <summary>
        /// Binds to the same child as _uiItem, so the item widget can be hidden through alpha while
        /// staying active.
        /// </summary>
        [UIChild("Panel_email_cell_uiItem")]
        private CanvasGroup _uiItemCanvasGroup;

        private void Awake()
        {
            this.InitAllChildren();
            // The click handler is attached in code, so every cell built from this prefab opens
            // the detail panel on click.
            base.gameObject.AddComponent<PointerClickComponent>().OnClick = new Action<GameObject>(this.ClickEmailCell);
        }

        private void ClickEmailCell(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The detail panel gets the same MailData object this cell shows, not a copy made
            // here.
            EmailDetailModel initData = new EmailDetailModel {
                mailData = this._emailCellData.mailData
            };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.emailDetailView, initData);
        }

        public override bool SetData(object _data)
        {
            // RefreshUI reads the cast result right away, so SetData expects an EmailCellData.
            this._emailCellData = _data as EmailCellData;
            this.RefreshUI();
            return base.SetData(_data);
        }

        private void RefreshUI()
        {
            this._textEmailSubject.text = this._emailCellData.mailData.subject;
            this._textEmailFrom.text = this._emailCellData.mailData.name;
            DateTime time = TimeUtils.GetTime(this._emailCellData.mailData.create_time);
            // Month and day are not zero-padded, so single-digit values appear as one character.
            string str = time.Year.ToString() + "-" + time.Month.ToString() + "-" + time.Day.ToString();
            this._textEmailTime.text = str;
            this.ShowReadState(EmailDataManager.Instance.GetEmailState(this._emailCellData.mailData));
            // Only the first entry of item_list is previewed, even when the mail carries several
            // items.
            if (this._emailCellData.mailData.item_list.Count > 0)
            {
                this._itemData = new ItemData((int) this._emailCellData.mailData.item_list[0].itembaseid, (int) this._emailCellData.mailData.item_list[0].count);
                // A first item with type_big 6 is shown with the generic icon instead of the item
                // widget.
                if (this._itemData.itemObj.type_big == 6)
                {
                    // Alpha 0 hides the item widget without deactivating it.
                    this._uiItemCanvasGroup.alpha = 0f;
                    this._icon.SetActive(true);
                }
                else
                {
                    this._uiItemCanvasGroup.alpha = 1f;
                    this._icon.SetActive(false);
                    this._uiItem.SetItemInfo(this._itemData);
                }
            }
            else
            {
                // Mails with no attachments fall back to the generic icon as well.
                this._uiItemCanvasGroup.alpha = 0f;
                this._icon.SetActive(true);
            }
        }

        /// <summary>
        /// Any state other than AlreadyRead or Unread leaves both indicators as they were last set.
        /// </summary>
        private void ShowReadState(EmailShowState showState)
        {
            if (showState == EmailShowState.AlreadyRead)
            {
                this._emailRead.SetActive(true);
                this._emailUnread.SetActive(false);
            }
            else if (showState == EmailShowState.Unread)
            {
                this._emailRead.SetActive(false);
                this._emailUnread.SetActive(true);
            }
        }
    }
}

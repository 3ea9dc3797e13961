/*
 * Shows one mail in full: subject, body, sender and attachments. It also handles closing the panel
 * and claiming the attachments. Open asks the server to mark the mail opened and then fills the UI
 * at once, without waiting for a reply. Closing, whether from the close button or after a
 * successful claim, dispatches INFORM_REFRESH_EMAIL_LIST, which the list view listens for. The
 * body text goes through AnalysisEmail, which swaps #key# tokens for localized text.
 */
namespace game.modules.email
{
    using jalvonia.game.common.manager;
    using jalvonia.game.common.ui;
    using jalvonia.game.common.ui.model;
    using game.common.manager;
    using game.common.ui.events;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using UnityEngine;
    using UnityEngine.UI;

    public class EmailDetailView : ViewBase
    {
        private EmailDetailModel _emailDetailModel;
        [UIChild("Image_email_detail_close")]
        private GameObject _emailDetailClose;
        [UIChild("Text_email_detail_content_subject")]
        private Text _emailDetailSubject;
        [UIChild("Text_email_detail_content_mainBody")]
        private Text _emailDetailMainBody;
        [UIChild("Text_email_detail_content_from")]
        private Text _emailDetailFrom;
        [UIChild("Panel_email_detail_coutent_attachment")]
        private GameObject _emailDetailAttachment;
        [UIChild("Panel_email_detail_coutent_attachment_superList")]
        private Assets.Scripts.lib.superList.SuperList _superList;
        [UIChild("Image_email_detail_coutent_attachment_get")]
        private GameObject _emailDetailGet;
        [UIChild("Image_email_detail_coutent_attachment_alreadyGet")]
        private GameObject _emailDetailAlreadyGet;
        /// <summary>
        /// Reused across refreshes and cleared before each refill, so the attachment list never
        /// keeps items from an earlier mail.
        /// </summary>
        private List<EmailAttachmentCellData> _emailAttachmentCellDataList = new List<EmailAttachmentCellData>();
        [UIChild("Image_designation")]
        private GameObject _titleIcon;
        /// <summary>
        /// m_tempIndexs and m_tempKey are scratch lists for AnalysisEmail. They are emptied at its
        /// end so the next call starts clean.
        /// </summary>
        private List<int> m_tempIndexs = new List<int>();
        private StringBuilder m_temp;
        private List<string> m_tempKey = new List<string>();

        private void Awake()
        {
            this.InitAllChildren();
            // The title icon starts hidden and only becomes visible after its image has loaded.
            this._titleIcon.SetActive(false);
            UIEventListener.Get(this._emailDetailClose).onClick = new Action<GameObject>(this.CloseDetail);
            UIEventListener.Get(this._emailDetailGet).onClick = new Action<GameObject>(this.GetAttachment);
        }

        /// <summary>
        /// Records the index of every '#' and pairs them in order, (0,1), (2,3) and so on. Each
        /// pair yields a key that includes both '#' characters. Each key's inner text is looked up
        /// with TextCsv.Load, and every occurrence of the key is replaced. For example, "Hi #k1#
        /// bye" has '#' at 3 and 6, giving key "#k1#" and lookup "k1". An unpaired last '#' is left
        /// in the text.
        /// </summary>
        private string AnalysisEmail(string source)
        {
            int startIndex = 0;
            while (true)
            {
                startIndex = source.IndexOf("#", startIndex);
                if (startIndex == -1)
                {
                    for (int i = 0; i + 1 < this.m_tempIndexs.Count; i += 2)
                    {
                        // The length is end minus start plus one, so the closing '#' is part of
                        // the key.
                        this.m_tempKey.Add(source.Substring(this.m_tempIndexs[i], (this.m_tempIndexs[i + 1] - this.m_tempIndexs[i]) + 1));
                    }
                    this.m_temp = new StringBuilder(source);
                    for (int j = 0; j < this.m_tempKey.Count; j++)
                    {
                        string oldValue = this.m_tempKey[j];
                        string newValue = TextCsv.Load(oldValue.Substring(1, oldValue.Length - 2), new object[0]);
                        this.m_temp.Replace(oldValue, newValue);
                    }
                    this.m_tempIndexs.Clear();
                    this.m_tempKey.Clear();
                    // Literal "/n" sequences in the stored text become real line breaks.
                    return this.m_temp.Replace(@"/n", "\n").ToString();
                }
                this.m_tempIndexs.Add(startIndex);
                // Searching from one past the found '#' moves the scan forward so the same
                // character is not matched again.
                startIndex++;
            }
        }

        private void CloseDetail(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.emailDetailView);
            // Tells the list view to rebuild while keeping its scroll position.
            Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("INFORM_REFRESH_EMAIL_LIST");
        }

        private void GetAttachment(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The panel closes only in the success callback, and closing also triggers the list
            // refresh.
            EmailDataManager.Instance.RequestMailTakeItemMethod(this._emailDetailModel.mailData.id, delegate {
                this.CloseDetail(base.gameObject);
            });
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            this._emailDetailModel = model as EmailDetailModel;
            // The null callback means nothing here waits for the server. RefreshUI runs at once
            // with the data already held.
            EmailDataManager.Instance.RequestOpenMailMethod(this._emailDetailModel.mailData.id, null);
            this.RefreshUI();
        }

        private void RefreshUI()
        {
            this._emailDetailSubject.text = this._emailDetailModel.mailData.subject;
            this._emailDetailMainBody.text = this.AnalysisEmail(this._emailDetailModel.mailData.content);
            this._emailDetailFrom.text = this._emailDetailModel.mailData.name;
            if (this._emailDetailModel.mailData.item_list.Count > 0)
            {
                // is_take decides which of the two attachment buttons is shown: claim, or already
                // claimed.
                if (this._emailDetailModel.mailData.is_take)
                {
                    this._emailDetailGet.SetActive(false);
                    this._emailDetailAlreadyGet.SetActive(true);
                }
                else
                {
                    this._emailDetailGet.SetActive(true);
                    this._emailDetailAlreadyGet.SetActive(false);
                }
                game.common.info.data.ItemData itemData = new game.common.info.data.ItemData((int) this._emailDetailModel.mailData.item_list[0].itembaseid, (int) this._emailDetailModel.mailData.item_list[0].count);
                // For a first item with type_big 6, the attachment list is hidden. A title icon is
                // shown instead, looked up through the item's use_result.
                if (itemData.itemObj.type_big == 6)
                {
                    this._superList.gameObject.SetActive(false);
                    TitleObj data = StaticData.GetData<TitleObj>(itemData.itemObj.use_result);
                    TextureUtil.SetImageWithPng(this._titleIcon, data.icon, GameUIPath.GoodsIcon, delegate {
                        this._titleIcon.SetActive(true);
                    });
                }
                else
                {
                    // Hiding the title icon here keeps an icon from an earlier type_big 6 mail
                    // from showing alongside the list.
                    this._titleIcon.SetActive(false);
                    this._emailAttachmentCellDataList.Clear();
                    // Unlike the type_big 6 branch, this branch lists every attached item, not
                    // just the first.
                    for (int i = 0; i < this._emailDetailModel.mailData.item_list.Count; i++)
                    {
                        EmailAttachmentCellData item = new EmailAttachmentCellData {
                            itemId = (int) this._emailDetailModel.mailData.item_list[i].itembaseid,
                            count = (int) this._emailDetailModel.mailData.item_list[i].count
                        };
                        this._emailAttachmentCellDataList.Add(item);
                    }
                    this._superList.SetData<EmailAttachmentCellData>(this._emailAttachmentCellDataList);
                    this._superList.gameObject.SetActive(true);
                }
                this._emailDetailAttachment.SetActive(true);
            }
            else
            {
                this._emailDetailAttachment.SetActive(false);
            }
        }
    }
}

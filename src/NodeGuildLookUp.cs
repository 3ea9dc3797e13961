/*
 * Handles the guild search box: it records the text each time editing ends and, when the search
 * button is pressed, raises RequireLookUp with that text and a flag saying whether it is all
 * digits. Input that contains banned words is shown back masked, with an alert, and is not
 * forwarded.
 */
using game.common.ui.events;
using game.modules;
using game.modules.guild;
using UnityEngine;
using UnityEngine.UI;

public class NodeGuildLookUp : MonoBehaviour
{
    [UIChild("input_search")]
    private InputField m_inputGuildName;

    [UIChild("btn_search")]
    private GameObject m_btnLookUp;

    /// <summary>
    /// Set only by the end-edit callback and by Refresh, so a click sends the text as of the last
    /// finished edit.
    /// </summary>
    private string m_currentInput;

    public delegate void DRequireLookUp(string searchString, bool findTypeUseID);
    public event DRequireLookUp RequireLookUp;

    private void Awake() {
        this.InitAllChildren();
        m_inputGuildName.onEndEdit.AddListener(OnInputEndEditCallback);
        m_inputGuildName.gameObject.AddComponent<game.modules.share.PointerClickComponent>().OnClick = (obj) => {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        };
        UIEventListener.Get(m_btnLookUp).onClick = OnBtnLookUpClicked;
    }

    public void Refresh() {
        m_currentInput     = string.Empty;
        m_inputGuildName.text = string.Empty;
    }
    
    private void OnInputEndEditCallback(string arg0) {
        GuildDebug.LogClientNomal("输入的内容:" + arg0);
        m_currentInput = arg0;
    }

    private void OnBtnLookUpClicked(GameObject obj) {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        GuildDebug.LogClientNomal("查找按钮点击");
        // With no subscriber there is nothing to forward to, so the click only plays its sound.
        if (RequireLookUp == null) { return; }
        // Banned text is replaced in the box by its masked form and the request is dropped;
        // m_currentInput keeps the unmasked text until the next end-edit.
        if (MakeNameIllegalObj.CheckIsNameInDatas(m_currentInput)) {
            m_inputGuildName.text = MakeNameIllegalObj.ChenckAndChangeIllegalString(m_currentInput);
            AlertPup.Instance().Alert(GuildTextConst.GuildNodeGuildLookUpText1);
            return;
        }
        RequireLookUp(m_currentInput, IsNumeric(m_currentInput));
    }

    /// <summary>
    /// Walks the ASCII bytes and accepts only 48..57, the codes of '0' to '9': "123" gives true and
    /// "12a" gives false. ASCIIEncoding turns non-ASCII characters into '?', so those fail too.
    /// Null or empty input gives false.
    /// </summary>
    public bool IsNumeric(string str) {
        if (str == null || str.Length == 0) {
            return false;
        }

        System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
        byte[] bytestr                  = ascii.GetBytes(str);
        foreach (byte c in bytestr) {
            if (c < 48 || c > 57) {
                GuildDebug.LogClientNomal("不是纯数字输入");
                return false;
            }
        }

        GuildDebug.LogClientNomal("纯数字输入");
        return true;
    }
}

/*
 * List cell that turns one server FormatText record into a line of the red-packet grab log.
 */
using UnityEngine;

namespace game.modules.guild.guildredpacket
{
    using UnityEngine.UI;
    using Assets.Scripts.lib.superList;

    public class GrabRedPacketLogCell : SuperListCell
    {
        [UIChild("Text_notice")]
        private Text m_textShowLog;

        private MsgPb.FormatText m_data;
        
        /// <summary>
        /// Null data or fewer than three params logs an error and leaves the text unchanged. Types
        /// 1, 2 and 3 each pick a different text template filled with the first two params. Any
        /// other type keeps the previous text.
        /// </summary>
        public override bool SetData(object _data)
        {
            m_data = _data as MsgPb.FormatText;
            if(m_data == null)
            {
                SuperDebug.LogError("后端数据为空");
                return false;
            }

            if(m_data.@params.Count < 3)
            {
                SuperDebug.LogError("后端发送的格式不对!");
                return false;
            }

            if(m_data.type == 1)
            {
                m_textShowLog.text = TextCsv.Load("UI_Common_Text_260", m_data.@params[0], m_data.@params[1]);
            }else if(m_data.type == 2)
            {
                m_textShowLog.text =  TextCsv.Load("UI_Common_Text_261", m_data.@params[0], m_data.@params[1]);
            }else if(m_data.type == 3)
            {
                m_textShowLog.text = TextCsv.Load("UI_Common_Text_262", m_data.@params[0], m_data.@params[1]);
            }
            
            return false;
        }

        void Awake()
        {
            this.InitAllChildren();
            // Clears the template text so a cell that is never filled shows nothing.
            m_textShowLog.text = string.Empty;
        }
    }
}

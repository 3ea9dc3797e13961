/*
 * Converts chat messages to and from a flat list of strings. PackMessage writes the content type
 * as element 0 and then type-specific fields. AnalysisMessage reads the same layout back: element
 * 0 selects the content type, and for indexed text element 1 selects a ChatModelType. That type's
 * ChatModelObj supplies a localized template, which is filled from the remaining elements and from
 * static-data lookups. Any exception while parsing is caught and logged, and the method returns
 * null. ChatTools adds logging pass-throughs and formats broadcast ChatInfo records as text for
 * logs.
 */
using MsgPb;
using System;
using System.Collections.Generic;
using game.common;
using game.common.ui;
using game.CsvObj;

namespace game.modules.chat
{
    /// <summary>
    /// Holds only static methods and no state. The element positions written by PackMessage are the
    /// positions AnalysisMessage reads by index, so a change to the field order has to be made on
    /// both sides.
    /// </summary>
    public class ChatMessageDataOperater
    {
        /// <summary>
        /// 打包聊天信息
        /// </summary>
        /// <param name="chatMessage">聊天消息</param>
        /// <returns>消息内容列表</returns>
        public static List<string> PackMessage(ChatMessageBase chatMessage)
        {
            // Element 0 is always the numeric content type, written before the switch. For voice,
            // picture or unknown types the returned list contains only this element.
            List<string> list = new List<string>();

            //消息类型-1
            list.Add(((int)chatMessage.contentType).ToString());

            switch (chatMessage.contentType)
            {
                case ChatContentType.TEXT_NORMAL:
                    // When contentType is TEXT_NORMAL the message must really be a
                    // ChatNormalMessage; otherwise the as-cast gives null and reading showContent
                    // throws.
                    ChatNormalMessage chatNormalMessage = chatMessage as ChatNormalMessage;

                    //超过60字的字段后字符需要被清空
                    string playerInputContent = string.Empty;
                    // Input longer than 60 characters is cut down to its first 60; input of 60 or
                    // fewer passes unchanged.
                    if (chatNormalMessage.showContent.Length > 60)
                    {
                        // Remove(60, Length - 60) drops everything from index 60 on. For example,
                        // a 75-character input gives Remove(60, 15) and keeps 60 characters.
                        playerInputContent = chatNormalMessage.showContent.Remove(60, chatNormalMessage.showContent.Length - 60);
                    }
                    else
                    {
                        playerInputContent = chatNormalMessage.showContent;
                    }
                    list.Add(playerInputContent);
                    break;
                // Builds the layout [type, modelType, insertTextDatas..., playerInputContent,
                // selfUseDatas...]. A null part is skipped rather than written as a placeholder,
                // so every later field shifts left, and the reader only finds fields by fixed
                // position per model type.
                case ChatContentType.TEXT_INDEX:
                    ChatIndexMessage chatIndexMessage = chatMessage as ChatIndexMessage;
                    //索引显示类型枚举-2
                    list.Add(((int)chatIndexMessage.modelType).ToString());
                    //文本索引中可插值的字串-3
                    if (chatIndexMessage.insertTextDatas != null)
                    {
                        // Each insert string becomes its own list element rather than being joined
                        // into one entry.
                        list.AddRange(chatIndexMessage.insertTextDatas);
                    }
                    //玩家聊天框中的原始输入文本-4
                    if (chatIndexMessage.playerInputContent != null)
                    {
                        // The raw player input is written unchanged here; no 60-character cut is
                        // applied on this path.
                        list.Add(chatIndexMessage.playerInputContent);
                    }
                    //功能使用的自定义数据-5
                    if (chatIndexMessage.selfUseDatas != null)
                    {
                        // Custom data goes last, which lets the reader copy everything from a
                        // fixed index to the end of the list.
                        list.AddRange(chatIndexMessage.selfUseDatas);
                    }
                    break;
                // The cast result is not used; voice and picture content only log an error, and
                // the list keeps just the type element.
                case ChatContentType.BINARY_VOICE:
                    ChatBinaryMessage chatVoiceMessage = chatMessage as ChatBinaryMessage;
                    SuperDebug.LogError("没有定义打包方法的ChatContentType：" + chatMessage.contentType);
                    break;
                case ChatContentType.BINARY_PICTURE:
                    ChatBinaryMessage chatPictureMessage = chatMessage as ChatBinaryMessage;
                    SuperDebug.LogError("没有定义打包方法的ChatContentType：" + chatMessage.contentType);
                    break;
                default:
                    SuperDebug.LogError("未定义的ChatContentType：" + chatMessage.contentType);
                    break;
            }

            // The returned list is never null, even when the content type could not be packed.
            return list;
        }

        /// <summary>
        /// Returns a ChatShowUseMessage for both text content types. It returns null for binary or
        /// unknown types and when parsing throws, so callers have to handle a null result.
        /// </summary>
        public static ChatMessageBase AnalysisMessage(List<string> chatData)
        {
            ChatMessageBase chatMessage = null;
            try
            {
                // int.Parse throws FormatException on non-numeric input, and that is caught below.
                // A numeric value with no matching enum member does not throw; it falls through to
                // the default branch.
                ChatContentType chatContentType = (ChatContentType)int.Parse(chatData[0]);
                switch (chatContentType)
                {
                    case ChatContentType.TEXT_NORMAL:
                        ChatShowUseMessage chatUseMessage = new ChatShowUseMessage();
                        chatUseMessage.contentType = chatContentType;
                        // The text is passed through
                        // MakeNameIllegalObj.ChenckAndChangeIllegalString before display. Then
                        // every two-character sequence "/n" becomes a real newline.
                        chatUseMessage.showContent = MakeNameIllegalObj.ChenckAndChangeIllegalString(chatData[1]).Replace("/n", "\n");
                        chatMessage = chatUseMessage;
                        break;
                    case ChatContentType.TEXT_INDEX:
                        ChatShowUseMessage showMessage = new ChatShowUseMessage();
                        showMessage.contentType = chatContentType;
                        //表情配置
                        ChatModelType chatModelType = (ChatModelType)int.Parse(chatData[1]);
                        // Every branch below except GM_SYSTEM_BROADCAST uses this object's
                        // chat_model_text_id as the format template for TextCsv.Load.
                        ChatModelObj chatModelObj = StaticData.GetData<ChatModelObj>((int)chatModelType);
                        showMessage.modelObj = chatModelObj;
                        if (chatModelType == ChatModelType.ChouKa4star_TextMode ||
                            chatModelType == ChatModelType.HeroDebrisSynthesis_TextMode)
                        {
                            #region 抽卡获得4星英雄
                            // Element 2 is the player name and element 3 the hero id. The hero's
                            // aptitude_emoji_id then selects the EmojiObj that is drawn inline.
                            string chatPlayerName = chatData[2];
                            HeroObj heroObj = StaticData.GetData<HeroObj>(int.Parse(chatData[3]));
                            EmojiObj emojiObj = StaticData.GetData<EmojiObj>(heroObj.aptitude_emoji_id);
                            //表情符占位宽高，可参考聊天上面的文本
                            float size = emojiObj.hight;
                            // The placeholder width grows with the length of myLook: a length of 4
                            // gives 4 * 0.5 + 1 = 3, and a length of 0 still gives 1.
                            float width = emojiObj.myLook.Length * 0.5f + 1;
                            // Builds a quad rich-text tag that reserves space inside the string.
                            // Its arguments are the emoji name, its hight value as size, and the
                            // width computed above.
                            string emojiString = string.Format("<quad name={0} size={1} width={2} />", emojiObj.name, size, width);
                            // Template arguments in order: the raw player name, the quad tag, and
                            // the hero name resolved through ChatUseLoad.
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, chatPlayerName, emojiString, TextCsv.ChatUseLoad(heroObj.name));
                            showMessage.messageBtnType = ChatMessageBtnType.ChatMessageBtnType_None;
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.FriendFightWorldShare_TextMode)
                        {
                            #region 友谊战斗分享
                            // Elements 2 and 3 are both resolved through ChatUseLoad, and this
                            // message gets the review button type.
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, TextCsv.ChatUseLoad(chatData[2]), TextCsv.ChatUseLoad(chatData[3]));
                            showMessage.messageBtnType = ChatMessageBtnType.ChatMessageBtnType_Review;
                            // selfUseNum is the number of leading elements (type, model and two
                            // display fields) that are skipped. Everything from index 4 onward
                            // becomes custom data.
                            int selfUseNum = 4;
                            string[] selfUseDatas = new string[chatData.Count - selfUseNum];
                            // With 6 elements the array length is 6 - 4 = 2, and it receives
                            // elements 4 and 5. Exactly 4 elements give an empty array.
                            chatData.CopyTo(selfUseNum, selfUseDatas, 0, selfUseDatas.Length);
                            showMessage.selfUseDatas = selfUseDatas;
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.AlmostFamousPrivateInvitation_TextMode)
                        {
                            #region 名列前茅个人邀请
                            // Only element 2 appears in the text, so custom data starts at index
                            // 3.
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, TextCsv.ChatUseLoad(chatData[2]));
                            showMessage.messageBtnType = ChatMessageBtnType.ChatMessageBtnType_Team_Private;
                            int selfUseNum = 3;
                            string[] selfUseDatas = new string[chatData.Count - selfUseNum];
                            chatData.CopyTo(selfUseNum, selfUseDatas, 0, selfUseDatas.Length);
                            showMessage.selfUseDatas = selfUseDatas;
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.AlmostFamousWorldInvitation_TextMode)
                        {
                            #region 名列前茅公共邀请
                            // Same layout as the private invitation (one display field, custom
                            // data from index 3), but with the world team button type.
                            string str = TextCsv.ChatUseLoad(chatData[2]);
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, str);
                            showMessage.messageBtnType = ChatMessageBtnType.ChatMessageBtnType_Team_WGT;
                            int selfUseNum = 3;
                            string[] selfUseDatas = new string[chatData.Count - selfUseNum];
                            chatData.CopyTo(selfUseNum, selfUseDatas, 0, selfUseDatas.Length);
                            showMessage.selfUseDatas = selfUseDatas;
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.ConsortiaRecruit_TextMode)
                        {
                            #region 公会招募
                            // Elements 2 and 3 are both shown after ChatUseLoad.
                            string str1 = TextCsv.ChatUseLoad(chatData[2]);
                            string str2 = TextCsv.ChatUseLoad(chatData[3]);
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, str1, str2);
                            showMessage.messageBtnType = ChatMessageBtnType.ChatMessageBtnType_Guild_System;
                            // The unresolved element 3 is kept as the only custom data entry;
                            // anything after it is ignored.
                            string[] selfUseDatas = new string[] { chatData[3] };
                            showMessage.selfUseDatas = selfUseDatas;
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.ConsortiaRecruit_TextMode_UserDefined)
                        {
                            #region 公会招募玩家自定义
                            // Adds element 4 as player-written text, passed through the
                            // illegal-string check rather than ChatUseLoad, as a third template
                            // argument. Custom data is still just element 3.
                            string str1 = TextCsv.ChatUseLoad(chatData[2]);
                            string str2 = TextCsv.ChatUseLoad(chatData[3]);
                            string str3 = MakeNameIllegalObj.ChenckAndChangeIllegalString(chatData[4]);
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, str1, str2, str3);
                            showMessage.messageBtnType = ChatMessageBtnType.ChatMessageBtnType_Guild_System;
                            string[] selfUseDatas = new string[] { chatData[3] };
                            showMessage.selfUseDatas = selfUseDatas;
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.AlmostFamousWorldInvitation_TextMode_UserDefined)
                        {
                            #region 名列前茅公共邀请
                            // Element 2 is a team name resolved through ChatUseLoad, and element 3
                            // is player input run through the illegal-string check.
                            string teamname = TextCsv.ChatUseLoad(chatData[2]);
                            string playerinputdata = MakeNameIllegalObj.ChenckAndChangeIllegalString(chatData[3]);
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, teamname, playerinputdata);
                            showMessage.messageBtnType = ChatMessageBtnType.ChatMessageBtnType_Team_WGT;
                            // Two display fields precede the custom data here, so copying starts
                            // at index 4.
                            int selfUseNum = 4;
                            string[] selfUseDatas = new string[chatData.Count - selfUseNum];
                            chatData.CopyTo(selfUseNum, selfUseDatas, 0, selfUseDatas.Length);
                            showMessage.selfUseDatas = selfUseDatas;
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.NormalChapter_TextMode)
                        {
                            #region 	通关普通章节文本提示
                            // Element 2 is the player name, and element 3 is a chapter id looked
                            // up in CustomeChapterObj for its localized name.
                            string player_name = chatData[2];
                            int chapter_id = int.Parse(chatData[3]);
                            //显示普通章节名字
                            CustomeChapterObj mTempQuestObj_N = StaticData.GetData<CustomeChapterObj>(chapter_id);
                            string str_n = TextCsv.Load(mTempQuestObj_N.chapter_name);

                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, player_name, str_n);
                            // Every ASCII space in the finished text, including any in the player
                            // name, becomes the full-width ideographic space U+3000.
                            showMessage.showContent = showMessage.showContent.Replace(" ", "　");
                            showMessage.messageBtnType = ChatMessageBtnType.ChatMessageBtnType_None;
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.EliteChapter_TextMode)
                        {
                            #region 	通关精英章节文本提示
                            // Same handling as the normal chapter branch, applied to an elite
                            // chapter id.
                            string player_name = chatData[2];
                            int chapter_id = int.Parse(chatData[3]);
                            //显示精英章节名字
                            CustomeChapterObj mTempQuestObj_E = StaticData.GetData<CustomeChapterObj>(chapter_id);
                            string str_e = TextCsv.Load(mTempQuestObj_E.chapter_name);
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, player_name, str_e);
                            showMessage.showContent = showMessage.showContent.Replace(" ", "　");
                            showMessage.messageBtnType = ChatMessageBtnType.ChatMessageBtnType_None;
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.Consortia_Alter_Notice)
                        {
                            #region 告示变更
                            // Element 2 is passed to the template as is, without ChatUseLoad
                            // resolution.
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, chatData[2]);
                            showMessage.messageBtnType = ChatMessageBtnType.ChatMessageBtnType_None;
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.GM_SYSTEM_BROADCAST)
                        {
                            #region 告示变更
                            // The broadcast text in element 2 becomes the whole message with no
                            // template, although the ChatModelObj above was still looked up.
                            showMessage.showContent = chatData[2];
                            showMessage.messageBtnType = ChatMessageBtnType.ChatMessageBtnType_None;
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.ConsortiaLevelUp_Consortia)
                        {
                            #region 公会升级
                            //公会id
                            string guildId = chatData[2];
                            //玩家id
                            string UID = chatData[3];
                            //公会名字
                            string guildName = chatData[4];
                            // Only the guild name reaches the text, but elements 2 and 3 are still
                            // read, so the list needs at least 5 elements or indexing throws.
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, guildName);
                            showMessage.messageBtnType = ChatMessageBtnType.ChatMessageBtnType_None;
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.ConsortiaLevelUp_World)
                        {
                            #region 公会升级--世界聊天
                            //公会id
                            string guildId = chatData[2];
                            //玩家id
                            string UID = chatData[3];
                            //公会名字
                            string guildName = chatData[4];
                            // The world variant also passes element 3 (UID) into the template,
                            // ahead of the guild name.
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, UID, guildName);
                            showMessage.messageBtnType = ChatMessageBtnType.ChatMessageBtnType_None;
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.WorldBoss_WillBegin)
                        {
                            #region 世界boss广播
                            // Element 2 is a world boss monster id, and its localized normal_name
                            // is the only template argument. This branch and the other world boss
                            // branches leave messageBtnType at whatever ChatShowUseMessage starts
                            // with.
                            string monID = chatData[2];
                            WorldbossMonsterObj mWorldbossMonsterObj = StaticData.GetData<WorldbossMonsterObj>(int.Parse(monID));
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, TextCsv.Load(mWorldbossMonsterObj.normal_name));
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.WorldBoss_InProcess)
                        {
                            #region 世界boss广播
                            string monID = chatData[2];
                            WorldbossMonsterObj mWorldbossMonsterObj = StaticData.GetData<WorldbossMonsterObj>(int.Parse(monID));
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, TextCsv.Load(mWorldbossMonsterObj.normal_name));
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.WorldBoss_Rage)
                        {
                            #region 世界boss广播
                            string monID = chatData[2];
                            WorldbossMonsterObj mWorldbossMonsterObj = StaticData.GetData<WorldbossMonsterObj>(int.Parse(monID));
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, TextCsv.Load(mWorldbossMonsterObj.normal_name));
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.WorldBoss_NotKill)
                        {
                            #region 世界boss广播
                            string monID = chatData[2];
                            WorldbossMonsterObj mWorldbossMonsterObj = StaticData.GetData<WorldbossMonsterObj>(int.Parse(monID));
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, TextCsv.Load(mWorldbossMonsterObj.normal_name));
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.WorldBoss_KillTime)
                        {
                            #region 世界boss广播
                            // Element 2 is a duration in seconds, converted to a TimeSpan so it
                            // can be split into minutes and seconds.
                            int time = int.Parse(chatData[2]);
                            TimeSpan timeSpan = new TimeSpan(0, 0, time);
                            string monID = chatData[3];
                            WorldbossMonsterObj mWorldbossMonsterObj = StaticData.GetData<WorldbossMonsterObj>(int.Parse(monID));
                            // Minutes come from TotalMinutes truncated by the int cast, so they do
                            // not wrap at an hour. For example, 3725 seconds gives 62 minutes and
                            // 5 seconds.
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, (int)timeSpan.TotalMinutes, timeSpan.Seconds, TextCsv.Load(mWorldbossMonsterObj.normal_name));
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.WorldBoss_LastAttack)
                        {
                            #region 世界boss广播
                            // Element 2 is the player name and element 3 the monster id, one
                            // position later than in the other boss branches.
                            string playerName = chatData[2];
                            string monID = chatData[3];
                            WorldbossMonsterObj mWorldbossMonsterObj = StaticData.GetData<WorldbossMonsterObj>(int.Parse(monID));
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, playerName, TextCsv.Load(mWorldbossMonsterObj.normal_name));
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.STARSTON_CK)
                        {
                            #region 幸运星活动抽卡广播
                            string playerName = chatData[2];
                            // Element 3 is an item id.
                            ItemObj itemObj = StaticData.GetData<ItemObj>(int.Parse(chatData[3]));
                            // The item's localized name is wrapped by
                            // UICommonString.GetTextWithQualityColor, using item_frame cast to
                            // ItemQualityType.
                            string icon_name = UICommonString.GetTextWithQualityColor((ItemQualityType)itemObj.item_frame, TextCsv.Load(itemObj.item_name));
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, playerName, icon_name);
                            showMessage.messageBtnType = ChatMessageBtnType.ChatMessageBtnType_None;
                            #endregion
                        }
                        else if (chatModelType == ChatModelType.DailyWelfare_Common || chatModelType == ChatModelType.DailyWelfare_Rare)
                        {
                            #region 新年任务广播（道具 + 文字）
                            string playerName = chatData[2];
                            ItemObj itemObj = StaticData.GetData<ItemObj>(int.Parse(chatData[3]));
                            // Element 4 goes to the template raw, typed as object, as the third
                            // argument after the player name and the colored item name.
                            object act_mail = chatData[4];

                            string icon_name = UICommonString.GetTextWithQualityColor((ItemQualityType)itemObj.item_frame, TextCsv.Load(itemObj.item_name));
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, playerName, icon_name, act_mail);
                            showMessage.messageBtnType = ChatMessageBtnType.ChatMessageBtnType_None;
                            #endregion
                        }
                        else
                        {
                            #region 通用情况
                            // Every element from index 2 to the end is resolved through
                            // ChatUseLoad and fills the template in order. For example, 5 elements
                            // give 3 arguments taken from elements 2, 3 and 4.
                            int index = 2;//前2段是单词索引
                            string[] ins = new string[chatData.Count - index];
                            for (int i = 0; i < ins.Length; i++)
                            {
                                ins[i] = TextCsv.ChatUseLoad(chatData[i + index]);
                            }
                            //解析文本
                            showMessage.showContent = TextCsv.Load(chatModelObj.chat_model_text_id, ins);
                            showMessage.messageBtnType = ChatMessageBtnType.ChatMessageBtnType_None;
                            #endregion
                        }
                        //将"/n"替换为"\n"
                        showMessage.showContent = showMessage.showContent.Replace("/n", "\n");
                        chatMessage = showMessage;
                        break;
                    case ChatContentType.BINARY_VOICE:
                        // The object built here is thrown away: binary content cannot be parsed,
                        // so the method returns null.
                        ChatBinaryMessage chatVoiceMessage = new ChatBinaryMessage();
                        chatVoiceMessage.contentType = chatContentType;
                        SuperDebug.LogError("没有定义解析方法的ChatContentType：" + chatContentType);
                        chatMessage = null;
                        break;
                    case ChatContentType.BINARY_PICTURE:
                        ChatBinaryMessage chatPictureMessage = new ChatBinaryMessage();
                        chatPictureMessage.contentType = chatContentType;
                        SuperDebug.LogError("没有定义解析方法的ChatContentType：" + chatContentType);
                        chatMessage = null;
                        break;
                    default:
                        SuperDebug.LogError("未定义的ChatContentType：" + chatContentType);
                        chatMessage = null;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures such as bad numbers, missing indexes or null static-data rows land
                // here. chatMessage is assigned only at the end of a case, so it stays null, and
                // the input list is logged joined by tabs.
                SuperDebug.LogError("解析聊天数据时发生异常，异常信息\n Exception.Message:" + ex.Message
                    + "\n Exception.HelpLink:" + ex.HelpLink
                    + "\n Exception.TargetSite:" + ex.TargetSite
                    + "\n Exception.StackTrace:" + ex.StackTrace
                    + "\n异常数据：" + String.Join("\t", chatData.ToArray()));
            }

            // Returns null on every failure path and for every type other than the two text types.
            return chatMessage;
        }
    }

    /// <summary>
    /// 聊天工具类
    /// </summary>
    public class ChatTools
    {
        /// <summary>
        /// Passes the format string and arguments straight to SuperDebug.LogWarningFormat.
        /// </summary>
        public static void LogWarning(string format, params object[] args)
        {
            SuperDebug.LogWarningFormat(format, args);
        }

        /// <summary>
        /// Passes the format string and arguments straight to SuperDebug.LogErrorFormat.
        /// </summary>
        public static void LogError(string format, params object[] args)
        {
            SuperDebug.LogErrorFormat(format, args);
        }

        /// <summary>
        /// 获取聊天信息拼接消息
        /// </summary>
        /// <param name="chatInfo"></param>
        /// <returns></returns>
        public static string GetChatInfoStr(ChatInfo chatInfo)
        {
            // Produces tab-separated text: the channel as a ChatChannelType (its enum name when
            // defined, otherwise the number), then dst_value, then each content parameter.
            return (ChatChannelType)chatInfo.content.type + "\t"
                + chatInfo.dst_value + "\t"
                + string.Join("\t", chatInfo.content.@params.ToArray());
        }

        /// <summary>
        /// 获取Message详细信息用于日志输出
        /// </summary>
        /// <param name="chatInfo"></param>
        /// <returns></returns>
        public static string GetMessageStr(ChatInfo chatInfo)
        {
            // Start and end times are formatted through TimeUtils.GetTime; interval_msec is
            // printed as a raw number. The message body comes from GetChatInfoStr.
            return string.Format("广播消息：nid：{0}，优先级：{1}，开始时间：{2}，结束时间{3}，播放间隔{4}\n消息内容：{5}",
                                                            chatInfo.nid,
                                                            chatInfo.priority,
                                                            TimeUtils.GetTime(chatInfo.start_time),
                                                            TimeUtils.GetTime(chatInfo.end_time),
                                                            chatInfo.interval_msec,
                                                            ChatTools.GetChatInfoStr(chatInfo));
        }
    }
}

using System.Linq;
using game.common;
using game.modules.chat;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.EconomyAndSocial
{
    /// <summary>
    /// Chat: the main screen's chat button opens the chat panel on the world channel (ChatView); a message
    /// typed there goes to the server (REQ_CHAT), and the messages the server pushes (NTF_CHAT) show in their channel's
    /// tab; system messages scroll through the main screen's broadcast banner.
    /// </summary>
    [Collection("Game")]
    public class ChatTests
    {
        [Fact]
        public void ChatButtonOpensTheWorldChannelSendsToTheServerAndShowsPushedMessages()
        {
            ChatView view = OpenChat();
            int sent = Sent();
            Assert.True(Player.Host.Type("InputField_chat_input", "Hello everyone"));
            GameSession.Click("Image_chat_send");
            Assert.True(GameSession.RunUntil(() => Sent() == sent + 1 && Input(view).text == ""),
                "the message was not sent to the server");

            Push(1, 0, "Hi from Alice");
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Hi from Alice")),
                "the pushed world message is not shown");
            // The system tab shows the system channel's messages only.
            Push(0, 0, "Server maintenance at noon");
            GameSession.Click("Btn_channel_4");
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Server maintenance at noon")),
                "the system tab does not show the system message");
            Assert.DoesNotContain("Hi from Alice", GameSession.Texts(view));
        }

        [Fact]
        public void SendRulesRefuseRepeatsAndTheGuildChannelWithoutAGuild()
        {
            // An empty send is refused; a refused send keeps the text and may be retried; the same world text is not sent twice in a row.
            GameSession.Open();
            GameSession.Reply("RET_CHAT", "{ \"type\": \"MsgPb.RetChat\", \"fields\": { \"ret_code\": 5 } }");
            ChatView view = OpenChat(false);
            int sent = Sent();
            Player.Host.Type("InputField_chat_input", "");
            GameSession.Click("Image_chat_send");
            Assert.True(GameSession.Alerted("Please enter some text first."), "an empty message is not refused");
            Player.Host.Type("InputField_chat_input", "Anyone for the arena?");
            GameSession.Click("Image_chat_send");
            Assert.True(GameSession.RunUntil(() => Sent() == sent + 1), "the message was not sent");
            Player.Host.Wait(30);
            Assert.Equal("Anyone for the arena?", Input(view).text);
            GameSession.Reply("RET_CHAT", "{ \"type\": \"MsgPb.RetChat\", \"fields\": { \"ret_code\": 0 } }");
            GameSession.Click("Image_chat_send");
            Assert.True(GameSession.RunUntil(() => Sent() == sent + 2 && Input(view).text == ""), "a refused message cannot be sent again");
            Player.Host.Type("InputField_chat_input", "Anyone for the arena?");
            GameSession.Click("Image_chat_send");
            Assert.True(GameSession.Alerted(TextCsv.Load("Tips_chat_3")), "a repeated message is not refused");
            Assert.Equal(sent + 2, Sent());

            // The player has no guild: the guild channel takes no message.
            GameSession.Click("Btn_channel_2");
            Player.Host.Type("InputField_chat_input", "Guild hello");
            GameSession.Click("Image_chat_send");
            Assert.True(GameSession.Alerted(TextCsv.Load("Tips_chat_13")), "the guild channel without a guild is not refused");
            Assert.Equal(sent + 2, Sent());
        }

        [Fact]
        public void ASystemMessageScrollsThroughTheMainScreensBanner()
        {
            GameSession.Open();
            Push(0, 0, "Alice drew a legendary hero");
            Assert.True(GameSession.RunUntil(() => Object.FindObjectsOfType<ChatBroadcastController>()
                .Any(c => GameSession.Texts(c).Contains("Alice drew a legendary hero"))),
                "the banner does not show the system message");
        }

        [Fact]
        public void TappingAnotherPlayersMessageOpensTheirCard()
        {
            // The reply names the player the request asked for.
            GameSession.Open();
            GameSession.Reply("RET_PLAYER_DETAIL", "{ \"type\": \"MsgPb.RetPlayerDetail\", \"fields\": { \"role_name\": \"Player ${req.1}\" } }");
            ChatView view = OpenChat(false);
            Push(1, 0, "Hi from Bob", 777);
            Text message = null;
            Assert.True(GameSession.RunUntil(() => (message = view.GetComponentsInChildren<Text>(false)
                .FirstOrDefault(t => t.text == "Hi from Bob")) != null), "the pushed world message is not shown");
            GameSession.Click(message.gameObject);
            ChatPlayerDetailView card = GameSession.Shown<ChatPlayerDetailView>();
            Assert.NotNull(card);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(card).Contains("Player 777")), "the card does not show the player asked for");
            GameSession.Click("Image_chat_player_detail_close");
            Assert.True(GameSession.RunUntil(() => GameSession.Active<ChatPlayerDetailView>() == null), "the card did not close");
        }

        static ChatView OpenChat(bool open = true)
        {
            if (open) GameSession.Open();
            GameSession.Click("btn_lt_310100");
            ChatView view = GameSession.Shown<ChatView>();
            Assert.NotNull(view);
            return view;
        }

        // A plain text message (content type 0) of the channel from the sender, as the server pushes it.
        static void Push(int channel, ulong dst, string text, ulong sender = 0)
        {
            GameSession.Server.Push(Command.NTF_CHAT, "{ \"type\": \"MsgPb.NtfChat\", \"fields\": { \"chat_info\": { \"role_id\": " + sender + ", \"dst_value\": " + dst
                + ", \"content\": { \"type\": " + channel + ", \"params\": [\"0\", \"" + text + "\"] } } } }");
        }

        static int Sent()
        {
            return GameSession.Server.Requests.Count(r => r == Command.REQ_CHAT);
        }

        static InputField Input(Component view)
        {
            return view.GetComponentsInChildren<InputField>(false).First();
        }

    }
}

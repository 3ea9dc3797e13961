/*
 * Request and reply shapes for the notice request, serialized as JSON by LitJson.
 */
namespace game.modules.phpcount.data
{
    public class PhpReqNotificationData
    {
        public string zone = "10";
    }

    public class PhpRetNotificationData
    {
        public int flag;
        public string title;
        public string content;
    }
}

/*
 * Base payload of user block, event code and version; ToJsonStr serializes the whole runtime
 * object with LitJson.
 */
using LitJson;


namespace game.modules.phpcount.data
{
    public class PhpCountCommonData
    {
        public PhpUserData common;
        public int desc;
        public string version;
        public string ToJsonStr()
        {
            return JsonMapper.ToJson(this);
        }
    }
}

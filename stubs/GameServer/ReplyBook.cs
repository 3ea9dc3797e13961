// Plain stand-in of the game's servers (not the real ones): which reply answers which request, and
// the reply bodies, read from the data folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using game.common;

namespace GameServer
{
    /// <summary>
    /// pairs.tsv: "REQUEST&lt;tab&gt;REPLY" lines (Command names), the reply each request of the client
    /// waits for. A request listed with several replies (the client picks one by what it asked) gets
    /// each of them in turn; the client takes the one it waits for and drops the others.
    /// replies/REPLY.json: the reply's body as text, {"type": "MsgPb.X", "fields": {...}}; fields
    /// are the message's fields by name (nested messages as objects, repeated fields as arrays,
    /// enums by name or number). ${now_ms}, ${now_sec}, ${host}, ${tcp_port}, ${http_port} are
    /// replaced before reading, and ${req.N} by field number N of the request answered (a number or
    /// a text; 0 when the request leaves it out), as a server's reply or push names what it was
    /// asked for. Without a file the reply is an empty message.
    /// </summary>
    public sealed class ReplyBook
    {
        private readonly Dictionary<Command, List<Command>> _pairs = new Dictionary<Command, List<Command>>();
        private readonly string _replyDir;
        private readonly Func<string, string> _fill;
        private readonly Action<string> _log;

        public ReplyBook(string dataDir, Func<string, string> fill, Action<string> log)
        {
            _replyDir = Path.Combine(dataDir, "replies");
            _fill = fill;
            _log = log;
            string pairs = Path.Combine(dataDir, "pairs.tsv");
            if (!File.Exists(pairs))
            {
                _log("no " + pairs + ": replies are found by name only");
                return;
            }
            foreach (string raw in File.ReadAllLines(pairs))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] cols = line.Split('\t');
                Command request, reply;
                if (cols.Length < 2 || !Enum.TryParse(cols[0].Trim(), out request) || !Enum.TryParse(cols[1].Trim(), out reply))
                {
                    _log("pairs.tsv: skipped \"" + line + "\"");
                    continue;
                }
                List<Command> list;
                if (!_pairs.TryGetValue(request, out list)) _pairs[request] = list = new List<Command>();
                if (!list.Contains(reply)) list.Add(reply);
            }
        }

        /// <summary>The replies for a request: from pairs.tsv, else the reply named like it (REQ_X -> RET_X ...).</summary>
        public IList<Command> RepliesFor(Command request)
        {
            List<Command> list;
            if (_pairs.TryGetValue(request, out list)) return list;
            var found = new List<Command>();
            string name = request.ToString();
            foreach (string guess in GuessReplyNames(name))
            {
                Command reply;
                if (guess != name && Enum.TryParse(guess, out reply) && Enum.IsDefined(typeof(Command), reply))
                {
                    found.Add(reply);
                    break;
                }
            }
            return found;
        }

        private static IEnumerable<string> GuessReplyNames(string request)
        {
            string[][] swaps =
            {
                new[] { "REQUEST_", "RESPONSE_" }, new[] { "REQUEST_", "RET_" }, new[] { "REQ_", "RET_" },
                new[] { "REQ_", "RESP_" }, new[] { "REQ", "RET" }, new[] { "RQ_", "RET_" },
            };
            foreach (string[] s in swaps)
                if (request.StartsWith(s[0])) yield return s[1] + request.Substring(s[0].Length);
        }

        /// <summary>The protobuf body of a reply: its reply file read into its message type, else empty.</summary>
        public byte[] Body(Command reply, byte[] request = null)
        {
            string file = Path.Combine(_replyDir, reply + ".json");
            if (!File.Exists(file)) return new byte[0];
            try
            {
                return Wire(Echo(_fill(File.ReadAllText(file)), request ?? new byte[0]));
            }
            catch (Exception e)
            {
                _log("reply file " + file + " not usable (" + e.Message + "), sending an empty message");
                return new byte[0];
            }
        }

        /// <summary>A message in the reply files' json, in its protobuf wire form.</summary>
        public static byte[] Wire(string json)
        {
            using (var stream = new MemoryStream())
            {
                ProtoBuf.Serializer.NonGeneric.Serialize(stream, Read(json));
                return stream.ToArray();
            }
        }

        // ${req.N}: the request's field N read from its protobuf wire form (the first one, for a repeated field).
        private static string Echo(string text, byte[] request)
        {
            if (!text.Contains("${req.")) return text;
            var values = new Dictionary<long, string>();
            int at = 0;
            while (at < request.Length)
            {
                long key = Varint(request, ref at);
                string value;
                switch ((ProtoBuf.WireType)(key & 7))
                {
                    case ProtoBuf.WireType.Variant: value = Varint(request, ref at).ToString(); break;
                    case ProtoBuf.WireType.Fixed64: value = BitConverter.ToInt64(request, at).ToString(); at += 8; break;
                    case ProtoBuf.WireType.String:
                        int length = (int)Varint(request, ref at);
                        value = System.Text.Encoding.UTF8.GetString(request, at, length);
                        at += length;
                        break;
                    case ProtoBuf.WireType.Fixed32: value = BitConverter.ToInt32(request, at).ToString(); at += 4; break;
                    default: at = request.Length; continue;
                }
                if (!values.ContainsKey(key >> 3)) values[key >> 3] = value;
            }
            return System.Text.RegularExpressions.Regex.Replace(text, @"\$\{req\.(\d+)\}", m =>
            {
                string value;
                return values.TryGetValue(long.Parse(m.Groups[1].Value), out value) ? value : "0";
            });
        }

        private static long Varint(byte[] bytes, ref int at)
        {
            long value = 0;
            for (int shift = 0; at < bytes.Length; shift += 7)
            {
                byte b = bytes[at++];
                value |= (long)(b & 0x7f) << shift;
                if (b < 0x80) break;
            }
            return value;
        }

        /// <summary>Reads {"type": "...", "fields": {...}} into a new message of that type.</summary>
        public static object Read(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
            {
                string typeName = doc.RootElement.GetProperty("type").GetString();
                Type type = FindType(typeName);
                if (type == null) throw new InvalidDataException("no message type " + typeName);
                object message = Activator.CreateInstance(type);
                JsonElement fields;
                if (doc.RootElement.TryGetProperty("fields", out fields)) Fill(message, fields);
                return message;
            }
        }

        private static Type FindType(string name)
        {
            Type type = typeof(MsgPb.MainUserData).Assembly.GetType(name);
            if (type != null) return type;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = a.GetType(name);
                if (type != null) return type;
            }
            return null;
        }

        private static void Fill(object message, JsonElement fields)
        {
            Type type = message.GetType();
            foreach (JsonProperty field in fields.EnumerateObject())
            {
                PropertyInfo property = type.GetProperty(field.Name, BindingFlags.Public | BindingFlags.Instance);
                if (property == null) throw new InvalidDataException(type.Name + " has no field " + field.Name);
                Type ptype = property.PropertyType;
                if (field.Value.ValueKind == JsonValueKind.Array && ptype != typeof(byte[]))
                {
                    var list = (IList)property.GetValue(message);
                    Type item = ptype.IsArray ? ptype.GetElementType() : ptype.GetGenericArguments()[0];
                    foreach (JsonElement e in field.Value.EnumerateArray()) list.Add(Value(e, item));
                }
                else
                {
                    property.SetValue(message, Value(field.Value, ptype));
                }
            }
        }

        private static object Value(JsonElement e, Type type)
        {
            if (e.ValueKind == JsonValueKind.Null) return null;
            if (type == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (type == typeof(byte[])) return Convert.FromBase64String(e.GetString());
            if (type.IsEnum)
                return e.ValueKind == JsonValueKind.String ? Enum.Parse(type, e.GetString()) : Enum.ToObject(type, e.GetInt64());
            if (type == typeof(bool))
                return e.ValueKind == JsonValueKind.Number ? e.GetInt64() != 0 : e.GetBoolean();
            if (type.IsPrimitive || type == typeof(decimal))
            {
                string text = e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
                return Convert.ChangeType(decimal.Parse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture), type);
            }
            object message = Activator.CreateInstance(type);
            Fill(message, e);
            return message;
        }
    }
}

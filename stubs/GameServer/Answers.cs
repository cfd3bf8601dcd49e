// Stands in for the game servers' logic: pairs each request with its response as message_id pairs
// them, copies same-named fields from the request, fills the player's state from the data file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ProtoBuf;
using ProtoBuf.Meta;
using proto.new_message;

namespace GameServer
{
    /// <summary>What the server knows of one client: the account it logged in with, and its last request of each kind.</summary>
    public class Session
    {
        public string Name = string.Empty;
        public uint UserId;
        public readonly Dictionary<string, object> Requests = new Dictionary<string, object>();
    }

    public class Answers
    {
        public struct Reply
        {
            public int Id;
            public byte[] Body;
            // Seconds to wait before sending it (a notify's "delay" in the data file).
            public double Delay;
        }

        private static readonly Regex ReqField = new Regex(@"(:"")?\{(\w+)((?:\.\w+)+)\}("")?");
        private static readonly Regex RoleName = new Regex(@"^(.*)_(request|response|respone|reponse|respons|req|resp)(_?ex|_notify|_ntf)?$", RegexOptions.IgnoreCase);

        // Purchases are answered unpaid: their result fields carry a failure.
        private static readonly string[] Billing = { "buy_gift", "indent_finish" };

        private readonly Dictionary<int, Type> _types = new Dictionary<int, Type>();
        private readonly Dictionary<int, int> _pairs = new Dictionary<int, int>();
        private readonly Dictionary<int, string> _names = new Dictionary<int, string>();
        private readonly Dictionary<string, int> _ids = new Dictionary<string, int>();
        private readonly JObject _state;

        public int Port;
        public Action<string> Output = Console.WriteLine;

        public Answers(string statePath)
        {
            _state = JObject.Parse(File.ReadAllText(statePath));
            BuildTables();
        }

        /// <summary>Splits "MSG_ID_Login_RequestEx" or "c2s_login_requestEx" into stem, role and tail.</summary>
        private static bool Split(string name, out string stem, out string role, out string tail)
        {
            int id = name.IndexOf("ID_", StringComparison.Ordinal);
            if (id >= 0 && id <= 4)
            {
                name = name.Substring(id + 3);
            }
            if (name.StartsWith("c2s_", StringComparison.OrdinalIgnoreCase) || name.StartsWith("s2c_", StringComparison.OrdinalIgnoreCase))
            {
                // A class may carry one underscore more after its prefix (s2c__Del_Friend_Response).
                name = name.Substring(4).TrimStart('_');
            }
            Match m = RoleName.Match(name);
            stem = (m.Success ? m.Groups[1].Value : name).ToLowerInvariant();
            role = m.Success ? (m.Groups[2].Value.ToLowerInvariant().StartsWith("req") ? "request" : "response") : "notify";
            tail = m.Success ? m.Groups[3].Value.ToLowerInvariant().Replace("_", string.Empty) : string.Empty;
            return m.Success;
        }

        private void BuildTables()
        {
            // Message classes by stem/role/tail.
            Dictionary<string, Type> byKey = new Dictionary<string, Type>();
            foreach (Type t in typeof(message_id).Assembly.GetTypes())
            {
                if (!t.IsClass || t.GetCustomAttribute<ProtoContractAttribute>() == null)
                {
                    continue;
                }
                string stem, role, tail;
                Split(t.Name, out stem, out role, out tail);
                string key = stem + "|" + role + "|" + tail;
                if (!byKey.ContainsKey(key) || t.Namespace == "proto.new_message")
                {
                    byKey[key] = t;
                }
            }
            // Ids by name; requests paired with the response of the same stem, else with id + 1.
            Dictionary<int, string[]> parts = new Dictionary<int, string[]>();
            foreach (FieldInfo f in typeof(message_id).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                int id = (int)f.GetValue(null);
                string stem, role, tail;
                Split(f.Name, out stem, out role, out tail);
                parts[id] = new[] { stem, role, tail };
                _names[id] = f.Name;
                Type t;
                if (byKey.TryGetValue(stem + "|" + role + "|" + tail, out t))
                {
                    _types[id] = t;
                    if (!_ids.ContainsKey(t.Name))
                    {
                        _ids[t.Name] = id;
                    }
                }
            }
            // Where message_id names a message otherwise than its class, the data file's "types" name
            // the class (in proto.new_message) that the client reads under that id.
            JObject aliases = _state["types"] as JObject;
            foreach (KeyValuePair<int, string> n in _names)
            {
                Type t = aliases != null && aliases[n.Value] != null ? typeof(message_id).Assembly.GetType("proto.new_message." + (string)aliases[n.Value]) : null;
                if (t != null)
                {
                    _types[n.Key] = t;
                    _ids[t.Name] = n.Key;
                }
            }
            // A number names an id that message_id lacks (ProtoNewID's numbers, given here): its
            // notifies, named by their class, are sent under that id.
            foreach (JProperty a in aliases != null ? aliases.Properties() : new JProperty[0])
            {
                int num;
                Type t = typeof(message_id).Assembly.GetType("proto.new_message." + (string)a.Value);
                if (int.TryParse(a.Name, out num) && t != null)
                {
                    _types[num] = t;
                    _ids[t.Name] = num;
                    _names[num] = t.Name;
                }
            }
            foreach (KeyValuePair<int, string[]> req in parts)
            {
                if (req.Value[1] != "request")
                {
                    continue;
                }
                int best = -1;
                foreach (KeyValuePair<int, string[]> resp in parts)
                {
                    if (resp.Value[1] == "response" && resp.Value[0] == req.Value[0] && (best < 0 || resp.Value[2] == req.Value[2]))
                    {
                        best = resp.Key;
                    }
                }
                string[] next;
                if (best < 0 && parts.TryGetValue(req.Key + 1, out next) && next[1] == "response")
                {
                    best = req.Key + 1;
                }
                if (best >= 0)
                {
                    _pairs[req.Key] = best;
                }
            }
        }

        private string NameOf(int id)
        {
            string n;
            return _names.TryGetValue(id, out n) ? n : id.ToString();
        }

        public List<Reply> Answer(int id, byte[] body, Session session)
        {
            List<Reply> replies = new List<Reply>();
            Type reqType;
            object req = null;
            if (_types.TryGetValue(id, out reqType))
            {
                // The client's body ends with one spare byte after the message.
                using (MemoryStream ms = new MemoryStream(body, 0, Math.Max(0, body.Length - 1)))
                {
                    req = RuntimeTypeModel.Default.Deserialize(ms, null, reqType);
                }
            }
            int respId;
            if (!_pairs.TryGetValue(id, out respId))
            {
                Output(string.Format("<- {0} ({1}): no response is paired with it", NameOf(id), id));
                return replies;
            }
            Remember(req, session);
            Type respType;
            string key = null;
            byte[] respBody = new byte[0];
            if (_types.TryGetValue(respId, out respType))
            {
                key = Choose(respType.Name, req, session);
                respBody = Build(respType, key, req, session);
            }
            Output(string.Format("<- {0} ({1})  -> {2} ({3}), {4} bytes", NameOf(id), id, NameOf(respId), respId, respBody.Length));
            replies.Add(new Reply { Id = respId, Body = respBody });
            if (req != null)
            {
                session.Requests[reqType.Name] = req;
            }
            // The notifies that the data file names after this answer, each filled the same way.
            JObject notifies = _state["notifies"] as JObject;
            JObject after = notifies != null && key != null ? notifies[key] as JObject : null;
            if (after != null)
            {
                foreach (JProperty n in after.Properties())
                {
                    int nid;
                    if (_ids.TryGetValue(n.Name, out nid))
                    {
                        // "delay": the seconds after the answer that the notify is sent (work that ends on its time).
                        JObject fields = (JObject)n.Value.DeepClone();
                        double delay = (double?)fields["delay"] ?? 0;
                        fields.Remove("delay");
                        Output(string.Format("   -> {0} ({1}){2}", NameOf(nid), nid, delay > 0 ? " after " + delay + " s" : ""));
                        replies.Add(new Reply { Id = nid, Body = Build(_types[nid], null, req, session, fields), Delay = delay });
                    }
                }
            }
            return replies;
        }

        /// <summary>The kick notify sent to the connection that held this account, with the data file's entry for it.</summary>
        public Reply Kick(string account)
        {
            Type type = _types[(int)message_id.MSG_ID_Login_Kick_Notify];
            Session session = new Session { Name = account };
            return new Reply { Id = (int)message_id.MSG_ID_Login_Kick_Notify, Body = Build(type, type.Name, null, session) };
        }

        /// <summary>
        /// The data file's key for this response: "NAME?FIELD=VALUE" where the request's field has that
        /// value, "NAME?after=REQUEST" once this session sent that request (several joined by "&":
        /// all of them), else "NAME"; in the responses or the notifies.
        /// </summary>
        private string Choose(string name, object req, Session session)
        {
            foreach (string part in new[] { "responses", "notifies" })
            {
                JObject entries = _state[part] as JObject;
                foreach (JProperty e in entries != null ? entries.Properties() : new JProperty[0])
                {
                    if (!e.Name.StartsWith(name + "?", StringComparison.Ordinal))
                    {
                        continue;
                    }
                    // "NAME?FIELD=VALUE&FIELD=VALUE": each condition holds.
                    bool all = true;
                    foreach (string c in e.Name.Substring(name.Length + 1).Split('&'))
                    {
                        string[] cond = c.Split(new[] { '=' }, 2);
                        // "REQUEST.FIELD=VALUE": a field of this session's last request of that kind.
                        string[] from = cond[0].Split(new[] { '.' }, 2);
                        object last;
                        all &= cond[0] == "after" ? session.Requests.ContainsKey(cond[1])
                            : from[0].StartsWith("c2s_", StringComparison.Ordinal) ? session.Requests.TryGetValue(from[0], out last) && cond[1] == Field(last, from[1])
                            : cond[1] == Field(req, cond[0]);
                    }
                    if (all)
                    {
                        return e.Name;
                    }
                }
            }
            return name;
        }

        /// <summary>A field of the message by its path: each step a field of a message, a key of the JSON text a field holds, an element of a list ("army_list.army_list.0.ACount") or a field of all its elements summed ("army_list.army_list.ACount").</summary>
        private static string Field(object msg, string path)
        {
            return Convert.ToString(Value(msg, path), System.Globalization.CultureInfo.InvariantCulture);
        }

        private static object Value(object msg, string path)
        {
            object v = msg;
            foreach (string step in path.Split('.'))
            {
                string text = v as string;
                int i;
                if (text != null)
                {
                    // A key of the JSON text that the field holds (a use request's param).
                    v = text.StartsWith("{") ? (string)JObject.Parse(text)[step] : null;
                }
                else if (v is IList && int.TryParse(step, out i))
                {
                    v = i < ((IList)v).Count ? ((IList)v)[i] : null;
                }
                else if (v is IList)
                {
                    long sum = 0;
                    foreach (object e in (IList)v)
                    {
                        sum += Convert.ToInt64(Value(e, step));
                    }
                    v = sum;
                }
                else
                {
                    PropertyInfo p = v != null ? v.GetType().GetProperty(step) : null;
                    v = p != null ? p.GetValue(v) : null;
                }
            }
            return v;
        }

        private byte[] Build(Type type, string key, object req, Session session, JToken template = null)
        {
            object resp = Activator.CreateInstance(type);
            FillRequired(resp, 0);
            CopySameNamed(req, resp);
            JObject responses = _state["responses"] as JObject;
            Apply(template ?? (responses != null ? responses[key] : null), resp, req, session);
            foreach (string bill in Billing)
            {
                if (type.Name.IndexOf(bill, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    SetResult(resp, 1);
                }
            }
            using (MemoryStream ms = new MemoryStream())
            {
                RuntimeTypeModel.Default.Serialize(ms, resp);
                return ms.ToArray();
            }
        }

        /// <summary>The login requests name the account; the role is made from it.</summary>
        private static void Remember(object req, Session session)
        {
            if (req == null)
            {
                return;
            }
            PropertyInfo name = req.GetType().GetProperty("name");
            if (req.GetType().Name.IndexOf("login", StringComparison.OrdinalIgnoreCase) >= 0 && name != null && name.PropertyType == typeof(string))
            {
                string account = (string)name.GetValue(req);
                if (!string.IsNullOrEmpty(account))
                {
                    session.Name = account;
                    // A stable id for the account: the same name logs in as the same role.
                    uint hash = 2166136261;
                    foreach (char c in account)
                    {
                        hash = (hash ^ c) * 16777619;
                    }
                    session.UserId = 10000 + hash % 90000;
                }
            }
        }

        private static IEnumerable<PropertyInfo> Members(Type t)
        {
            foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.GetCustomAttribute<ProtoMemberAttribute>() != null)
                {
                    yield return p;
                }
            }
        }

        /// <summary>Required message fields get an empty message, required strings an empty string.</summary>
        private static void FillRequired(object msg, int depth)
        {
            foreach (PropertyInfo p in Members(msg.GetType()))
            {
                if (!p.GetCustomAttribute<ProtoMemberAttribute>().IsRequired || !p.CanWrite || p.GetValue(msg) != null)
                {
                    continue;
                }
                if (p.PropertyType == typeof(string))
                {
                    p.SetValue(msg, string.Empty);
                }
                else if (depth < 6 && p.PropertyType.IsClass && p.PropertyType.GetCustomAttribute<ProtoContractAttribute>() != null)
                {
                    object inner = Activator.CreateInstance(p.PropertyType);
                    FillRequired(inner, depth + 1);
                    p.SetValue(msg, inner);
                }
            }
        }

        private static void CopySameNamed(object from, object to)
        {
            if (from == null)
            {
                return;
            }
            foreach (PropertyInfo src in Members(from.GetType()))
            {
                PropertyInfo dst = to.GetType().GetProperty(src.Name);
                if (dst == null || dst.GetCustomAttribute<ProtoMemberAttribute>() == null)
                {
                    continue;
                }
                object value = src.GetValue(from);
                if (value == null)
                {
                    continue;
                }
                if (dst.CanWrite && dst.PropertyType.IsAssignableFrom(src.PropertyType))
                {
                    dst.SetValue(to, value);
                }
                else if (dst.CanWrite && dst.PropertyType.IsPrimitive && src.PropertyType.IsPrimitive)
                {
                    dst.SetValue(to, Convert.ChangeType(value, dst.PropertyType));
                }
                else if (value is IList && dst.PropertyType == src.PropertyType && dst.GetValue(to) is IList)
                {
                    IList list = (IList)dst.GetValue(to);
                    foreach (object item in (IList)value)
                    {
                        list.Add(item);
                    }
                }
            }
        }

        private static void SetResult(object msg, int value)
        {
            foreach (PropertyInfo p in Members(msg.GetType()))
            {
                string n = p.Name.ToLowerInvariant();
                if (p.CanWrite && p.PropertyType.IsPrimitive && (n.StartsWith("error") || n == "result" || n == "ret"))
                {
                    p.SetValue(msg, Convert.ChangeType(value, p.PropertyType));
                }
            }
        }

        /// <summary>
        /// The data file's entry for this message is laid over it, with {name}, {user_id}, {port}, {now}
        /// and {session} standing for this login's values, {req.FIELD} for a field of the request (a
        /// created thing answered under the name the client gave it), {req.FIELD.KEY} for a key of the
        /// JSON text in that field, and {REQUEST.FIELD} for a field of
        /// this session's last request of that kind; a list standing as a whole value is laid in as a list.
        /// </summary>
        private void Apply(JToken template, object resp, object req, Session session)
        {
            if (template == null)
            {
                return;
            }
            string json = template.ToString(Formatting.None)
                .Replace("{name}", session.Name)
                .Replace("{user_id}", session.UserId.ToString())
                .Replace("{port}", Port.ToString())
                .Replace("{now}", ((ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds()).ToString())
                .Replace("{session}", session.UserId.ToString("x8") + session.Name.Length);
            json = ReqField.Replace(json, m =>
            {
                object from;
                if (m.Groups[2].Value == "req")
                {
                    from = req;
                }
                else if (!session.Requests.TryGetValue(m.Groups[2].Value, out from))
                {
                    return m.Value;
                }
                object value = Value(from, m.Groups[3].Value.Substring(1));
                // A list standing as a whole value ("Alist": "{req.army_list.army_list}") is the list itself.
                if (value is IList && m.Groups[1].Success && m.Groups[4].Success)
                {
                    return ":" + JsonConvert.SerializeObject(value);
                }
                string quoted = JsonConvert.ToString(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                return m.Groups[1].Value + quoted.Substring(1, quoted.Length - 2) + m.Groups[4].Value;
            });
            JsonConvert.PopulateObject(json, resp);
        }
    }
}

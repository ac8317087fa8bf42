// Part of the game server stand-in (not a game server: it lets the client's code run). A world file (JSON) says
// what the server answers: under "answers", for a request's command (a CS_CMD name) or, failing that, its message
// id (a CS_MSGID name), the SCPackages (head and body, in the game's warprotocol classes) sent back; under
// "connect", those pushed to each client that connects. A head's cmd left out is the request's; its seq is the
// request's, but for a push (another command), which answers no request; its errno may be written as an SC_ERRORID
// name. Under "cases", answers for a command that hold only for requests whose body has the values under "when"
// (a part of the request's CSPackageBody, as JSON), tried before "answers". Under "include", other world files (beside this one) whose answers and pushes join these: a part for each
// of the game's screens.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using ProtoBuf;
using warprotocol;

namespace GameServer
{
    public class World
    {
        public List<SCPackage> connect = new List<SCPackage>();
        public Dictionary<string, List<SCPackage>> answers = new Dictionary<string, List<SCPackage>>();
        public List<Case> cases = new List<Case>();

        public class Case
        {
            public string cmd;
            public JObject when;
            public List<SCPackage> answer;
        }

        public static World Load(string path)
        {
            JObject json = JObject.Parse(File.ReadAllText(path));
            foreach (JToken errno in json.SelectTokens("$..head.errno"))
                if (errno.Type == JTokenType.String) ((JValue)errno).Value = (int)Enum.Parse<SC_ERRORID>((string)errno);
            World world = json.ToObject<World>();
            foreach (JToken part in json["include"] ?? new JArray())
            {
                World more = Load(Path.Combine(Path.GetDirectoryName(path), (string)part));
                world.connect.AddRange(more.connect);
                world.cases.AddRange(more.cases);
                foreach (KeyValuePair<string, List<SCPackage>> answer in more.answers) world.answers[answer.Key] = answer.Value;
            }
            return world;
        }

        // The packages that answer the request, or null when the world has none for it.
        public List<SCPackage> Answer(CSPackage request)
        {
            List<SCPackage> found = null;
            JObject body = null; // the request as JSON, made only for a command that has cases
            foreach (Case c in cases)
                if (found == null && (c.cmd == request.head.cmd.ToString() || c.cmd == request.head.msgid.ToString())
                    && Holds(body ??= request.body == null ? new JObject() : JObject.FromObject(request.body), c.when))
                    found = c.answer;
            if (found == null && !answers.TryGetValue(request.head.cmd.ToString(), out found) && !answers.TryGetValue(request.head.msgid.ToString(), out found))
                return null;
            List<SCPackage> reply = new List<SCPackage>();
            foreach (SCPackage template in found)
            {
                SCPackage package = Serializer.DeepClone(template);
                if (package.head == null) package.head = new SCPackageHead();
                if (package.head.cmd == 0) package.head.cmd = request.head.cmd;
                if (package.head.cmd == request.head.cmd) package.head.seq = request.head.seq;
                reply.Add(package);
            }
            return reply;
        }

        // Whether the request's values include those of the case.
        static bool Holds(JToken request, JToken when)
        {
            if (when is JObject fields)
            {
                foreach (KeyValuePair<string, JToken> field in fields)
                    if (!(request is JObject values) || !Holds(values[field.Key], field.Value)) return false;
                return true;
            }
            return JToken.DeepEquals(request, when);
        }
    }
}

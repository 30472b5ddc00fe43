// Stand-in for the ICAS REST service of 020 KontactInterface: login, bearer tokens, paged "_embedded" lists, entities kept in memory, on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StubServers
{
    public class IcasServer
    {
        /// <summary>The entities the client reads and writes; each is keyed by its "&lt;entity&gt;_id".</summary>
        public static readonly string[] Entities =
        {
            "contact", "user", "address", "email", "phone", "contact_relation", "schooltype", "pupil",
            "contract", "product", "product_option", "contract_item", "bank_account",
        };

        private readonly string email;
        private readonly string password;
        private readonly int pageSize;
        private readonly HttpListener listener = new HttpListener();
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly Dictionary<string, List<JObject>> store = Entities.ToDictionary(e => e, e => new List<JObject>());
        private readonly object storeLock = new object();

        public int Port { get; }

        /// <param name="dataFile">optional JSON file {"entity": [objects], ...} with the service's data at start</param>
        public IcasServer(int port, string email, string password, string dataFile = null, int pageSize = 25)
        {
            Port = port;
            this.email = email;
            this.password = password;
            this.pageSize = pageSize;
            if (dataFile != null)
            {
                foreach (var entity in JObject.Parse(File.ReadAllText(dataFile)).Properties())
                {
                    foreach (JObject item in (JArray)entity.Value)
                    {
                        Create(entity.Name, item);
                    }
                }
            }
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        /// <summary>The entities kept under a name, as the service would list them.</summary>
        public List<JObject> Items(string entity)
        {
            lock (storeLock)
            {
                return store[entity].Select(o => (JObject)o.DeepClone()).ToList();
            }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                int status;
                JToken answer;
                try
                {
                    status = Answer(context.Request, out answer);
                }
                catch (JsonException ex)
                {
                    status = 400;
                    answer = Problem(400, "Bad Request", ex.Message);
                }
                Console.WriteLine("{0} {1} -> {2}", context.Request.HttpMethod, context.Request.Url.PathAndQuery, status);
                using (HttpListenerResponse response = context.Response)
                {
                    byte[] content = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
                    response.StatusCode = status;
                    response.ContentType = status < 300 ? "application/hal+json" : "application/problem+json";
                    response.ContentLength64 = content.Length;
                    response.OutputStream.Write(content, 0, content.Length);
                }
            }
        }

        /// <summary>
        /// POST auth/login; GET (list, ?page=n) and POST (create) on /entity; GET, PUT and POST (update, as the client
        /// sends its contract, contract item and bank account updates) on /entity/id. All but login need the token.
        /// </summary>
        private int Answer(HttpListenerRequest request, out JToken answer)
        {
            string[] path = request.Url.AbsolutePath.Trim('/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            string method = request.HttpMethod;

            if (path.Length == 2 && path[0] == "auth" && path[1] == "login" && method == "POST")
            {
                return Login(ReadBody(request), out answer);
            }
            if (path.Length == 0 || !store.ContainsKey(path[0]) || path.Length > 2)
            {
                answer = Problem(404, "Not Found", "no route " + request.Url.AbsolutePath);
                return 404;
            }
            if (!Authorized(request))
            {
                answer = Problem(401, "Unauthorized", "missing or invalid bearer token");
                return 401;
            }

            string entity = path[0];
            if (path.Length == 1)
            {
                if (method == "GET")
                {
                    answer = Page(entity, request.QueryString["page"]);
                    return 200;
                }
                if (method == "POST")
                {
                    answer = Create(entity, ReadBody(request));
                    return 201;
                }
            }
            else
            {
                long id;
                if (!long.TryParse(path[1], out id))
                {
                    answer = Problem(404, "Not Found", "no " + entity + " " + path[1]);
                    return 404;
                }
                if (method == "GET" || method == "PUT" || method == "POST")
                {
                    JObject item = method == "GET" ? Find(entity, id) : Update(entity, id, ReadBody(request));
                    if (item == null)
                    {
                        answer = Problem(404, "Not Found", "no " + entity + " " + id);
                        return 404;
                    }
                    answer = item;
                    return 200;
                }
            }
            answer = Problem(405, "Method Not Allowed", method + " " + request.Url.AbsolutePath);
            return 405;
        }

        private int Login(JObject body, out JToken answer)
        {
            if ((string)body["email"] != email || (string)body["password"] != password)
            {
                answer = Problem(401, "Unauthorized", "wrong e-mail or password");
                return 401;
            }
            string token = Guid.NewGuid().ToString("N");
            lock (storeLock)
            {
                tokens.Add(token);
            }
            JObject user = Items("user").FirstOrDefault(u => string.Equals((string)u["email"], email, StringComparison.OrdinalIgnoreCase));
            answer = new JObject
            {
                ["user_id"] = user?["user_id"]?.ToString(),
                ["role_id"] = user?["role_id"]?.ToString(),
                ["email"] = email,
                ["display_name"] = user?["user_display_name"]?.ToString(),
                ["access_token"] = token,
            };
            return 200;
        }

        private bool Authorized(HttpListenerRequest request)
        {
            string header = request.Headers["Authorization"] ?? string.Empty;
            lock (storeLock)
            {
                return header.StartsWith("Bearer ") && tokens.Contains(header.Substring("Bearer ".Length).Trim());
            }
        }

        /// <summary>One page (from 1) of an entity list, with the page count the client pages by.</summary>
        private JObject Page(string entity, string pageText)
        {
            int page;
            if (!int.TryParse(pageText, out page) || page < 1) page = 1;
            List<JObject> all = Items(entity);
            int pageCount = (all.Count + pageSize - 1) / pageSize;
            return new JObject
            {
                ["_links"] = new JObject { ["self"] = new JObject { ["href"] = "/" + entity + "?page=" + page } },
                ["_embedded"] = new JObject { [entity] = new JArray(all.Skip((page - 1) * pageSize).Take(pageSize)) },
                ["page_count"] = pageCount,
                ["page_size"] = pageSize,
                ["total_items"] = all.Count,
                ["page"] = page,
            };
        }

        private JObject Find(string entity, long id)
        {
            lock (storeLock)
            {
                return (JObject)store[entity].FirstOrDefault(o => (long)o[entity + "_id"] == id)?.DeepClone();
            }
        }

        /// <summary>Keeps a new entity. A posted id that is free stays; otherwise the next free id is given.</summary>
        private JObject Create(string entity, JObject item)
        {
            string key = entity + "_id";
            lock (storeLock)
            {
                List<JObject> items = store[entity];
                long id;
                if (!long.TryParse((string)item[key], out id) || id <= 0 || items.Any(o => (long)o[key] == id))
                {
                    id = items.Count == 0 ? 1 : items.Max(o => (long)o[key]) + 1;
                }
                item[key] = id;
                items.Add(item);
                return (JObject)item.DeepClone();
            }
        }

        /// <summary>Writes the posted fields over the kept entity; the id stays. Null when there is none.</summary>
        private JObject Update(string entity, long id, JObject changes)
        {
            string key = entity + "_id";
            lock (storeLock)
            {
                JObject item = store[entity].FirstOrDefault(o => (long)o[key] == id);
                if (item == null) return null;
                foreach (JProperty change in changes.Properties())
                {
                    if (change.Name != key) item[change.Name] = change.Value;
                }
                return (JObject)item.DeepClone();
            }
        }

        private static JObject ReadBody(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
            {
                return JObject.Parse(reader.ReadToEnd());
            }
        }

        private static JObject Problem(int status, string title, string detail)
        {
            return new JObject { ["status"] = status, ["title"] = title, ["detail"] = detail };
        }
    }
}

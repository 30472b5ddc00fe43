// Stand-in for the update server of 028 Update: serves version.txt, <customer path>/version.txt, deploy.zip, deploySprache.zip and ReleaseInfos.html from a folder over HTTP on 127.0.0.1.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace StubServers
{
    public class UpdateServer
    {
        private readonly string folder;
        private readonly HttpListener listener = new HttpListener();

        public UpdateServer(string folder, int port)
        {
            this.folder = Path.GetFullPath(folder);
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

        /// <summary>Answers each GET with the file of the request's path below the folder, 404 when there is none.</summary>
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
                string path = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
                using (HttpListenerResponse response = context.Response)
                {
                    if (!path.StartsWith(folder + Path.DirectorySeparatorChar) || !File.Exists(path))
                    {
                        response.StatusCode = 404;
                        continue;
                    }
                    byte[] content = File.ReadAllBytes(path);
                    response.ContentType = path.EndsWith(".html") ? "text/html" : path.EndsWith(".txt") ? "text/plain" : "application/octet-stream";
                    response.ContentLength64 = content.Length;
                    response.OutputStream.Write(content, 0, content.Length);
                }
            }
        }
    }
}

// Stand-in for EasyHttp's HttpClient (not served by any registry): plain HTTP GET over System.Net.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace EasyHttp.Http
{
    public class HttpClient
    {
        /// <summary>
        /// GET of the url; query values, if given, are appended as url parameters from the object's properties.
        /// </summary>
        public HttpResponse Get(string uri, object query = null)
        {
            string url = uri;
            if (query != null)
            {
                var sb = new StringBuilder();
                foreach (var property in query.GetType().GetProperties())
                {
                    sb.Append(sb.Length == 0 ? (url.Contains("?") ? "&" : "?") : "&");
                    sb.Append(Uri.EscapeDataString(property.Name)).Append('=').Append(Uri.EscapeDataString(Convert.ToString(property.GetValue(query, null)) ?? string.Empty));
                }
                url += sb.ToString();
            }

            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse errorResponse)
            {
                response = errorResponse;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return new HttpResponse(reader.ReadToEnd());
            }
        }
    }

    public class HttpResponse
    {
        public HttpResponse(string rawText)
        {
            RawText = rawText;
        }

        public string RawText { get; }
    }
}

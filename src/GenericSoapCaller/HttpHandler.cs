using System;
using System.IO;
using System.Net;

namespace GenericSoapCaller
{
    /// <summary>
    /// Makes one HTTP call; after a successful Execute the answer is in httpResponse.
    /// </summary>
    public class HttpHandler
    {
        public Response httpResponse;
        private int m_timeout;

        /// <summary>
        /// The answer's body, read in full by Execute: the callers never close what they read, and
        /// an open response would hold one of the two connections allowed per host.
        /// </summary>
        public class Response
        {
            private readonly byte[] m_body;

            public Response(byte[] body) { m_body = body; }

            public Stream GetResponseStream() { return new MemoryStream(m_body); }
        }

        public void Init()
        {
            httpResponse = null;
            m_timeout = 30000;
        }

        /// <summary>
        /// Sends the request; false when it fails or the server answers with an error status.
        /// </summary>
        public bool Execute(string method, string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                request.Timeout = m_timeout;
                using (WebResponse response = request.GetResponse())
                using (MemoryStream body = new MemoryStream())
                {
                    response.GetResponseStream().CopyTo(body);
                    httpResponse = new Response(body.ToArray());
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("HttpHandler " + method + " " + url + " failed: " + ex.Message);
                return false;
            }
        }
    }
}

using System;
using System.Net;

namespace GenericSoapCaller
{
    /// <summary>
    /// Makes one HTTP call; after a successful Execute the answer is in httpResponse.
    /// </summary>
    public class HttpHandler
    {
        public HttpWebResponse httpResponse;
        private int m_timeout;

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
                httpResponse = (HttpWebResponse)request.GetResponse();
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

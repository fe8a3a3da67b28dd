/*
 * Performs a blocking HTTP GET with a 10-second timeout and returns the whole response body
 * decoded as UTF-8. Failures reach the caller as exceptions from the request.
 */
using System.IO;
using System.Net;
using System.Text;

namespace ZentaNiaCom
{
    public static class HttpUitls
    {
        public static string Get(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.Timeout = 10000;
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}

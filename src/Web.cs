/*
 * Sends one blocking HTTP request and returns the whole response body as text. When POST is chosen
 * it writes a UTF-8 form body first; otherwise it sends a plain GET.
 */
using System.Net;
using System.Text;
using System.IO;

namespace PrivoRix
{
    public static class Web
    {
        public static string SendWebRequest(string URL, SendType st, string postData = "")
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(URL);
            // Any SendType other than POST falls through to GET, and postData is then ignored.
            if (st == SendType.POST)
            {
                // The body is encoded once so its byte count can set ContentLength before the
                // request stream opens. With the default empty postData, a POST goes out with
                // length zero.
                byte[] bytes = Encoding.UTF8.GetBytes(postData);
                httpWebRequest.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentLength = bytes.Length;
                using (Stream requestStream = httpWebRequest.GetRequestStream())
                {
                    requestStream.Write(bytes, 0, bytes.Length);
                }
            }
            else
            {
                httpWebRequest.Method = "GET";
            }
            // GetResponse throws WebException on HTTP error statuses, so callers get an exception
            // instead of the error page's text.
            using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
            {
                // The reply is decoded as UTF-8, ignoring any charset the response headers
                // declare.
                using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.GetEncoding("UTF-8")))
                {
                    string result = streamReader.ReadToEnd();
                    streamReader.Close();
                    httpWebResponse.Close();
                    return result;
                }
            }
        }
    }
}

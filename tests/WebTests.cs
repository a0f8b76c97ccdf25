/*
 * Checks Web.SendWebRequest against an HttpListener on a free loopback port: a GET, a POST with
 * its form body, and an HTTP error status.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace PrivoRix
{
    /// <summary>
    /// Runs Web.SendWebRequest against a one-request HttpListener on a loopback port and checks
    /// both the returned text and what the server received. Send starts the listener and serves one
    /// request on a background task, which writes the method, content type and body into the
    /// fields. It then calls SendWebRequest, so each test reads those fields only after Send
    /// returns.
    /// </summary>
    public class WebTests
    {
        private string _method;
        private string _contentType;
        private string _body;

        // Answers one request with the given status and reply, and keeps what the server saw.
        private string Send(SendType st, string postData, int status, string reply)
        {
            // Binding to port 0 makes the system pick a free port, and the probe is stopped at
            // once so that HttpListener can bind that same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                // The server runs on another task because SendWebRequest blocks this thread until
                // the response arrives.
                Task server = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    _method = context.Request.HttpMethod;
                    _contentType = context.Request.ContentType;
                    _body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    context.Response.StatusCode = status;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                });
                try
                {
                    return Web.SendWebRequest(url, st, postData);
                }
                finally
                {
                    // Waiting here, even when SendWebRequest throws, lets the server finish
                    // writing the fields before the test reads them, for up to five seconds.
                    server.Wait(5000);
                }
            }
        }

        [Fact]
        public void GetReturnsBodyDecodedAsUtf8()
        {
            Assert.Equal("Grüße", Send(SendType.GET, "", 200, "Grüße"));
            Assert.Equal("GET", _method);
        }

        [Fact]
        public void PostSendsFormBodyAsUtf8()
        {
            Assert.Equal("saved", Send(SendType.POST, "name=Grüße", 200, "saved"));
            Assert.Equal("POST", _method);
            Assert.Equal("application/x-www-form-urlencoded; charset=UTF-8", _contentType);
            Assert.Equal("name=Grüße", _body);
        }

        [Fact]
        public void ErrorStatusThrowsWebException()
        {
            Assert.Throws<WebException>(() => Send(SendType.GET, "", 404, "missing"));
        }
    }
}

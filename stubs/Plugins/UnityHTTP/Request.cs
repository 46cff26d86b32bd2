// Stand-in for the UnityHTTP library: a real HTTP request over HttpClient on a background task; the callback is handed to the main loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;

namespace UnityHTTP
{
    public class Response
    {
        public int status;
        public string Text;
    }

    // ErrorCode is the SocketError value (as the device's runtime reports it), not the host's errno.
    class DeviceSocketException : SocketException
    {
        public DeviceSocketException(SocketError error) : base((int)error) { }
        public override int ErrorCode { get { return (int)SocketErrorCode; } }
    }

    public class Request
    {
        static readonly HttpClient client = new HttpClient();

        readonly string method;
        readonly string uri;
        public byte[] bytes;
        public Response response;
        public Exception exception;

        readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();

        public Request(string method, string uri)
        {
            this.method = method.ToUpperInvariant();
            this.uri = uri;
        }

        public void AddHeader(string name, string value)
        {
            headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public void Send(Action<Request> callback)
        {
            EngineHost.Background(async () =>
            {
                try
                {
                    var msg = new HttpRequestMessage(new HttpMethod(method), uri);
                    if (bytes != null) msg.Content = new ByteArrayContent(bytes);
                    foreach (var h in headers)
                        if (!msg.Headers.TryAddWithoutValidation(h.Key, h.Value) && msg.Content != null)
                            msg.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    using (HttpResponseMessage res = await client.SendAsync(msg))
                        response = new Response { status = (int)res.StatusCode, Text = await res.Content.ReadAsStringAsync() };
                }
                catch (Exception e)
                {
                    exception = Wrap(e);
                }
                EngineHost.Post(() => callback(this));
            });
        }

        // A socket failure comes out as an IOException whose InnerException is the SocketException, as on the device.
        static Exception Wrap(Exception e)
        {
            for (Exception inner = e; inner != null; inner = inner.InnerException)
            {
                SocketException sock = inner as SocketException;
                if (sock != null)
                    return new IOException(e.Message, new DeviceSocketException(sock.SocketErrorCode));
                if (inner is TimeoutException)
                    return new IOException(e.Message, new DeviceSocketException(SocketError.TimedOut));
            }
            return e;
        }
    }
}

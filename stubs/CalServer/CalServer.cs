// Stand-in for the maker's calculation server (hpipe/cad/cal, hpipe/cad/calNodeGroundLevel, Home/CalNodeGroundLevel): hands each request to the project's own CalService.CalZDData.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using CalService;

namespace CalServer
{
    /// <summary>HTTP server on 127.0.0.1 answering the profile requests in the envelope the client reads (ReCordData code/msg/data)</summary>
    public static class Server
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8089;
            Start(port);
            Console.WriteLine("CalServer: http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>listens on http://127.0.0.1:port/ and answers on a background thread until the listener is stopped</summary>
        public static HttpListener Start(int port)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch (Exception) { return; }
                    Answer(ctx);
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Answer(HttpListenerContext ctx)
        {
            int status = 200;
            string answer;
            string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string path = ctx.Request.Url.AbsolutePath.Trim('/');
            bool bearer = (ctx.Request.Headers["Authorization"] ?? "").StartsWith("Bearer");
            try
            {
                if (ctx.Request.HttpMethod != "POST") { status = 405; answer = "POST only"; }
                else if (path == "hpipe/cad/cal" && bearer) answer = Envelope(new CalZDData().cal(body), "纵断计算失败");
                else if (path == "hpipe/cad/calNodeGroundLevel" && bearer) answer = Envelope(new CalZDData().CalNodeGroundLevel(body), "");
                else if (path == "Home/CalNodeGroundLevel" && body.StartsWith("data=")) answer = new CalZDData().CalNodeGroundLevel(body.Substring(5));
                else { status = 404; answer = "unknown request"; }
            }
            catch (Exception ex)
            {
                answer = path.StartsWith("hpipe") ? Envelope("", ex.Message) : ex.Message;
                if (!path.StartsWith("hpipe")) status = 500;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = status == 200 ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        /// <summary>{"code":"0","msg":"","data":result}; an empty result (CalZDData.cal failed) is code "1" with the message</summary>
        static string Envelope(string result, string error) =>
            string.IsNullOrEmpty(result)
                ? "{\"code\":\"1\",\"msg\":" + Newtonsoft.Json.JsonConvert.ToString(error) + ",\"data\":null}"
                : "{\"code\":\"0\",\"msg\":\"\",\"data\":" + result + "}";
    }
}

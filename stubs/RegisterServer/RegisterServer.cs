// Stand-in for the licence/registration server that LanvaTro.Install asks (isping, GetDate,
// GetZhuCeinfo: SOAP at http://<RegisterServer>/wlgjzc/MD5Decrypt.asmx). The real server is not
// available here. This stand-in listens on 127.0.0.1 only and refuses every request with
// 403 Forbidden, so no registration, server time or code number is ever granted by it.
// Run: mono RegisterServer.exe [port]   (default 8731; point appSettings "RegisterServer" at 127.0.0.1:<port>)
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace RegisterServer
{
    public static class Program
    {
        public static HttpListener Start(int port)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            listener.BeginGetContext(Refuse, listener);
            return listener;
        }

        private static void Refuse(IAsyncResult ar)
        {
            HttpListener listener = (HttpListener)ar.AsyncState;
            if (!listener.IsListening)
            {
                return;
            }
            HttpListenerContext context = listener.EndGetContext(ar);
            listener.BeginGetContext(Refuse, listener);
            byte[] body = Encoding.UTF8.GetBytes("registration refused: stand-in licence server");
            context.Response.StatusCode = 403;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8731;
            Start(port);
            Console.WriteLine("Registration stand-in refusing every request on http://127.0.0.1:" + port + "/ (Ctrl+C stops it)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

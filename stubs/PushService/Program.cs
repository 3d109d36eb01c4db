// Stand-in for the push service (the outside server that sends notices to the phones), which
// cannot be had here. It listens on 127.0.0.1, writes every push request it gets to stdout and
// appends it as one line to a log file, and answers as the service does on success:
// {"ret_code":0,"err_msg":""}. It sends nothing to any phone.
// Start:  mono PushService.exe [prefix] [logfile]
//   defaults: http://127.0.0.1:8766/  pushes.log   (the site's appSettings "XGPushUrl" points here)
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace PushService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8766/";
            string log = args.Length > 1 ? args[1] : "pushes.log";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("push stand-in listening on " + prefix + ", logging to " + log);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                string body;
                using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " " + HttpUtility.UrlDecode(body);
                Console.WriteLine(line);
                File.AppendAllText(log, line + Environment.NewLine);
                byte[] reply = Encoding.UTF8.GetBytes("{\"ret_code\":0,\"err_msg\":\"\"}");
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            }
        }
    }
}

// The web API: POST /api/{method} with a JSON request, answered with JSON from the state.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;

namespace GameServer
{
    public class Web
    {
        readonly Server server;

        public Web(Server server) => this.server = server;

        public void Answer(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            server.Log($"web <- {context.Request.HttpMethod} {path} {body}");
            int status = 200;
            string answer, type = "application/json";
            try
            {
                lock (server.Gate)
                    answer = path.StartsWith("/api/") ? Api(path.Substring(5), body) : null;
                if (answer == null)
                {
                    status = 404;
                    answer = "not found";
                    type = "text/plain";
                }
            }
            catch (Exception ex)
            {
                status = 500;
                answer = ex.Message;
                type = "text/plain";
            }
            var bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            context.Response.ContentType = type + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        string Api(string method, string body)
        {
            switch (method)
            {
                case "GetAppVersion":
                    return JsonSerializer.Serialize(server.Data.AppVersion);
                default:
                    return null;
            }
        }
    }
}

// Stand-in for the help-desk server, which can't be had here: answers GET /ticket_forms on
// 127.0.0.1 from a store file, for the one credential it was started with.
// Run: dotnet run --project stubs/HelpDeskServer -- PORT STORE_FILE CREDENTIAL
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace HelpDeskServer
{
    public class HelpDeskServer : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly string m_storePath;
        private readonly string m_credential;

        /// <param name="credential">A bearer token, sent as "Bearer credential", or an API-key Authorization value, sent as it is.</param>
        public HelpDeskServer(int port, string storePath, string credential)
        {
            m_storePath = storePath;
            m_credential = credential;
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_listener.Start();
            Task.Run(Serve);
        }

        public static void Main(string[] args)
        {
            new HelpDeskServer(int.Parse(args[0]), args[1], args[2]);
            Console.WriteLine("Help-desk stand-in on http://127.0.0.1:" + args[0] + "/ticket_forms");
            Thread.Sleep(Timeout.Infinite);
        }

        private async Task Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await m_listener.GetContextAsync();
                }
                catch (Exception) when (!m_listener.IsListening)
                {
                    return;
                }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string authorization = context.Request.Headers["Authorization"];
            int status = 200;
            string body;
            if (context.Request.HttpMethod != "GET" || context.Request.Url.AbsolutePath.TrimEnd('/') != "/ticket_forms")
            {
                status = 404;
                body = "{\"error\":\"not found\"}";
            }
            else if (authorization != m_credential && authorization != "Bearer " + m_credential)
            {
                status = 401;
                body = "{\"error\":\"unauthorized\"}";
            }
            else
                body = File.ReadAllText(m_storePath);

            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            m_listener.Close();
        }
    }
}

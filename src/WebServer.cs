// ReSharper disable LocalizableElement

using System;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;

namespace DraviFen
{
    public partial class WebServer
    {
        private readonly HttpListener _listener = new HttpListener();

        public WebServer(string prefix)
        {
            _listener.Prefixes.Add(prefix);
        }

        /// <summary>
        /// Starts the listener and answers requests on a pool thread until Stop.
        /// </summary>
        public void Run()
        {
            _listener.Start();
            ThreadPool.QueueUserWorkItem(o =>
            {
                while (_listener.IsListening)
                {
                    try
                    {
                        HttpListenerContext ctx = _listener.GetContext();
                        byte[] buf = Encoding.UTF8.GetBytes(SendResponse(ctx.Request));
                        ctx.Response.ContentType = "text/plain; charset=utf-8";
                        ctx.Response.ContentLength64 = buf.Length;
                        ctx.Response.OutputStream.Write(buf, 0, buf.Length);
                        ctx.Response.OutputStream.Close();
                    }
                    catch (Exception e) when ((e is HttpListenerException) || (e is ObjectDisposedException))
                    {
                        // Stop aborts GetContext, or Close has disposed the listener: IsListening is then false.
                    }
                }
            });
        }

        /// <summary>
        /// Sets each pin that the query names to true or false, then lists every pin's state.
        /// </summary>
        private static string SendResponse(HttpListenerRequest request)
        {
            foreach (string name in request.QueryString.AllKeys)
            {
                PropertyInfo pin = name == null ? null : typeof(MyStaticValues).GetProperty(name);
                bool value;
                if ((pin != null) && bool.TryParse(request.QueryString[name], out value))
                {
                    pin.SetValue(null, value);
                }
            }

            StringBuilder answer = new StringBuilder();
            foreach (PropertyInfo pin in typeof(MyStaticValues).GetProperties())
            {
                answer.AppendLine(pin.Name + "=" + pin.GetValue(null));
            }
            return answer.ToString();
        }

        /// <summary>
        /// The listener cannot be restarted after this, since Close disposes it.
        /// </summary>
        public void Stop()
        {
            _listener.Stop();
            _listener.Close();
        }
    }
}

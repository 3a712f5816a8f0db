/*
 * Serves documents stored by path over HTTP, on a background thread, through an HttpListener bound
 * to a free loopback port. The map is locked by both the test thread and the serving loop. A path
 * with no document, or a null one, gets 404 with an empty body. Rss builds an RSS 2.0 document
 * whose item links point back at this server. Dispose closes the listener, which ends the serving
 * loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Crayfish.Tests
{
    /// <summary>
    /// Serves the documents a test writes over HTTP on loopback.
    /// </summary>
    class FeedServer : IDisposable
    {
        private HttpListener m_Listener = new HttpListener();
        /// <summary>
        /// Keys are paths without the leading slash, for example "a.xml" for a request to "/a.xml".
        /// </summary>
        private Dictionary<string, string> m_Documents = new Dictionary<string, string>();

        public FeedServer()
        {
            // Port 0 lets the system pick a free port. The probe is stopped so HttpListener can
            // bind that same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Root = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            m_Listener.Prefixes.Add(Root);
            m_Listener.Start();
            // A background thread does not keep the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Root { get; private set; }

        /// <summary>
        /// How long each answer waits, in milliseconds.
        /// </summary>
        public int Delay { get; set; }

        public string this[string path]
        {
            // There is no getter. Storing null makes that path answer 404.
            set { lock (m_Documents) { m_Documents[path] = value; } }
        }

        /// <summary>
        /// An RSS 2.0 document whose items are given as "name" (its link is Root + name, its
        /// summary "About name").
        /// </summary>
        public string Rss(string title, params string[] items)
        {
            return "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>" + title +
                "</title><description>About " + title + "</description>" +
                String.Concat(items.Select(i => "<item><title>" + i + "</title><link>" + Root + i +
                    "</link><pubDate>Sun, 13 Dec 2026 10:00:00 GMT</pubDate><description>About " + i +
                    "</description></item>").ToArray()) + "</channel></rss>";
        }

        private void Serve()
        {
            // GetContext throws once Dispose closes the listener, and the catch then ends the
            // thread.
            while (m_Listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = m_Listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                // Delay is read for each request, so a change takes effect from the next answer.
                Thread.Sleep(Delay);
                string document;
                lock (m_Documents)
                {
                    m_Documents.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out document);
                }
                // A missing or null document gives 404 with an empty body, otherwise 200 with the
                // document's UTF-8 bytes.
                context.Response.StatusCode = document == null ? 404 : 200;
                byte[] data = Encoding.UTF8.GetBytes(document ?? "");
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            m_Listener.Close();
        }
    }
}

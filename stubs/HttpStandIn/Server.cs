// Stand-in for the web sites the plug-ins reach: a small HTTP server on this machine that the
// plug-ins reach through a proxy setting (Mono's http_proxy, or WebRequest.DefaultWebProxy).
// A GET of http://<host>/<path> serves the file <root>/<host>/<path>; anything else is 404.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace HttpStandIn
{
    public sealed class Server : IDisposable
    {
        private readonly TcpListener listener;
        private readonly string root;

        public Server(string root, int port = 0)
        {
            this.root = root;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>A proxy that sends every request to this server.</summary>
        public IWebProxy Proxy { get { return new WebProxy("127.0.0.1", Port); } }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Serve(client));
                }
            }
            catch (SocketException)
            {
                // Stopped.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                string[] request = ReadLine(stream).Split(' ');
                string host = null;
                for (string line = ReadLine(stream); line.Length > 0; line = ReadLine(stream))
                {
                    if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase))
                    {
                        host = line.Substring(5).Trim().Split(':')[0];
                    }
                }
                Uri uri = request.Length > 1 && Uri.IsWellFormedUriString(request[1], UriKind.Absolute)
                    ? new Uri(request[1])
                    : new Uri("http://" + host + (request.Length > 1 ? request[1] : "/"));
                string file = Path.Combine(root, uri.Host, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/'));
                if (request[0] == "GET" && File.Exists(file))
                {
                    Reply(stream, "200 OK", File.ReadAllBytes(file));
                }
                else
                {
                    Reply(stream, "404 Not Found", Encoding.ASCII.GetBytes("Not found: " + uri));
                }
            }
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            for (int b = stream.ReadByte(); b >= 0 && b != '\n'; b = stream.ReadByte())
            {
                if (b != '\r')
                {
                    line.Append((char)b);
                }
            }
            return line.ToString();
        }

        private static void Reply(Stream stream, string status, byte[] body)
        {
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
        }

        public void Dispose()
        {
            listener.Stop();
        }

        /// <summary>HttpStandIn.exe &lt;port&gt; &lt;root folder&gt;: serves until killed.</summary>
        public static void Main(string[] args)
        {
            using (Server server = new Server(args[1], int.Parse(args[0])))
            {
                Console.WriteLine("Serving {0} on 127.0.0.1:{1}; set http_proxy=http://127.0.0.1:{1}/", args[1], server.Port);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}

// Stand-in for the web servers the plug-ins call, which can't be had here: a small HTTP server on
// this machine that answers every request (GET or POST, as a plain server or as a proxy given
// absolute URLs) with the file at the URL's path in a folder: <folder>/<host>/<path> if that
// exists, else <folder>/<path>; 404 when there is none. Point a plug-in at it with Mono's
// http_proxy environment variable, e.g. http_proxy=http://127.0.0.1:<port>/.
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
        private readonly string folder;

        public Server(string folder, int port = 0)
        {
            this.folder = folder;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>Each request line seen, e.g. "GET http://host/files/a.txt HTTP/1.1".</summary>
        public event Action<string> Requested;

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("HttpStandIn <folder> [port]");
                return 2;
            }
            Server server = new Server(args[0], args.Length > 1 ? int.Parse(args[1]) : 0);
            server.Requested += line => Console.WriteLine(line);
            Console.WriteLine("http://127.0.0.1:{0}/ serves {1}", server.Port, Path.GetFullPath(args[0]));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                new Thread(() => Answer(client)) { IsBackground = true }.Start();
            }
        }

        private void Answer(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                string request = ReadLine(stream);
                int length = 0;
                for (string header = ReadLine(stream); header.Length > 0; header = ReadLine(stream))
                {
                    if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    {
                        length = int.Parse(header.Substring(15).Trim());
                    }
                }
                for (int i = 0; i < length; ++i)
                {
                    stream.ReadByte();
                }
                if (Requested != null)
                {
                    Requested(request);
                }
                string[] parts = request.Split(' ');
                string file = parts.Length > 1 ? Find(parts[1]) : null;
                byte[] body = file != null ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not found");
                byte[] head = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0}\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n",
                    file != null ? "200 OK" : "404 Not Found", body.Length));
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
        }

        private string Find(string target)
        {
            Uri uri = new Uri(new Uri("http://localhost/"), target);
            string path = Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/');
            foreach (string candidate in new[] { Path.Combine(folder, uri.Host, path), Path.Combine(folder, path) })
            {
                if (path.Length > 0 && File.Exists(candidate))
                {
                    return candidate;
                }
            }
            return null;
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

        public void Dispose()
        {
            listener.Stop();
        }
    }
}

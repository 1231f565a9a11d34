// Stand-in for the web servers the plug-ins call, which can't be had here: a small HTTP server on
// this machine that answers every request (GET or POST, as a plain server or as a proxy given
// absolute URLs) with the file at the URL's path in a folder: <folder>/<host>/<path> if that
// exists, else <folder>/<path>; 404 when there is none. Point a plug-in at it with Mono's
// http_proxy environment variable, e.g. http_proxy=http://127.0.0.1:<port>/.
// A multipart/form-data POST uploads a file, as image sites take one: the first part with a file
// name is stored as <folder>/<host>/uploads/<new name>, and "{upload}" in the answer becomes the
// address that serves it (http://<host>/uploads/<new name>).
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
                string contentType = "", host = "localhost";
                for (string header = ReadLine(stream); header.Length > 0; header = ReadLine(stream))
                {
                    if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    {
                        length = int.Parse(header.Substring(15).Trim());
                    }
                    if (header.StartsWith("Content-Type:", StringComparison.OrdinalIgnoreCase))
                    {
                        contentType = header.Substring(13).Trim();
                    }
                    if (header.StartsWith("Host:", StringComparison.OrdinalIgnoreCase))
                    {
                        host = header.Substring(5).Trim();
                    }
                }
                byte[] content = new byte[length];
                for (int read = 0, n; read < length && (n = stream.Read(content, read, length - read)) > 0; read += n)
                {
                }
                if (Requested != null)
                {
                    Requested(request);
                }
                string[] parts = request.Split(' ');
                string file = parts.Length > 1 ? Find(parts[1]) : null;
                byte[] body = file != null ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not found");
                int mark = contentType.IndexOf("boundary=", StringComparison.Ordinal);
                if (file != null && parts[0] == "POST" && mark >= 0)
                {
                    string upload = Store(new Uri(new Uri("http://" + host + "/"), parts[1]).Host, content, contentType.Substring(mark + 9));
                    body = Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(body).Replace("{upload}", upload));
                }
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

        /// <summary>Stores the first file part of a multipart body; returns the address that serves it.</summary>
        private string Store(string host, byte[] content, string boundary)
        {
            Encoding latin1 = Encoding.GetEncoding("iso-8859-1");
            string text = latin1.GetString(content);
            int disposition = text.IndexOf("filename=\"", StringComparison.Ordinal);
            if (disposition < 0)
            {
                return "";
            }
            int start = text.IndexOf("\r\n\r\n", disposition, StringComparison.Ordinal) + 4;
            int end = text.IndexOf("\r\n--" + boundary.Trim('"'), start, StringComparison.Ordinal);
            string name = "uploads/" + Guid.NewGuid().ToString("N") + Path.GetExtension(text.Substring(disposition + 10, text.IndexOf('"', disposition + 10) - disposition - 10));
            string path = Path.Combine(folder, host, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, latin1.GetBytes(text.Substring(start, (end < 0 ? text.Length : end) - start)));
            return "http://" + host + "/" + name;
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

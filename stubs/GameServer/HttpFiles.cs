// Plain stand-in of the game's servers (not the real ones): the patch-file HTTP server on 127.0.0.1.
// It serves the files under data/http by path (the query is ignored), for GET and POST alike.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// A minimal HTTP/1.1 file server: one request per connection, answered with Connection: close.
    /// Text files (.xml, .json, .txt, .php) have ${...} settings filled in (see Server); a path with
    /// no file gets 404.
    /// </summary>
    public sealed class HttpFiles : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly string _root;
        private readonly Func<string, string> _fill;
        private readonly Action<string> _log;
        private volatile bool _stopped;

        public int Port { get; private set; }

        public HttpFiles(int port, string root, Func<string, string> fill, Action<string> log)
        {
            _root = Path.GetFullPath(root);
            _fill = fill;
            _log = log;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer.Http" }.Start();
        }

        private void AcceptLoop()
        {
            while (!_stopped)
            {
                TcpClient client;
                try { client = _listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Serve(client)) { IsBackground = true, Name = "GameServer.HttpClient" }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    string head = ReadHead(stream);
                    if (head == null) return;
                    string[] requestLine = head.Split('\n')[0].Trim().Split(' ');
                    if (requestLine.Length < 2) return;
                    string method = requestLine[0];
                    string path = requestLine[1];
                    int query = path.IndexOf('?');
                    if (query >= 0) path = path.Substring(0, query);
                    if (path.StartsWith("http://"))
                    {
                        int slash = path.IndexOf('/', 7);
                        path = slash < 0 ? "/" : path.Substring(slash);
                    }
                    SkipBody(stream, head);
                    string file = Path.GetFullPath(Path.Combine(_root, Uri.UnescapeDataString(path).TrimStart('/')));
                    if (!file.StartsWith(_root) || !File.Exists(file))
                    {
                        _log("http " + method + " " + path + " -> 404");
                        Respond(stream, "404 Not Found", Encoding.UTF8.GetBytes("not found"));
                        return;
                    }
                    byte[] body = File.ReadAllBytes(file);
                    string ext = Path.GetExtension(file).ToLowerInvariant();
                    if (ext == ".xml" || ext == ".json" || ext == ".txt" || ext == ".php")
                        body = Encoding.UTF8.GetBytes(_fill(Encoding.UTF8.GetString(body)));
                    _log("http " + method + " " + path + " -> 200 (" + body.Length + " bytes)");
                    Respond(stream, "200 OK", body);
                }
                catch (Exception e)
                {
                    if (!_stopped) _log("http error: " + e.Message);
                }
            }
        }

        private static string ReadHead(Stream stream)
        {
            var head = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                head.Append((char)b);
                if (head.Length >= 4 && head.ToString(head.Length - 4, 4) == "\r\n\r\n") return head.ToString();
                if (head.Length > 65536) return null;
            }
            return null;
        }

        private static void SkipBody(Stream stream, string head)
        {
            foreach (string line in head.Split('\n'))
            {
                int colon = line.IndexOf(':');
                if (colon < 0 || !line.Substring(0, colon).Trim().Equals("Content-Length", StringComparison.OrdinalIgnoreCase)) continue;
                int length;
                if (!int.TryParse(line.Substring(colon + 1).Trim(), out length)) return;
                var buffer = new byte[4096];
                while (length > 0)
                {
                    int n = stream.Read(buffer, 0, Math.Min(buffer.Length, length));
                    if (n <= 0) return;
                    length -= n;
                }
            }
        }

        private static void Respond(Stream stream, string status, byte[] body)
        {
            string head = "HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length
                + "\r\nContent-Type: application/octet-stream\r\nConnection: close\r\n\r\n";
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }

        public void Dispose()
        {
            _stopped = true;
            try { _listener.Stop(); } catch (Exception) { }
        }
    }
}

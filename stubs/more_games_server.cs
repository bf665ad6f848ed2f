// Stand-in for the studio's more-games web server, which answers each page with a store link: a
// small HTTP server on this machine that serves the pages it is given. WWW reaches it as a proxy
// (WWW.proxy), so the scripts' own URLs stay as they are.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class more_games_server
{
    public Dictionary<string, string> pages = new Dictionary<string, string>();
    TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

    public more_games_server()
    {
        listener.Start();
        Task.Run(serve);
    }

    public WebProxy proxy { get { return new WebProxy("http://localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port); } }

    async Task serve()
    {
        while (true)
        {
            using (TcpClient client = await listener.AcceptTcpClientAsync())
            using (NetworkStream stream = client.GetStream())
            try
            {
                StreamReader reader = new StreamReader(stream);
                string[] request = (await reader.ReadLineAsync() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
                string path = request.Length > 1 ? request[1] : "/";
                if (path.StartsWith("http")) path = new System.Uri(path).AbsolutePath;
                bool found = pages.TryGetValue(path, out string body);
                byte[] content = Encoding.UTF8.GetBytes(found ? body : "not found");
                byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Type: text/html\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
                await stream.WriteAsync(head, 0, head.Length);
                await stream.WriteAsync(content, 0, content.Length);
            }
            catch (IOException) { }
        }
    }
}

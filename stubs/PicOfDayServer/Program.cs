// Stand-in for the game's picture server (pic_day/get_images.php and the pictures it names), which
// can't be had here. It serves a folder of NAME.png / NAME-grey.png pairs on 127.0.0.1:PORT, taking
// requests in the form an http_proxy client sends them, so the address in the game's code reaches it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public static class PicOfDayServer
{
    public static void Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: PicOfDayServer FOLDER PORT");
            Environment.Exit(2);
        }
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[1]));
        listener.Start();
        Console.WriteLine("Picture server on 127.0.0.1:" + args[1] + " serving " + Path.GetFullPath(args[0]));
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            Task.Run(() => Serve(client, args[0]));
        }
    }

    static void Serve(TcpClient client, string folder)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            string[] request = (reader.ReadLine() ?? "").Split(' ');
            string host = null, line;
            while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase)) host = line.Substring(5).Trim();
            if (request.Length < 2 || request[0] != "GET")
            {
                Answer(stream, "405 Method Not Allowed", "text/plain", Encoding.ASCII.GetBytes("GET only"));
                return;
            }
            // A proxy client names the whole address; a plain one only the path, with the host apart.
            Uri url = request[1].StartsWith("http://") ? new Uri(request[1]) : new Uri("http://" + host + request[1]);
            string path = url.AbsolutePath;
            string file = Path.Combine(folder, Path.GetFileName(path));
            if (path == "/pic_day/get_images.php")
                Answer(stream, "200 OK", "application/json", Encoding.UTF8.GetBytes(List(folder, url.Authority)));
            else if (path.StartsWith("/pic_day/") && path.EndsWith(".png") && File.Exists(file))
                Answer(stream, "200 OK", "image/png", File.ReadAllBytes(file));
            else
                Answer(stream, "404 Not Found", "text/plain", Encoding.ASCII.GetBytes("not found"));
        }
    }

    /// <summary>One entry a NAME.png that has its NAME-grey.png, in name order; the last is the picture of the day.</summary>
    public static string List(string folder, string host)
    {
        string[] names = Directory.GetFiles(folder, "*.png").Select(Path.GetFileNameWithoutExtension)
            .Where(n => !n.EndsWith("-grey") && File.Exists(Path.Combine(folder, n + "-grey.png")))
            .OrderBy(n => n, StringComparer.Ordinal).ToArray();
        return JsonSerializer.Serialize(names.Select((n, i) => new Dictionary<string, string>
        {
            ["pic"] = "http://" + host + "/pic_day/" + n + ".png",
            ["grey_pic"] = "http://" + host + "/pic_day/" + n + "-grey.png",
            ["pic_of_the_day"] = i == names.Length - 1 ? "true" : "false",
        }));
    }

    static void Answer(Stream stream, string status, string type, byte[] body)
    {
        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
        stream.Write(head, 0, head.Length);
        stream.Write(body, 0, body.Length);
    }
}

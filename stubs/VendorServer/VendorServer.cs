// Stand-in for the vendor's voice server: serves voices.json and the voice packages it lists.
// The catalogue is built at start from the sample folders {voices}/{LangCode}/{Name}_{VoiceType}:
// each is zipped, measured and hashed (SHA-1), and listed with a DownloadUrl pointing back here.
// Usage: VendorServer.exe http://127.0.0.1:8765/ stubs/voices
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;

public static class VendorServer
{
    public static HttpListener Start(string prefix, string voicesDir)
    {
        var packages = new Dictionary<string, byte[]>();
        var catalogue = new List<object>();
        foreach (var dir in Directory.GetDirectories(voicesDir).SelectMany(Directory.GetDirectories).OrderBy(d => d))
        {
            var zipPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");
            ZipFile.CreateFromDirectory(dir, zipPath);
            var package = File.ReadAllBytes(zipPath);
            File.Delete(zipPath);
            var folder = Path.GetFileName(dir);
            packages[folder + ".zip"] = package;
            using (var sha1 = SHA1.Create())
            {
                catalogue.Add(new
                {
                    Name = folder.Split('_')[0],
                    LangCode = Path.GetFileName(Path.GetDirectoryName(dir)),
                    VoiceType = folder.Split('_')[1],
                    SizeInBytes = package.LongLength,
                    PackageHash = BitConverter.ToString(sha1.ComputeHash(package)).Replace("-", "").ToLower(),
                    DownloadUrl = prefix + folder + ".zip",
                });
            }
        }
        var json = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(catalogue));

        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                var name = context.Request.Url.AbsolutePath.Substring(new Uri(prefix).AbsolutePath.Length);
                var body = name == "voices.json" ? json : packages.TryGetValue(name, out var zip) ? zip : null;
                context.Response.StatusCode = body is null ? 404 : 200;
                body ??= new byte[0];
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    static void Main(string[] args)
    {
        Start(args[0], args[1]);
        Console.WriteLine("Vendor stand-in listening on " + args[0]);
        Thread.Sleep(Timeout.Infinite);
    }
}

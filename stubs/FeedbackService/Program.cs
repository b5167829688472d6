// Stands in for the QUAREVIA feedback service that the add-in's feedback dialog (CEClient) posts its reports to:
//   mono FeedbackService.exe <port> [<folder>]
// It listens on http://127.0.0.1:<port>/ and takes each report, a multipart/form-data POST (the text fields
// and the zip file), into a subfolder of its own under <folder> (default ./feedback-reports): fields.json
// with the fields, and each file under its name. It answers 200 with a small JSON receipt, 400 for a
// malformed request and 405 for any other method than POST.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace FeedbackService
{
    static class Program
    {
        static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

        static int Main(string[] args)
        {
            if (args.Length < 1 || args.Length > 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: mono FeedbackService.exe <port> [<folder>]");
                return 2;
            }
            string folder = Path.GetFullPath(args.Length > 1 ? args[1] : "feedback-reports");
            Directory.CreateDirectory(folder);

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Feedback service listening on http://127.0.0.1:{0}/, reports kept in {1}", port, folder);
            Console.Out.Flush();

            while (true)
            {
                var context = listener.GetContext();
                int status;
                object answer;
                try
                {
                    (status, answer) = Receive(context.Request, folder);
                }
                catch (FormatException e)
                {
                    (status, answer) = (400, new { error = e.Message });
                }
                catch (Exception e)
                {
                    (status, answer) = (500, new { error = e.Message });
                }
                Console.WriteLine("{0} {1}: {2} {3}", context.Request.HttpMethod, context.Request.Url.AbsolutePath, status, JsonConvert.SerializeObject(answer));
                Console.Out.Flush();
                byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        /// <summary>Keeps one report: its fields and files in a new subfolder; gives the status and the answer.</summary>
        static (int, object) Receive(HttpListenerRequest request, string folder)
        {
            if (request.HttpMethod != "POST")
                return (405, new { error = "a report is sent with POST" });
            var boundary = Regex.Match(request.ContentType ?? "", @"^multipart/form-data;.*\bboundary=""?([^"";]+)""?", RegexOptions.IgnoreCase);
            if (!boundary.Success)
                throw new FormatException("a report is multipart/form-data with a boundary");

            byte[] body;
            using (var buffer = new MemoryStream())
            {
                request.InputStream.CopyTo(buffer);
                body = buffer.ToArray();
            }

            // Latin-1 maps each byte to one char, so the parts' bytes come back unchanged.
            string text = Latin1.GetString(body), delimiter = "--" + boundary.Groups[1].Value;
            string[] parts = text.Split(new[] { delimiter }, StringSplitOptions.None);
            if (parts.Length < 3 || !parts[parts.Length - 1].StartsWith("--"))
                throw new FormatException("the multipart body does not end with its closing boundary");

            var fields = new Dictionary<string, string>();
            var files = new Dictionary<string, byte[]>();
            foreach (string part in parts.Skip(1).Take(parts.Length - 2))
            {
                int end = part.IndexOf("\r\n\r\n");
                if (!part.StartsWith("\r\n") || end < 0 || !part.EndsWith("\r\n"))
                    throw new FormatException("a part has no headers");
                string headers = part.Substring(2, end - 2);
                string content = part.Substring(end + 4, part.Length - end - 6);
                var disposition = Regex.Match(headers, @"^Content-Disposition:\s*form-data(.*)$", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                var name = Regex.Match(disposition.Groups[1].Value, @";\s*name=(""([^""]*)""|[^;\s]+)");
                if (!disposition.Success || !name.Success)
                    throw new FormatException("a part has no form-data name");
                var file = Regex.Match(disposition.Groups[1].Value, @";\s*filename=(""([^""]*)""|[^;\s]+)");
                if (file.Success)
                    files[Path.GetFileName(Value(file))] = Latin1.GetBytes(content);
                else
                    fields[Value(name)] = Encoding.UTF8.GetString(Latin1.GetBytes(content));
            }
            if (!fields.ContainsKey("Message"))
                throw new FormatException("a report has a Message field");

            string id = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string dir = Path.Combine(folder, id);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "fields.json"), JsonConvert.SerializeObject(fields, Formatting.Indented));
            foreach (var f in files)
                File.WriteAllBytes(Path.Combine(dir, f.Key), f.Value);
            return (200, new { id, fields = fields.Count, files = files.Keys.ToArray() });
        }

        static string Value(Match match) => match.Groups[2].Success ? match.Groups[2].Value : match.Groups[1].Value;
    }
}

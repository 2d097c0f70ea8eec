// Stand-in for the program's updater, UpdateProcess.exe. The program starts it from its own folder
// as UpdateProcess.exe "<url>,upod_music4,<exe>". It downloads <url> (through http_proxy under
// Mono) into UPDATE_DIR (default "$HOME/update"), naming the file after the URL's last segment,
// says what it saved and exits: 0 when saved, 1 on failure.
using System;
using System.IO;
using System.Net;

namespace UpdateProcess
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // One comma-separated argument.
            string[] parts = (args.Length > 0 ? args[0] : "").Split(',');
            try
            {
                Uri url = new Uri(parts[0].Trim());
                string dir = Environment.GetEnvironmentVariable("UPDATE_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "update");
                }
                string name = Path.GetFileName(Uri.UnescapeDataString(url.AbsolutePath));
                string file = Path.Combine(dir, name.Length > 0 ? name : "update");
                Directory.CreateDirectory(dir);
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, file);
                }
                Console.WriteLine("UpdateProcess: saved " + url + " to " + file);
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("UpdateProcess: cannot download '" + parts[0] + "': " + e.Message);
                return 1;
            }
        }
    }
}

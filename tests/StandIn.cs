/*
 * Provides the xUnit fixture and helpers that the program tests share. The fixture finds the
 * repository root by walking up to stubs/web.py, starts that script on a free loopback port and
 * makes it the process-wide default web proxy. It also points Global's config and wallpaper paths
 * into a temporary folder, and makes sure the Run registry key exists. The static helpers switch
 * the proxy to a dead port, manage the Pictures archive, and reach MainForm's private fields and
 * handlers through reflection.
 */
namespace PhotoOfTheDay.Tests
{
    using Microsoft.Win32;
    using PhotoOfTheDay.Types;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Threading;
    using Xunit;

    // Starts stubs/web.py as the proxy of the program's web requests and points Global's files at a temporary folder.
    public sealed class StandIn : IDisposable
    {
        public const string Today = "http://photography.nationalgeographic.com/photography/photo-of-the-day/";
        public const string RunKey = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";
        public static readonly string Archive = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), "Photo of the Day");

        private readonly Process server;

        public StandIn()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Each pass moves one folder up; trimming a trailing '/' makes GetDirectoryName return
            // the parent rather than the same folder. If no ancestor holds the script, root
            // becomes null and Path.Combine throws.
            while (!File.Exists(Path.Combine(root, "stubs", "web.py")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            int port = FreePort();
            server = Process.Start(new ProcessStartInfo("python3", "stubs/web.py " + port) { WorkingDirectory = root, UseShellExecute = false });
            // Polls up to 50 times, 100 ms apart, so about 5 seconds; the setup carries on even if
            // the server never answers.
            for (int i = 0; i < 50 && !Listening(port); i++)
                Thread.Sleep(100);
            // DefaultWebProxy is process-wide, so every request that uses the default proxy
            // reaches the stub.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);

            // Putting the port in the folder name gives each run its own folder.
            string folder = Path.Combine(Path.GetTempPath(), "pod-tests-" + port);
            Directory.CreateDirectory(folder);
            Global.ConfigPath = Path.Combine(folder, "config.xml");
            Global.WallpaperPath = Path.Combine(folder, "Wallpaper.bmp");
            Global.CurrentConfig = new Config();
            // The tests open this key with OpenSubKey, which returns null when it is missing, so
            // it is created here first.
            Registry.CurrentUser.CreateSubKey(RunKey).Close(); // windows always has it
        }

        public void Dispose()
        {
            server.Kill();
        }

        public static int FreePort()
        {
            // Port 0 lets the OS pick a free port, which is read back and then released.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static bool Listening(int port)
        {
            try
            {
                using (new TcpClient("127.0.0.1", port))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        // runs the action with the program's web requests going to a closed port
        public static void Offline(Action action)
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // A freshly freed port has no listener, so connections to it are refused.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + FreePort());
            try
            {
                action();
            }
            finally
            {
                // The finally block restores the stub proxy even when the action throws.
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        public static void ClearArchive()
        {
            if (Directory.Exists(Archive))
                Directory.Delete(Archive, true);
        }

        public static bool Archived(string name)
        {
            return File.Exists(Path.Combine(Archive, name + ".bmp"));
        }

        // the program's private members, as its designer code joins them
        public static T Field<T>(object form, string name)
        {
            // GetField returns null for an unknown name, so a misspelt name fails with a
            // NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Click(object form, string handler)
        {
            // The handler gets the (sender, EventArgs) pair an event would pass, with a null
            // sender.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }
    }

    /// <summary>
    /// xUnit builds one StandIn for every class marked [Collection("program")], runs those classes
    /// one after another, and disposes the fixture after the last test.
    /// </summary>
    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<StandIn>
    {
    }
}

// Shared helpers of the tests: reflection access to FormMain's private members, the main window
// opened as the program opens it, answers to modal dialogs, settings.ini, device folders and a
// look at media files with ffprobe.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AxSHDocVw;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace iTube.Tests
{
    /// <summary>Reflection access to private members.</summary>
    internal static class Ref
    {

        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Calls the method with this name and number of arguments; target may be a Type for statics.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo method = type.GetMethods(All).Single(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                return method.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static T Field<T>(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            return (T)type.GetField(name, All).GetValue(target is Type ? null : target);
        }

        public static void Set(object target, string name, object value)
        {
            Type type = target as Type ?? target.GetType();
            type.GetField(name, All).SetValue(target is Type ? null : target, value);
        }

        /// <summary>Pumps the calling thread's messages until cond holds; false after the timeout.</summary>
        public static bool WaitFor(Func<bool> cond, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!cond())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }
    }

    /// <summary>The files and folders of a test: HOME's documents folder, a temp folder, the iTunes stand-in library.</summary>
    public abstract class Fixture : IDisposable
    {
        public const string Key = "<encryption-key>";
        public static readonly string Home = Environment.GetEnvironmentVariable("HOME");
        public static readonly string Doc = Path.Combine(Home, "upod_music4");
        /// <summary>The title of sm1001 as the YouTube and FC2 downloaders clean it.</summary>
        public const string Title1 = "春の桜： 東京／京都 ”花見” & 散歩？";
        public readonly string Tmp = Path.Combine(Home, "t", Guid.NewGuid().ToString("N"));
        public readonly string Itunes, Library;

        static Fixture()
        {
            // The same connection limit that src/App.config gives VideoGetter.exe: FormMain leaves
            // its responses open, and Mono holds a response's connection until it is closed.
            System.Net.ServicePointManager.DefaultConnectionLimit = 1000;
            // Mono throws on a control handle touched from another thread: the queue's worker
            // must reach the window only through its thread.
            Control.CheckForIllegalCrossThreadCalls = true;
            Modal.StartJanitor();
        }

        protected Fixture()
        {
            if (Directory.Exists(Doc))
            {
                Directory.Delete(Doc, true);
            }
            File.Delete(Path.Combine(Home, ".wininet", "cookies.txt"));
            Itunes = Directory.CreateDirectory(Path.Combine(Tmp, "itunes")).FullName;
            Library = Path.Combine(Tmp, "library");
            Environment.SetEnvironmentVariable("ITUNES_LIBRARY", Library);
            Environment.SetEnvironmentVariable("UPDATE_DIR", Path.Combine(Tmp, "update"));
            Environment.SetEnvironmentVariable("MTP_DEVICE", null);
        }

        public virtual void Dispose()
        {
            Directory.Delete(Tmp, true);
        }

        /// <summary>Writes settings.ini as 設定ToolStripMenuItem_Click does (IDs, passwords and volume encrypted).</summary>
        public void WriteSettings(bool nico = false, string fc2 = "", string fc2Pw = "", string homepage = "0")
        {
            Func<string, string> enc = s => s.Length == 0 ? "" : FormMain.EncryptString(s, Key);
            Directory.CreateDirectory(Doc);
            File.WriteAllText(Path.Combine(Doc, "settings.ini"), "[general]\nitunes_pass=" + Itunes
                + "\nn_id=" + enc(nico ? "user@example.com" : "") + "\nn_pw=" + enc(nico ? "nicopass" : "")
                + "\nf_id=" + enc(fc2) + "\nf_pw=" + enc(fc2Pw) + "\nVolumeCnt=" + enc("5")
                + "\nhomepage=" + homepage + "\nvcodec=1\nhanten=1\nwebm=1\n");
        }

        /// <summary>"codec_type,width,height" of each stream (an MPEG-TS lists them twice: once), sorted, joined by spaces ("" when ffprobe can't read it).</summary>
        public static string Streams(string file)
        {
            var info = new ProcessStartInfo("ffprobe", "-v error -show_entries stream=codec_type,width,height -of csv=p=0 \"" + file + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return string.Join(" ", output.Split('\n').Select(l => l.Trim().TrimEnd(',')).Where(l => l.Length > 0).Distinct().OrderBy(l => l));
            }
        }
    }

    /// <summary>
    /// The main window, created and shown as Main does (Show raises Load and Shown), closed again on
    /// Dispose. Dispose also lets go of the single-start mutex that Load takes on this thread.
    /// </summary>
    internal sealed class Window : IDisposable
    {
        public readonly FormMain Form = new FormMain();

        public Window()
        {
            try
            {
                Form.Show();
                Application.DoEvents();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public AxWebBrowser Browser
        {
            get { return Get<AxWebBrowser>("axWebBrowser1"); }
        }

        public ListView Queue
        {
            get { return Get<ListView>("listViewList"); }
        }

        public ListView Log
        {
            get { return Get<ListView>("listViewLog"); }
        }

        public string Status
        {
            get { return Get<Label>("lblStatus").Text; }
        }

        public T Get<T>(string field)
        {
            return Ref.Field<T>(Form, field);
        }

        public object Call(string name, params object[] args)
        {
            return Ref.Call(Form, name, args);
        }

        /// <summary>Clicks a button or a menu item of the window.</summary>
        public void Click(string control)
        {
            object c = Get<object>(control);
            if (c is ToolStripItem)
            {
                ((ToolStripItem)c).PerformClick();
            }
            else
            {
                ((Button)c).PerformClick();
            }
            Application.DoEvents();
        }

        /// <summary>Types url into the address box and presses Enter.</summary>
        public void Browse(string url)
        {
            Get<TextBox>("txtURL").Text = url;
            Call("txtURL_KeyPress", Get<TextBox>("txtURL"), new KeyPressEventArgs('\r'));
        }

        /// <summary>Opens url, then picks item from the 動画取得 (or 音楽取得) menu, as a user does.</summary>
        public void Get(string url, string item, string button = "btnGetMovie")
        {
            Browse(url);
            Click(button);
            Click(item);
            Get<ContextMenuStrip>(button == "btnGetMovie" ? "contextMenuStripMovieGet" : "contextMenuStripMusicGet").Close();
        }

        /// <summary>
        /// Queues url as ToFileToolStripMenuItem_Click does once its save dialog has answered path,
        /// with convtype what the handler makes of the dialog's FilterIndex (the index itself; for
        /// tags 50 and 60: 4, 14, 15 or 16), and starts the queue the same way.
        /// </summary>
        public void GetToFile(string url, PageType site, string tag, int convtype, string path)
        {
            Browse(url);
            Call("AddList", url, (int)site, Call("MakeID2ConvertType", tag, convtype), path,
                Call("MakeID2Usage", tag), Call("MakeID2Asspect", tag), Call("MakeID2Quality", tag));
            Start();
        }

        /// <summary>Runs doConvert as the menu handlers do: BeginInvoke of doConvertDelegate.</summary>
        public void Start()
        {
            Type type = typeof(FormMain).GetNestedType("doConvertDelegate", BindingFlags.NonPublic);
            Delegate run = Delegate.CreateDelegate(type, Form, "doConvert");
            type.GetMethod("BeginInvoke").Invoke(run, new object[] { null, null });
        }

        /// <summary>
        /// Waits until the queue is empty and upod_music4.log holds logged lines: doConvert removes a
        /// finished row first and logs it last.
        /// </summary>
        public void WaitQueue(int logged = 1, int seconds = 120)
        {
            string log = Path.Combine(Fixture.Doc, "upod_music4.log");
            Func<int> lines = () => File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            Assert.True(Ref.WaitFor(() => Queue.Items.Count == 0 && lines() == logged, seconds), "queue still busy: " + Status);
        }

        public void Dispose()
        {
            var mutex = Ref.Field<Mutex>(typeof(FormMain), "mutex");
            try
            {
                mutex?.ReleaseMutex();
            }
            catch (ApplicationException)
            {
                // Not held by this thread.
            }
            Form.Dispose();
        }
    }

    /// <summary>Answers modal dialogs from a background thread, as a user would.</summary>
    internal static class Modal
    {
        /// <summary>Starts the janitor: a dialog nobody answers would hang the run, so it is closed after a minute.</summary>
        public static void StartJanitor()
        {
            var janitor = new Thread(() =>
            {
                var seen = new Dictionary<Form, DateTime>();
                while (true)
                {
                    Thread.Sleep(1000);
                    foreach (Form f in OpenDialogs())
                    {
                        if (!seen.ContainsKey(f))
                        {
                            seen[f] = DateTime.Now;
                        }
                        else if (DateTime.Now - seen[f] > TimeSpan.FromSeconds(60))
                        {
                            Console.WriteLine("Closing an unanswered dialog: " + f.GetType().Name + " " + Text(f));
                            try
                            {
                                f.BeginInvoke((MethodInvoker)(() => f.DialogResult = DialogResult.Cancel));
                            }
                            catch (Exception e)
                            {
                                Console.WriteLine(e.Message); // closed meanwhile
                            }
                        }
                    }
                }
            });
            janitor.IsBackground = true;
            janitor.Start();
        }

        private static List<Form> OpenDialogs()
        {
            try
            {
                return Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList();
            }
            catch (InvalidOperationException)
            {
                return new List<Form>(); // the collection changed while read
            }
        }

        /// <summary>The text of a message box, else the form's caption.</summary>
        private static string Text(Form f)
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text != null ? (string)text.GetValue(f) : f.Text;
        }

        /// <summary>
        /// Waits for a modal dialog whose type is named typeName (MessageBoxForm for a message box),
        /// runs answer on it on its own thread, and gives its text; null when none came in time.
        /// </summary>
        public static Task<string> Answer(string typeName, Action<Form> answer, int seconds = 60)
        {
            return Task.Factory.StartNew(() =>
            {
                DateTime end = DateTime.Now.AddSeconds(seconds);
                while (DateTime.Now < end)
                {
                    Form f = OpenDialogs().FirstOrDefault(d => d.GetType().Name == typeName);
                    if (f != null)
                    {
                        string text = null;
                        f.Invoke((MethodInvoker)(() =>
                        {
                            text = Text(f);
                            answer(f);
                        }));
                        return text;
                    }
                    Thread.Sleep(100);
                }
                return null;
            }, TaskCreationOptions.LongRunning);
        }

        /// <summary>Answers the next message box with result.</summary>
        public static Task<string> MessageBox(DialogResult result)
        {
            return Answer("MessageBoxForm", f => f.DialogResult = result);
        }
    }

    /// <summary>
    /// Device folders at the drive root "/" (Directory.GetLogicalDrives() gives only "/"): makes the
    /// ones named, and on Dispose removes every device folder that was not there before.
    /// </summary>
    internal sealed class Drive : IDisposable
    {
        private static readonly string[] Watched = { "/PSP", "/MP_ROOT", "/MPE_ROOT", "/VIDEO", "/MUSIC", "/Android", "/Video", "/media/audio", "/media" };
        private readonly string[] existed = Watched.Where(Directory.Exists).ToArray();

        public Drive(params string[] folders)
        {
            foreach (string folder in folders)
            {
                Directory.CreateDirectory(folder);
            }
        }

        public void Dispose()
        {
            foreach (string folder in Watched.Except(existed).Where(Directory.Exists))
            {
                Directory.Delete(folder, true);
            }
        }
    }

    /// <summary>What a window manager would do here: mark a window active (no window manager runs under Xvfb).</summary>
    internal static class X11
    {
        [DllImport("libX11")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11")]
        private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);

        [DllImport("libX11")]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);

        [DllImport("libX11")]
        private static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, IntPtr[] data, int count);

        [DllImport("libX11")]
        private static extern int XCloseDisplay(IntPtr display);

        /// <summary>Sets the root window's _NET_ACTIVE_WINDOW, which Form.ActiveForm reads (Zero: none).</summary>
        public static void Activate(IntPtr window)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            XChangeProperty(display, XDefaultRootWindow(display), XInternAtom(display, "_NET_ACTIVE_WINDOW", false), (IntPtr)33, 32, 0, new[] { window }, 1);
            XCloseDisplay(display);
        }

        /// <summary>Posts a window message to hwnd through Mono's window-system driver.</summary>
        public static void Post(IntPtr hwnd, int message)
        {
            Assembly forms = typeof(Form).Assembly;
            Type msg = forms.GetType("System.Windows.Forms.Msg");
            forms.GetType("System.Windows.Forms.XplatUI")
                .GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { hwnd, Enum.ToObject(msg, message), IntPtr.Zero, IntPtr.Zero });
        }
    }
}

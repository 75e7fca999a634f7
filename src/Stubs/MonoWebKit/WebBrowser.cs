// Stand-in for the browser engine that Mono's System.Windows.Forms.WebBrowser lacks here (Debian
// ships no libgluezilla, so its own engine leaves Document null). It draws nothing.
//
// Mono.WebBrowser.Manager loads it when MONO_BROWSER_ENGINE=webkit, through
// Assembly.LoadWithPartialName("mono-webkit").CreateInstance("Mono.WebKit.WebBrowser"). A page is
// loaded at once: Navigation.Go reads the file (or makes an empty document) and raises LoadStarted,
// LoadCommited and LoadFinished before it returns, all with the same absolute uri, so WinForms'
// Document is usable right after Navigate and WebBrowser.Url equals the DocumentCompleted uri.
// Paths are taken relative to the program folder, "\MyHTML\a.html" included; a missing file gives
// an empty document. Reload keeps the current content (what Document.Write put there included) but
// builds fresh nodes, so handlers attached to the old nodes are gone, as after a real reload.

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public sealed class WebBrowser : IWebBrowser
    {
        DomDocument document;
        readonly Navigator navigation;
        readonly DomWindow window;

        public WebBrowser()
        {
            navigation = new Navigator(this);
            window = new DomWindow(this);
        }

        public bool Initialized { get; private set; }
        public IWindow Window => window;
        public IDocument Document => document;
        public bool Offline { get; set; }
        public INavigation Navigation => navigation;

        public bool Load(IntPtr handle, int width, int height)
        {
            Initialized = true;
            return true;
        }

        public void Shutdown() { Initialized = false; }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void ExecuteScript(string script) { }

        // WinForms calls Render(byte[]) from its LoadFinished handler for DocumentStream: the
        // content replaces the current document without new load events.
        public void Render(byte[] data) => Render(Decode(data ?? new byte[0]));

        public void Render(string html)
        {
            if (document == null) document = new DomDocument(this, "about:blank");
            document.Load(html);
        }

        public void Render(string html, string uri, string contentType)
        {
            string path;
            LoadPage(Resolve(uri, out path), html, null);
        }

#pragma warning disable 67 // events of a real engine that this one never raises
        public event NodeEventHandler KeyDown;
        public event NodeEventHandler KeyPress;
        public event NodeEventHandler KeyUp;
        public event NodeEventHandler MouseClick;
        public event NodeEventHandler MouseDoubleClick;
        public event NodeEventHandler MouseDown;
        public event NodeEventHandler MouseEnter;
        public event NodeEventHandler MouseLeave;
        public event NodeEventHandler MouseMove;
        public event NodeEventHandler MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event ProgressChangedEventHandler ProgressChanged;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;
#pragma warning restore 67
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event LoadFinishedEventHandler LoadFinished;

        internal DomDocument CurrentDocument => document;

        // Makes html the document at uri and raises the three load events, synchronously.
        internal void LoadPage(string uri, string html, string docType)
        {
            var started = new LoadStartedEventArgs(uri, "");
            LoadStarted?.Invoke(this, started);
            if (started.Cancel) return;
            window.Raise("unload");
            var doc = new DomDocument(this, uri);
            doc.Load(docType == null ? html : "<!DOCTYPE " + docType + ">" + html);
            document = doc;
            LoadCommited?.Invoke(this, new LoadCommitedEventArgs(uri));
            window.Raise("load");
            LoadFinished?.Invoke(this, new LoadFinishedEventArgs(uri));
        }

        internal void Open(string uri, string path) => LoadPage(uri, ReadPage(path), null);

        internal void Reload()
        {
            if (document == null) { Open("about:blank", null); return; }
            var root = document.DocumentElement;
            LoadPage(document.UrlString, root == null ? "" : root.OuterHTML, document.DocTypeName);
        }

        // Turns what Navigate was given into an absolute uri, and the local file for it (null when
        // there is none: about:blank, http:...). Backslashes become slashes; a path, rooted or not,
        // is taken relative to the program folder (a rooted one that exists only as an absolute
        // path is used as it is).
        internal static string Resolve(string url, out string path)
        {
            path = null;
            string s = (url ?? "").Trim();
            if (s.Length == 0 || s.Equals("about:blank", StringComparison.OrdinalIgnoreCase)) return "about:blank";
            if (Regex.IsMatch(s, "^[A-Za-z][A-Za-z0-9+.-]+:"))
            {
                Uri uri;
                if (!Uri.TryCreate(s, UriKind.Absolute, out uri)) return "about:blank";
                if (uri.IsFile) path = uri.LocalPath;
                return uri.AbsoluteUri;
            }
            string p = s.Replace('\\', '/');
            if (p.Length >= 2 && p[1] == ':' && char.IsLetter(p[0])) p = p.Substring(2); // "C:/..."
            string full = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, p.TrimStart('/'));
            if (p.StartsWith("/") && !File.Exists(full) && File.Exists(p)) full = p;
            try
            {
                full = Path.GetFullPath(full);
                string result = new Uri(full).AbsoluteUri;
                path = full;
                return result;
            }
            catch (UriFormatException) { return "about:blank"; }
            catch (ArgumentException) { return "about:blank"; }
            catch (NotSupportedException) { return "about:blank"; }
        }

        static string ReadPage(string path)
        {
            try
            {
                return path != null && File.Exists(path) ? Decode(File.ReadAllBytes(path)) : "";
            }
            catch (IOException) { return ""; }
            catch (UnauthorizedAccessException) { return ""; }
        }

        // A byte order mark wins, then strict UTF-8, then a charset named in the page, then the
        // system default.
        static string Decode(byte[] data)
        {
            if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
                return Encoding.UTF8.GetString(data, 3, data.Length - 3);
            if (data.Length >= 2 && data[0] == 0xFF && data[1] == 0xFE)
                return Encoding.Unicode.GetString(data, 2, data.Length - 2);
            if (data.Length >= 2 && data[0] == 0xFE && data[1] == 0xFF)
                return Encoding.BigEndianUnicode.GetString(data, 2, data.Length - 2);
            try { return new UTF8Encoding(false, true).GetString(data); }
            catch (DecoderFallbackException) { }
            var m = Regex.Match(Encoding.GetEncoding(28591).GetString(data), "charset\\s*=\\s*[\"']?([A-Za-z0-9_.:-]+)", RegexOptions.IgnoreCase);
            if (m.Success)
            {
                try { return Encoding.GetEncoding(m.Groups[1].Value).GetString(data); }
                catch (ArgumentException) { }
                catch (NotSupportedException) { }
            }
            return Encoding.Default.GetString(data);
        }
    }

    internal sealed class Navigator : INavigation
    {
        readonly WebBrowser browser;
        readonly List<KeyValuePair<string, string>> history = new List<KeyValuePair<string, string>>(); // uri, path
        int index = -1;

        internal Navigator(WebBrowser browser) { this.browser = browser; }

        public bool CanGoBack => index > 0;
        public bool CanGoForward => index < history.Count - 1;
        public int HistoryCount => history.Count;

        public bool Back()
        {
            if (!CanGoBack) return false;
            Go(-1, true);
            return true;
        }

        public bool Forward()
        {
            if (!CanGoForward) return false;
            Go(1, true);
            return true;
        }

        public void Home() => Go("about:blank");
        public void Reload() => browser.Reload();
        public void Reload(ReloadOption option) => browser.Reload();
        public void Stop() { }
        public void Go(int index) => Go(index, false);

        public void Go(int index, bool relative)
        {
            int target = relative ? this.index + index : index;
            if (target < 0 || target >= history.Count) return;
            this.index = target;
            browser.Open(history[target].Key, history[target].Value);
        }

        public void Go(string url) => Go(url, LoadFlags.None);

        public void Go(string url, LoadFlags flags)
        {
            string path;
            string uri = WebBrowser.Resolve(url, out path);
            var entry = new KeyValuePair<string, string>(uri, path);
            if ((flags & LoadFlags.ReplaceHistory) != 0 && index >= 0)
                history[index] = entry;
            else if ((flags & LoadFlags.BypassHistory) == 0)
            {
                history.RemoveRange(index + 1, history.Count - index - 1);
                history.Add(entry);
                index = history.Count - 1;
            }
            browser.Open(uri, path);
        }
    }

    internal sealed class DomWindow : IWindow
    {
        readonly WebBrowser browser;
        readonly Dictionary<string, EventHandler> handlers = new Dictionary<string, EventHandler>();

        internal DomWindow(WebBrowser browser) { this.browser = browser; }

        public IDocument Document => browser.CurrentDocument;
        public IWindowCollection Frames => new WindowCollection();
        public string Name { get; set; } = "";
        public IWindow Parent => null;
        public string StatusText => "";
        public IWindow Top => this;
        public IHistory History => new DomHistory(browser.Navigation);

        static string Key(string name)
        {
            string key = (name ?? "").Trim().ToLowerInvariant();
            return key.StartsWith("on") ? key.Substring(2) : key;
        }

        public void AttachEventHandler(string eventName, EventHandler handler)
        {
            EventHandler old;
            handlers.TryGetValue(Key(eventName), out old);
            handlers[Key(eventName)] = old + handler;
        }

        public void DetachEventHandler(string eventName, EventHandler handler)
        {
            EventHandler old;
            if (handlers.TryGetValue(Key(eventName), out old)) handlers[Key(eventName)] = old - handler;
        }

        internal void Raise(string key)
        {
            EventHandler handler;
            if (handlers.TryGetValue(key, out handler) && handler != null) handler(this, EventArgs.Empty);
        }

        public event EventHandler Load { add { AttachEventHandler("load", value); } remove { DetachEventHandler("load", value); } }
        public event EventHandler Unload { add { AttachEventHandler("unload", value); } remove { DetachEventHandler("unload", value); } }
        public event EventHandler OnFocus { add { AttachEventHandler("focus", value); } remove { DetachEventHandler("focus", value); } }
        public event EventHandler OnBlur { add { AttachEventHandler("blur", value); } remove { DetachEventHandler("blur", value); } }
        public event EventHandler Error { add { AttachEventHandler("error", value); } remove { DetachEventHandler("error", value); } }
        public event EventHandler Scroll { add { AttachEventHandler("scroll", value); } remove { DetachEventHandler("scroll", value); } }

        public void Focus() { }
        public void Open(string url) => browser.Navigation.Go(url);
        public void ScrollTo(int x, int y) { }
    }

    internal sealed class DomHistory : IHistory
    {
        readonly INavigation navigation;

        internal DomHistory(INavigation navigation) { this.navigation = navigation; }

        public int Count => navigation.HistoryCount;
        public void Back(int count) => navigation.Go(-count, true);
        public void Forward(int count) => navigation.Go(count, true);
        public void GoToIndex(int index) => navigation.Go(index);
        public void GoToUrl(string url) => navigation.Go(url);
    }
}

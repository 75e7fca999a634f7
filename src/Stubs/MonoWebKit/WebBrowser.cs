// Stand-in for the browser engine that Mono's System.Windows.Forms.WebBrowser lacks here (Debian
// ships no libgluezilla, so its own engine leaves Document null). It draws nothing.
//
// Mono.WebBrowser.Manager loads it when MONO_BROWSER_ENGINE=webkit, through
// Assembly.LoadWithPartialName("mono-webkit").CreateInstance("Mono.WebKit.WebBrowser"). A page is
// loaded at once: Navigation.Go reads the file (or makes an empty document) and raises LoadStarted,
// LoadCommited and LoadFinished before it returns, all with the same absolute uri, so WinForms'
// Document is usable right after Navigate and WebBrowser.Url equals the DocumentCompleted uri.
// "about:blank" is an empty document; anything else is a path taken relative to the program folder,
// "\MyHTML\a.html" included, and a missing file gives an empty document. Reload keeps the current
// content (what Document.Write put there included) but builds fresh nodes, so handlers attached to
// the old nodes are gone, as after a real reload. There is no history, window or script; members
// nothing here needs return plain defaults and never throw.

using System;
using System.IO;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public sealed class WebBrowser : IWebBrowser
    {
        DomDocument document;
        readonly Navigator navigation;

        public WebBrowser() { navigation = new Navigator(this); }

        public bool Initialized => false;
        public IWindow Window => null;
        public IDocument Document => document;
        public bool Offline { get { return false; } set { } }
        public INavigation Navigation => navigation;

        public bool Load(IntPtr handle, int width, int height) => true;
        public void Shutdown() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void ExecuteScript(string script) { }
        public void Render(byte[] data) { }
        public void Render(string html) { }
        public void Render(string html, string uri, string contentType) { }

        public event NodeEventHandler KeyDown { add { } remove { } }
        public event NodeEventHandler KeyPress { add { } remove { } }
        public event NodeEventHandler KeyUp { add { } remove { } }
        public event NodeEventHandler MouseClick { add { } remove { } }
        public event NodeEventHandler MouseDoubleClick { add { } remove { } }
        public event NodeEventHandler MouseDown { add { } remove { } }
        public event NodeEventHandler MouseEnter { add { } remove { } }
        public event NodeEventHandler MouseLeave { add { } remove { } }
        public event NodeEventHandler MouseMove { add { } remove { } }
        public event NodeEventHandler MouseUp { add { } remove { } }
        public event EventHandler Focus { add { } remove { } }
        public event CreateNewWindowEventHandler CreateNewWindow { add { } remove { } }
        public event AlertEventHandler Alert { add { } remove { } }
        public event ProgressChangedEventHandler ProgressChanged { add { } remove { } }
        public event StatusChangedEventHandler StatusChanged { add { } remove { } }
        public event SecurityChangedEventHandler SecurityChanged { add { } remove { } }
        public event ContextMenuEventHandler ContextMenuShown { add { } remove { } }
        public event NavigationRequestedEventHandler NavigationRequested { add { } remove { } }
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event LoadFinishedEventHandler LoadFinished;

        // Makes html the document at uri and raises the three load events, synchronously.
        void LoadPage(string uri, string html)
        {
            LoadStarted?.Invoke(this, new LoadStartedEventArgs(uri, ""));
            document = new DomDocument(uri, html);
            LoadCommited?.Invoke(this, new LoadCommitedEventArgs(uri));
            LoadFinished?.Invoke(this, new LoadFinishedEventArgs(uri));
        }

        // Backslashes become slashes; a path, rooted or not, is taken relative to the program folder.
        internal void Open(string url)
        {
            if (url == "about:blank") { LoadPage(url, ""); return; }
            string path = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, url.Replace('\\', '/').TrimStart('/')));
            LoadPage(new Uri(path).AbsoluteUri, File.Exists(path) ? File.ReadAllText(path) : "");
        }

        internal void Reload()
        {
            if (document != null) LoadPage(document.Url, document.Root.OuterHTML);
        }
    }

    // Only Go(url) and Reload do anything: there is no history.
    internal sealed class Navigator : INavigation
    {
        readonly WebBrowser browser;

        internal Navigator(WebBrowser browser) { this.browser = browser; }

        public bool CanGoBack => false;
        public bool CanGoForward => false;
        public int HistoryCount => 0;
        public bool Back() => false;
        public bool Forward() => false;
        public void Home() { }
        public void Reload() => browser.Reload();
        public void Reload(ReloadOption option) => browser.Reload();
        public void Stop() { }
        public void Go(int index) { }
        public void Go(int index, bool relative) { }
        public void Go(string url) => browser.Open(url);
        public void Go(string url, LoadFlags flags) => browser.Open(url);
    }
}

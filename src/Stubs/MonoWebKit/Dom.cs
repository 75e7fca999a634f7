// Stand-in for the browser engine: the DOM that Mono.WebKit.WebBrowser hands to Mono's
// System.Windows.Forms.WebBrowser. It draws nothing. Elements keep their tag and attributes as
// written, so OuterHTML gives back the markup (attribute quoting included); there is no CSS and
// no script. What works: Document.Write, GetElementsByTagName, GetElementById and Body on the
// document; GetAttribute, SetAttribute, Style and OuterHTML on an element; the Click and OnBlur events, raised
// by FireEvent on the node itself. Members that nothing here needs return plain defaults and
// never throw.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    /// <summary>
    /// Base for elements and the document. It holds only the Click and OnBlur handlers. The INode
    /// tree members return null, so code in this file walks the tree through DomElement.Kids and
    /// Tree() instead.
    /// </summary>
    internal abstract class DomNode : INode
    {
        /// <summary>
        /// Backing delegates for Click and OnBlur. Handlers combine with +=, so several run in the
        /// order they were added, and FireEvent reads these fields directly.
        /// </summary>
        NodeEventHandler click, blur;

        public IAttributeCollection Attributes => null;
        public INodeList ChildNodes => null;
        public INode FirstChild => null;
        public INode LastChild => null;
        public INode Next => null;
        public INode Previous => null;
        public INode Parent => null;
        public IDocument Owner => null;
        public abstract string LocalName { get; }
        public abstract NodeType Type { get; }
        public string Value { get { return null; } set { } }
        public IntPtr AccessibleObject => IntPtr.Zero;

        public INode InsertBefore(INode newChild, INode refChild) => null;
        public INode ReplaceChild(INode newChild, INode oldChild) => null;
        public INode RemoveChild(INode child) => null;
        public INode AppendChild(INode child) => null;

        public void AttachEventHandler(string eventName, EventHandler handler) { }
        public void DetachEventHandler(string eventName, EventHandler handler) { }
        public void AttachEventHandler(string eventName, Delegate handler) { }
        public void DetachEventHandler(string eventName, Delegate handler) { }

        // "click"/"onclick" and "blur"/"onblur" raise Click and OnBlur on this node; nothing bubbles.
        public void FireEvent(string eventName)
        {
            // A null name becomes "" and matches nothing. For example, " OnClick " trims and
            // lowercases to "onclick", then loses its prefix and becomes "click".
            string key = (eventName ?? "").Trim().ToLowerInvariant();
            if (key.StartsWith("on")) key = key.Substring(2);
            // Any other name picks no handler, so FireEvent("focus") does nothing even though an
            // OnFocus event exists.
            var handler = key == "click" ? click : key == "blur" ? blur : null;
            // The node itself is both the sender and the node carried in NodeEventArgs.
            handler?.Invoke(this, new NodeEventArgs(this));
        }

        public event NodeEventHandler Click { add { click += value; } remove { click -= value; } }
        public event NodeEventHandler OnBlur { add { blur += value; } remove { blur -= value; } }
        /// <summary>
        /// These events accept and drop handlers, so subscribing to them never fails, but they
        /// never fire.
        /// </summary>
        public event NodeEventHandler DoubleClick { add { } remove { } }
        public event NodeEventHandler KeyDown { add { } remove { } }
        public event NodeEventHandler KeyPress { add { } remove { } }
        public event NodeEventHandler KeyUp { add { } remove { } }
        public event NodeEventHandler MouseDown { add { } remove { } }
        public event NodeEventHandler MouseEnter { add { } remove { } }
        public event NodeEventHandler MouseLeave { add { } remove { } }
        public event NodeEventHandler MouseMove { add { } remove { } }
        public event NodeEventHandler MouseOver { add { } remove { } }
        public event NodeEventHandler MouseUp { add { } remove { } }
        public event NodeEventHandler OnFocus { add { } remove { } }
    }

    // An attribute as written: Raw is the value as it stands in the markup (null for a bare
    // attribute such as "disabled"), Quote is '"', '\'' or '\0' for an unquoted value.
    internal sealed class Attr
    {
        internal string Name;
        internal string Raw;
        internal char Quote;

        /// <summary>
        /// Entities are decoded on read, so Raw "a&amp;amp;b" reads as "a&amp;b". A bare attribute,
        /// where Raw is null, reads as "".
        /// </summary>
        internal string Value => WebUtility.HtmlDecode(Raw ?? "");

        internal void SetValue(string value)
        {
            // A bare or unquoted attribute gets double quotes, so a value containing spaces is
            // written back as one attribute.
            if (Quote == '\0') Quote = '"';
            // The & is escaped first so that the &quot; or &#39; added next is not escaped again.
            // With Quote '"', the value say "hi" & go becomes say &quot;hi&quot; &amp; go, and
            // Value decodes it back.
            Raw = (value ?? "").Replace("&", "&amp;").Replace(Quote.ToString(), Quote == '"' ? "&quot;" : "&#39;");
        }
    }

    internal sealed class DomElement : DomNode, IElement
    {
        /// <summary>
        /// Keeps the name's case as written so OuterHTML reproduces it; LocalName lowercases it for
        /// comparisons.
        /// </summary>
        internal readonly string WrittenName;
        /// <summary>
        /// Attributes in the order written. The parser can add duplicates; Find returns the first
        /// one.
        /// </summary>
        internal readonly List<Attr> Attrs = new List<Attr>();
        internal readonly List<object> Kids = new List<object>(); // DomElement, or string: text as written
        internal bool SelfClosed; // written as <tag ... />

        internal DomElement(string name) { WrittenName = name; }

        /// <summary>
        /// For example, "DIV" gives "div". The parser, IsVoid and GetElementsByTagName all compare
        /// against this lowercased name.
        /// </summary>
        public override string LocalName => WrittenName.ToLowerInvariant();
        public override NodeType Type => NodeType.Element;
        public string TagName => "";
        public IElementCollection All => new ElementList();
        public IElementCollection Children => new ElementList();

        public int ClientWidth => 0;
        public int ClientHeight => 0;
        public int ScrollHeight => 0;
        public int ScrollWidth => 0;
        public int ScrollLeft { get { return 0; } set { } }
        public int ScrollTop { get { return 0; } set { } }
        public int OffsetHeight => 0;
        public int OffsetWidth => 0;
        public int OffsetLeft => 0;
        public int OffsetTop => 0;
        public IElement OffsetParent => null;
        public string InnerText { get { return ""; } set { } }
        public string InnerHTML { get { return ""; } set { } }
        public string OuterText { get { return ""; } set { } }
        public int TabIndex { get { return 0; } set { } }
        public bool Disabled { get { return false; } set { } }
        public Stream ContentStream => null;

        public string OuterHTML
        {
            // The markup is rebuilt from Attrs and Kids on every read, so a SetAttribute shows up
            // at once. Assigning to it does nothing.
            get { var sb = new StringBuilder(); WriteTo(sb); return sb.ToString(); }
            set { }
        }

        public string Style
        {
            // Returns the raw style attribute, decoded; no CSS is parsed. Setting it replaces the
            // whole attribute.
            get { return GetAttribute("style"); }
            set { SetAttribute("style", value); }
        }

        public IElement AppendChild(IElement child) => null;
        public void Blur() { }
        public void Focus() { }
        public bool HasAttribute(string name) => false;
        public void SetAttribute(string name, string value)
        {
            // Matches case-insensitively, so setting "Style" on an element written with
            // style="..." updates that attribute and keeps its written name.
            var attr = Find(name);
            // A new attribute is appended, so existing attributes keep their written order in
            // OuterHTML.
            if (attr == null) Attrs.Add(attr = new Attr { Name = name });
            attr.SetValue(value);
        }
        public IElementCollection GetElementsByTagName(string id) => new ElementList();
        public void ScrollIntoView(bool alignWithTop) { }

        internal Attr Find(string name) =>
            Attrs.Find(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));

        // A missing attribute reads as "", as in IE, so code like element.Name.Contains(..) holds.
        public string GetAttribute(string name) => Find(name)?.Value ?? "";

        // This element and all elements below it, in document order.
        internal IEnumerable<DomElement> Tree()
        {
            // Pre-order walk that yields only elements and skips text kids. Its recursion depth
            // equals the nesting depth.
            yield return this;
            foreach (var kid in Kids.OfType<DomElement>())
                foreach (var el in kid.Tree()) yield return el;
        }

        void WriteTo(StringBuilder sb)
        {
            sb.Append('<').Append(WrittenName);
            foreach (var attr in Attrs)
            {
                sb.Append(' ').Append(attr.Name);
                // A bare attribute is written as its name only.
                if (attr.Raw == null) continue;
                // An unquoted value is written without quotes, as it was read.
                string quote = attr.Quote == '\0' ? "" : attr.Quote.ToString();
                sb.Append('=').Append(quote).Append(attr.Raw).Append(quote);
            }
            // A self-closed element writes no kids and no end tag. The parser never opens such an
            // element, so it has no kids to lose.
            if (SelfClosed) { sb.Append(" />"); return; }
            sb.Append('>');
            // Void elements such as input or br get no end tag.
            if (HtmlParser.IsVoid(LocalName)) return;
            foreach (var kid in Kids)
            {
                // Text is appended exactly as written. It was never decoded, so writing it without
                // escaping gives back the original markup.
                if (kid is DomElement) ((DomElement)kid).WriteTo(sb);
                else sb.Append(kid);
            }
            sb.Append("</").Append(WrittenName).Append('>');
        }
    }

    internal sealed class DomDocument : DomNode, IDocument
    {
        readonly string url;
        /// <summary>
        /// Replaced as a whole by Write. Nodes from the earlier content, and any handlers on them,
        /// no longer belong to this document.
        /// </summary>
        internal DomElement Root; // <html> holding <head> and <body>

        internal DomDocument(string url, string html)
        {
            this.url = url;
            // Parsing happens at construction, so Root, and therefore Body, exist before the load
            // events are raised.
            Write(html);
        }

        public override string LocalName => "#document";
        public override NodeType Type => NodeType.Document;
        public string Url => url;
        public IElement DocumentElement => Root;
        /// <summary>
        /// ParseDocument always adds head and then body, so index 1 is always the body.
        /// </summary>
        public IElement Body => (DomElement)Root.Kids[1]; // HtmlParser.ParseDocument puts it there

        // Replaces the whole content with the parsed html.
        public void Write(string text) => Root = HtmlParser.ParseDocument(text);

        /// <summary>
        /// Case-insensitive, so "INPUT" finds &lt;input&gt; and &lt;Input&gt;. The root itself is
        /// included, and each call builds a new list.
        /// </summary>
        public IElementCollection GetElementsByTagName(string id) =>
            new ElementList(Root.Tree().Where(el => string.Equals(el.LocalName, id, StringComparison.OrdinalIgnoreCase)));

        /// <summary>
        /// Compares the decoded id exactly and case-sensitively, returning the first match in
        /// document order. Elements without an id give null from Find, which never equals a
        /// non-null id.
        /// </summary>
        public IElement GetElementById(string id) =>
            id == null ? null : Root.Tree().FirstOrDefault(el => el.Find("id")?.Value == id);

        public IElement Active => null;
        public string ActiveLinkColor { get { return ""; } set { } }
        public string Background { get { return ""; } set { } }
        public string BackColor { get { return ""; } set { } }
        public string ForeColor { get { return ""; } set { } }
        public string LinkColor { get { return ""; } set { } }
        public string VisitedLinkColor { get { return ""; } set { } }
        public string Charset { get { return ""; } set { } }
        public string Cookie { get { return ""; } set { } }
        public string Domain => "";
        public string Title { get { return ""; } set { } }
        public IElementCollection Anchors => new ElementList();
        public IElementCollection Applets => new ElementList();
        public IElementCollection Forms => new ElementList();
        public IElementCollection Images => new ElementList();
        public IElementCollection Links => new ElementList();
        public IDocumentType DocType => null;
        public IDOMImplementation Implementation => null;
        public IStylesheetList Stylesheets => null;
        public IWindow Window => null;

        public event EventHandler LoadStopped { add { } remove { } }

        public IAttribute CreateAttribute(string name) => null;
        public IElement CreateElement(string tagName) => null;
        public IElement GetElement(int x, int y) => null;
        public string InvokeScript(string script) => null;
    }

    // WinForms only enumerates these lists; the typed indexers are defaults.
    internal sealed class ElementList : List<object>, IElementCollection
    {
        internal ElementList() { }
        /// <summary>
        /// Deriving from List&lt;object&gt; lets List's enumerator serve the collection's
        /// enumeration, with each DomElement stored as an object.
        /// </summary>
        internal ElementList(IEnumerable<DomElement> elements) : base(elements) { }

        INode INodeList.this[int index] { get { return null; } set { } }
        /// <summary>
        /// Index access through the interfaces returns null; only enumeration yields the elements.
        /// </summary>
        IElement IElementCollection.this[int index] { get { return null; } set { } }
    }
}

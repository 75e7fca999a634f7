// Stand-in for the browser engine: the DOM that Mono.WebKit.WebBrowser hands to Mono's
// System.Windows.Forms.WebBrowser. It draws nothing. Elements keep their tag and attributes as
// written, so OuterHTML gives back the markup (attribute quoting included); there is no CSS and
// no script. Members that nothing here needs return plain defaults and never throw.

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    internal abstract class DomNode : INode
    {
        internal DomNode ParentNode; // the document too, unlike Parent
        internal readonly List<DomNode> Kids = new List<DomNode>();
        internal DomDocument OwnerDocument;
        readonly Dictionary<string, Delegate> handlers = new Dictionary<string, Delegate>();

        protected DomNode(DomDocument owner) { OwnerDocument = owner; }

        public virtual IAttributeCollection Attributes => new AttributeList(new INode[0]);
        public INodeList ChildNodes => new NodeList(Kids.ToArray());
        // WinForms' HtmlElement casts FirstChild/NextSibling/Parent to IElement, so these four
        // skip text nodes and Parent stops below the document.
        public INode FirstChild => Kids.Find(k => k is DomElement);
        public INode LastChild => Kids.FindLast(k => k is DomElement);
        public INode Next => Sibling(1);
        public INode Previous => Sibling(-1);
        public INode Parent => ParentNode as DomElement;
        public IDocument Owner => OwnerDocument;
        public abstract string LocalName { get; }
        public abstract NodeType Type { get; }
        public virtual string Value { get { return null; } set { } }
        public IntPtr AccessibleObject => IntPtr.Zero;

        INode Sibling(int step)
        {
            if (ParentNode == null) return null;
            var list = ParentNode.Kids;
            for (int i = list.IndexOf(this) + step; i >= 0 && i < list.Count; i += step)
                if (list[i] is DomElement) return list[i];
            return null;
        }

        internal void Insert(DomNode node, int index)
        {
            if (node.ParentNode != null) node.ParentNode.Kids.Remove(node);
            if (index < 0 || index > Kids.Count) index = Kids.Count;
            Kids.Insert(index, node);
            node.ParentNode = this;
        }

        public INode InsertBefore(INode newChild, INode refChild)
        {
            var attr = newChild as DomAttribute;
            if (attr != null) { (this as DomElement)?.SetAttributeNode(attr); return attr; }
            var node = newChild as DomNode;
            if (node == null || node == this) return null;
            Insert(node, refChild == null ? -1 : Kids.IndexOf(refChild as DomNode));
            return node;
        }

        public INode ReplaceChild(INode newChild, INode oldChild)
        {
            var old = oldChild as DomNode;
            if (old == null || !Kids.Contains(old)) return null;
            InsertBefore(newChild, old);
            return RemoveChild(old);
        }

        public INode RemoveChild(INode child)
        {
            var attr = child as DomAttribute;
            if (attr != null) { (this as DomElement)?.Attrs.Remove(attr); return attr; }
            var node = child as DomNode;
            if (node == null || !Kids.Remove(node)) return null;
            node.ParentNode = null;
            return node;
        }

        public INode AppendChild(INode child) => InsertBefore(child, null);

        // DOM events. The INode events and AttachEventHandler share one table keyed by the DOM
        // event name ("click", "blur", ...); FireEvent raises it, and lets it bubble up to the
        // document except for focus, blur, mouseenter and mouseleave.
        static string Key(string name)
        {
            string key = (name ?? "").Trim().ToLowerInvariant();
            return key.StartsWith("on") ? key.Substring(2) : key;
        }

        void Add(string key, Delegate d)
        {
            Delegate old;
            handlers.TryGetValue(key, out old);
            handlers[key] = Delegate.Combine(old, d);
        }

        void Remove(string key, Delegate d)
        {
            Delegate old;
            if (handlers.TryGetValue(key, out old)) handlers[key] = Delegate.Remove(old, d);
        }

        public void AttachEventHandler(string eventName, EventHandler handler) => Add(Key(eventName), handler);
        public void DetachEventHandler(string eventName, EventHandler handler) => Remove(Key(eventName), handler);
        public void AttachEventHandler(string eventName, Delegate handler) => Add(Key(eventName), handler);
        public void DetachEventHandler(string eventName, Delegate handler) => Remove(Key(eventName), handler);

        public void FireEvent(string eventName)
        {
            string key = Key(eventName);
            var args = new NodeEventArgs(this);
            bool bubbles = key != "focus" && key != "blur" && key != "mouseenter" && key != "mouseleave";
            for (DomNode node = this; node != null; node = bubbles ? node.ParentNode : null)
                node.Raise(key, args);
        }

        void Raise(string key, NodeEventArgs args)
        {
            Delegate all;
            if (!handlers.TryGetValue(key, out all) || all == null) return;
            foreach (Delegate d in all.GetInvocationList())
            {
                if (d is NodeEventHandler) ((NodeEventHandler)d)(this, args);
                else if (d is EventHandler) ((EventHandler)d)(this, args);
                else d.DynamicInvoke(this, args);
            }
        }

        public event NodeEventHandler Click { add { Add("click", value); } remove { Remove("click", value); } }
        public event NodeEventHandler DoubleClick { add { Add("dblclick", value); } remove { Remove("dblclick", value); } }
        public event NodeEventHandler KeyDown { add { Add("keydown", value); } remove { Remove("keydown", value); } }
        public event NodeEventHandler KeyPress { add { Add("keypress", value); } remove { Remove("keypress", value); } }
        public event NodeEventHandler KeyUp { add { Add("keyup", value); } remove { Remove("keyup", value); } }
        public event NodeEventHandler MouseDown { add { Add("mousedown", value); } remove { Remove("mousedown", value); } }
        public event NodeEventHandler MouseEnter { add { Add("mouseenter", value); } remove { Remove("mouseenter", value); } }
        public event NodeEventHandler MouseLeave { add { Add("mouseleave", value); } remove { Remove("mouseleave", value); } }
        public event NodeEventHandler MouseMove { add { Add("mousemove", value); } remove { Remove("mousemove", value); } }
        public event NodeEventHandler MouseOver { add { Add("mouseover", value); } remove { Remove("mouseover", value); } }
        public event NodeEventHandler MouseUp { add { Add("mouseup", value); } remove { Remove("mouseup", value); } }
        public event NodeEventHandler OnFocus { add { Add("focus", value); } remove { Remove("focus", value); } }
        public event NodeEventHandler OnBlur { add { Add("blur", value); } remove { Remove("blur", value); } }

        internal abstract void WriteTo(StringBuilder sb);

        internal void CollectElements(List<INode> into, string tagName)
        {
            foreach (var kid in Kids)
            {
                var el = kid as DomElement;
                if (el == null) continue;
                if (tagName == null || tagName == "*" || string.Equals(el.LocalName, tagName, StringComparison.OrdinalIgnoreCase))
                    into.Add(el);
                el.CollectElements(into, tagName);
            }
        }

        internal IElementCollection ElementsByTag(string tagName)
        {
            var list = new List<INode>();
            CollectElements(list, tagName);
            return new ElementList(list);
        }

        internal static string Decode(string raw) => raw == null ? "" : raw.IndexOf('&') < 0 ? raw : WebUtility.HtmlDecode(raw);
    }

    internal sealed class DomText : DomNode
    {
        internal string Raw; // as written, entities undecoded

        internal DomText(DomDocument owner, string raw) : base(owner) { Raw = raw ?? ""; }

        public override string LocalName => "#text";
        public override NodeType Type => NodeType.Text;
        public override string Value
        {
            get { return Decode(Raw); }
            set { Raw = (value ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;"); }
        }

        internal override void WriteTo(StringBuilder sb) => sb.Append(Raw);
    }

    internal sealed class DomAttribute : DomNode, IAttribute
    {
        internal readonly string WrittenName;
        internal string Raw;   // value as written; null for a bare attribute such as "disabled"
        internal char Quote;   // '"', '\'' or '\0' for an unquoted value

        internal DomAttribute(DomDocument owner, string name, string raw, char quote) : base(owner)
        {
            WrittenName = name;
            Raw = raw;
            Quote = quote;
        }

        public string Name => WrittenName.ToLowerInvariant();
        public override string LocalName => Name;
        public override NodeType Type => NodeType.Attribute;
        public override string Value
        {
            get { return Decode(Raw); }
            set
            {
                string v = (value ?? "").Replace("&", "&amp;");
                if (Quote == '\0' && (v.Length == 0 || v.IndexOfAny(new[] { ' ', '\t', '\r', '\n', '"', '\'', '>', '=', '`' }) >= 0))
                    Quote = '"';
                if (Quote == '"') v = v.Replace("\"", "&quot;");
                if (Quote == '\'') v = v.Replace("'", "&#39;");
                Raw = v;
            }
        }

        internal override void WriteTo(StringBuilder sb)
        {
            sb.Append(WrittenName);
            if (Raw == null) return;
            sb.Append('=');
            if (Quote != '\0') sb.Append(Quote);
            sb.Append(Raw);
            if (Quote != '\0') sb.Append(Quote);
        }
    }

    internal sealed class DomElement : DomNode, IElement
    {
        internal readonly string WrittenName;
        internal readonly List<DomAttribute> Attrs = new List<DomAttribute>();
        internal bool SelfClosed; // written as <tag ... />

        internal DomElement(DomDocument owner, string name) : base(owner) { WrittenName = name; }

        public override string LocalName => WrittenName.ToLowerInvariant();
        public override NodeType Type => NodeType.Element;
        public string TagName => WrittenName.ToUpperInvariant();
        public override IAttributeCollection Attributes => new AttributeList(Attrs.ToArray());
        public IElementCollection All => ElementsByTag("*");
        public IElementCollection Children => new ElementList(Kids.FindAll(k => k is DomElement).ToArray());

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

        public string InnerText
        {
            get { var sb = new StringBuilder(); AppendText(this, sb); return sb.ToString(); }
            set { ClearKids(); Insert(new DomText(OwnerDocument, null) { Value = value }, -1); }
        }

        public string InnerHTML
        {
            get { var sb = new StringBuilder(); foreach (var kid in Kids) kid.WriteTo(sb); return sb.ToString(); }
            set { ClearKids(); foreach (var node in HtmlParser.Parse(value, OwnerDocument)) Insert(node, -1); }
        }

        public string OuterText
        {
            get { return InnerText; }
            set { ReplaceSelf(new List<DomNode> { new DomText(OwnerDocument, null) { Value = value } }); }
        }

        public string OuterHTML
        {
            get { var sb = new StringBuilder(); WriteTo(sb); return sb.ToString(); }
            set
            {
                if (ParentNode is DomDocument) ((DomDocument)ParentNode).Load(value);
                else ReplaceSelf(HtmlParser.Parse(value, OwnerDocument));
            }
        }

        public string Style
        {
            get { return GetAttribute("style"); }
            set { SetAttribute("style", value); }
        }

        public int TabIndex
        {
            get { int i; return int.TryParse(GetAttribute("tabindex"), out i) ? i : 0; }
            set { SetAttribute("tabindex", value.ToString()); }
        }

        public bool Disabled
        {
            get { return HasAttribute("disabled"); }
            set { if (value) SetAttribute("disabled", "disabled"); else Attrs.Remove(Find("disabled")); }
        }

        public Stream ContentStream => new MemoryStream(Encoding.UTF8.GetBytes(OuterHTML));

        public IElement AppendChild(IElement child) => (IElement)base.AppendChild(child);

        public void Blur()
        {
            if (OwnerDocument != null && OwnerDocument.ActiveElement == this) OwnerDocument.ActiveElement = null;
            FireEvent("blur");
        }

        public void Focus()
        {
            if (OwnerDocument == null || OwnerDocument.ActiveElement == this) return;
            if (OwnerDocument.ActiveElement != null) OwnerDocument.ActiveElement.Blur();
            OwnerDocument.ActiveElement = this;
            FireEvent("focus");
        }

        DomAttribute Find(string name) =>
            Attrs.Find(a => string.Equals(a.WrittenName, name, StringComparison.OrdinalIgnoreCase));

        public bool HasAttribute(string name) => Find(name) != null;

        // A missing attribute reads as "", as in IE, so code like element.Name.Contains(..) holds.
        public string GetAttribute(string name)
        {
            var attr = Find(name);
            return attr == null ? "" : attr.Value;
        }

        public void SetAttribute(string name, string value)
        {
            if (string.IsNullOrEmpty(name)) return;
            var attr = Find(name);
            if (attr == null) Attrs.Add(attr = new DomAttribute(OwnerDocument, name, null, '"'));
            attr.Value = value;
        }

        internal void SetAttributeNode(DomAttribute attr)
        {
            var old = Find(attr.WrittenName);
            if (old != null) Attrs.Remove(old);
            Attrs.Add(attr);
        }

        public IElementCollection GetElementsByTagName(string id) => ElementsByTag(id);

        public void ScrollIntoView(bool alignWithTop) { }

        void ClearKids()
        {
            foreach (var kid in Kids) kid.ParentNode = null;
            Kids.Clear();
        }

        void ReplaceSelf(List<DomNode> nodes)
        {
            var parent = ParentNode;
            if (parent == null) return;
            int at = parent.Kids.IndexOf(this);
            foreach (var node in nodes) parent.Insert(node, at++);
            parent.RemoveChild(this);
        }

        static void AppendText(DomNode node, StringBuilder sb)
        {
            foreach (var kid in node.Kids)
            {
                if (kid is DomText) sb.Append(kid.Value);
                var el = kid as DomElement;
                if (el != null && el.LocalName != "script" && el.LocalName != "style") AppendText(el, sb);
            }
        }

        internal override void WriteTo(StringBuilder sb)
        {
            sb.Append('<').Append(WrittenName);
            foreach (var attr in Attrs) { sb.Append(' '); attr.WriteTo(sb); }
            if (SelfClosed && Kids.Count == 0) { sb.Append(" />"); return; }
            sb.Append('>');
            if (HtmlParser.IsVoid(LocalName) && Kids.Count == 0) return;
            foreach (var kid in Kids) kid.WriteTo(sb);
            sb.Append("</").Append(WrittenName).Append('>');
        }
    }

    internal sealed class DomDocument : DomNode, IDocument
    {
        readonly WebBrowser browser;
        internal readonly string UrlString;
        internal DomElement ActiveElement;
        internal string DocTypeName;

        internal DomDocument(WebBrowser browser, string url) : base(null)
        {
            this.browser = browser;
            UrlString = url;
            OwnerDocument = this;
        }

        // Replaces the whole content with the parsed html (html/head/body added where missing).
        internal void Load(string html)
        {
            foreach (var kid in Kids) kid.ParentNode = null;
            Kids.Clear();
            ActiveElement = null;
            Insert(HtmlParser.ParseDocument(html, this, out DocTypeName), -1);
        }

        public override string LocalName => "#document";
        public override NodeType Type => NodeType.Document;
        public IElement DocumentElement => Kids.Find(k => k is DomElement) as DomElement;
        public IElement Body => Child(DocumentElement as DomElement, "body");

        static DomElement Child(DomElement parent, string name) =>
            parent == null ? null : parent.Kids.Find(k => k is DomElement && k.LocalName == name) as DomElement;
        public IElement Active => ActiveElement ?? Body;

        public string ActiveLinkColor { get; set; } = "";
        public string Background { get; set; } = "";
        public string BackColor { get; set; } = "";
        public string ForeColor { get; set; } = "";
        public string LinkColor { get; set; } = "";
        public string VisitedLinkColor { get; set; } = "";
        public string Charset { get; set; } = "UTF-8";
        public string Cookie { get; set; } = "";
        public string Domain => "";
        public string Url => UrlString;

        public IElementCollection Anchors => Filter(ElementsByTag("a"), "name");
        public IElementCollection Applets => ElementsByTag("applet");
        public IElementCollection Forms => ElementsByTag("form");
        public IElementCollection Images => ElementsByTag("img");
        public IElementCollection Links
        {
            get
            {
                var all = new List<INode>();
                foreach (IElement el in ElementsByTag("*"))
                    if ((el.TagName == "A" || el.TagName == "AREA") && el.HasAttribute("href")) all.Add(el);
                return new ElementList(all);
            }
        }

        static IElementCollection Filter(IElementCollection elements, string attribute)
        {
            var list = new List<INode>();
            foreach (IElement el in elements) if (el.HasAttribute(attribute)) list.Add(el);
            return new ElementList(list);
        }

        public IDocumentType DocType => DocTypeName == null ? null : new DomDocumentType(this, DocTypeName);
        public IDOMImplementation Implementation => new DomImplementation();
        public IStylesheetList Stylesheets => new StylesheetList();
        public IWindow Window => browser == null ? null : browser.Window;

        public string Title
        {
            get { var title = ElementsByTag("title"); return title.Count > 0 ? ((IElement)title[0]).InnerText : ""; }
            set
            {
                var title = ElementsByTag("title");
                IElement el = title.Count > 0 ? (IElement)title[0] : null;
                if (el == null)
                {
                    var head = Child(DocumentElement as DomElement, "head");
                    if (head == null) return;
                    el = head.AppendChild(CreateElement("title"));
                }
                el.InnerText = value;
            }
        }

        public event EventHandler LoadStopped { add { } remove { } }

        public IAttribute CreateAttribute(string name) => new DomAttribute(this, name, null, '"');
        public IElement CreateElement(string tagName) => new DomElement(this, tagName);
        public IElement GetElement(int x, int y) => null;
        public IElementCollection GetElementsByTagName(string id) => ElementsByTag(id);
        public string InvokeScript(string script) => null;
        public void Write(string text) => Load(text);

        public IElement GetElementById(string id)
        {
            if (id == null) return null;
            var list = new List<INode>();
            CollectElements(list, "*");
            foreach (DomElement el in list)
                if (el.HasAttribute("id") && el.GetAttribute("id") == id) return el;
            return null;
        }

        internal override void WriteTo(StringBuilder sb)
        {
            if (DocTypeName != null) sb.Append("<!DOCTYPE ").Append(DocTypeName).Append('>');
            foreach (var kid in Kids) kid.WriteTo(sb);
        }
    }

    internal sealed class DomDocumentType : DomNode, IDocumentType
    {
        internal DomDocumentType(DomDocument owner, string name) : base(owner) { Name = name ?? ""; }

        public string Name { get; }
        public override string LocalName => Name;
        public override NodeType Type => NodeType.DocumentType;
        public INamedNodeMap Entities => new NamedNodeMap();
        public INamedNodeMap Notations => new NamedNodeMap();
        public string PublicId => "";
        public string SystemId => "";
        public string InternalSubset => "";

        internal override void WriteTo(StringBuilder sb) => sb.Append("<!DOCTYPE ").Append(Name).Append('>');
    }

    internal sealed class DomImplementation : IDOMImplementation
    {
        public bool HasFeature(string feature, string version) => false;
        public IDocumentType CreateDocumentType(string qualifiedName, string publicId, string systemId) =>
            new DomDocumentType(null, qualifiedName);

        public IDocument CreateDocument(string namespaceURI, string qualifiedName, IDocumentType doctype)
        {
            var doc = new DomDocument(null, "about:blank");
            doc.Load("");
            return doc;
        }
    }

    // Read-only snapshot lists. Writes through the IList members are ignored.
    internal class ReadOnlyList : IList
    {
        protected readonly object[] Items;

        internal ReadOnlyList(object[] items) { Items = items ?? new object[0]; }

        protected object At(int index) => index >= 0 && index < Items.Length ? Items[index] : null;

        public int Count => Items.Length;
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
        object IList.this[int index] { get { return At(index); } set { } }
        int IList.Add(object value) => -1;
        void IList.Clear() { }
        bool IList.Contains(object value) => Array.IndexOf(Items, value) >= 0;
        int IList.IndexOf(object value) => Array.IndexOf(Items, value);
        void IList.Insert(int index, object value) { }
        void IList.Remove(object value) { }
        void IList.RemoveAt(int index) { }
        bool IList.IsFixedSize => true;
        bool IList.IsReadOnly => true;
        void ICollection.CopyTo(Array array, int index) => Items.CopyTo(array, index);
        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => this;
    }

    internal class NodeList : ReadOnlyList, INodeList
    {
        internal NodeList(IList<INode> nodes) : base(ToObjects(nodes)) { }

        static object[] ToObjects(IList<INode> nodes)
        {
            var items = new object[nodes.Count];
            for (int i = 0; i < items.Length; i++) items[i] = nodes[i];
            return items;
        }

        INode INodeList.this[int index] { get { return At(index) as INode; } set { } }
    }

    internal sealed class ElementList : NodeList, IElementCollection
    {
        internal ElementList(IList<INode> nodes) : base(nodes) { }

        IElement IElementCollection.this[int index] { get { return At(index) as IElement; } set { } }
    }

    internal sealed class AttributeList : NodeList, IAttributeCollection
    {
        internal AttributeList(IList<INode> nodes) : base(nodes) { }

        IAttribute IAttributeCollection.this[string name]
        {
            get
            {
                foreach (object o in Items)
                {
                    var attr = o as IAttribute;
                    if (attr != null && string.Equals(attr.Name, name, StringComparison.OrdinalIgnoreCase)) return attr;
                }
                return null;
            }
        }

        public bool Exists(string name) => ((IAttributeCollection)this)[name] != null;
    }

    internal sealed class NamedNodeMap : ReadOnlyList, INamedNodeMap
    {
        internal NamedNodeMap() : base(null) { }

        INode INamedNodeMap.this[string name] { get { return null; } set { } }
        INode INamedNodeMap.this[int index] { get { return null; } set { } }
        INode INamedNodeMap.this[string namespaceURI, string localName] { get { return null; } set { } }
        public INode RemoveNamedItem(string name) => null;
        public INode RemoveNamedItemNS(string namespaceURI, string localName) => null;
    }

    internal sealed class WindowCollection : ReadOnlyList, IWindowCollection
    {
        internal WindowCollection() : base(null) { }

        IWindow IWindowCollection.this[int index] { get { return null; } set { } }
    }

    internal sealed class StylesheetList : IStylesheetList
    {
        public int Count => 0;
        public IStylesheet this[int index] { get { return null; } set { } }
        public IEnumerator GetEnumerator() => new object[0].GetEnumerator();
    }
}

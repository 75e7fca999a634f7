// Stand-in for the browser engine: a small tolerant HTML parser for the DOM in Dom.cs. It draws
// nothing. It knows tags, attributes ('..', ".." or bare values), text, void elements, raw text
// elements (script, style, textarea, title) and a few implied end tags; comments are skipped and
// stray end tags ignored. It is not an HTML5 tree builder.

using System;
using System.Collections.Generic;

namespace Mono.WebKit
{
    internal static class HtmlParser
    {
        static readonly HashSet<string> VoidTags = new HashSet<string>
        {
            "area", "base", "basefont", "br", "col", "embed", "frame", "hr", "img", "input",
            "isindex", "keygen", "link", "meta", "param", "source", "track", "wbr",
        };

        static readonly HashSet<string> RawTextTags = new HashSet<string> { "script", "style", "textarea", "title", "xmp" };

        // Opening one of these closes an open <p>.
        static readonly HashSet<string> ClosesP = new HashSet<string>
        {
            "address", "article", "aside", "blockquote", "div", "dl", "fieldset", "footer", "form",
            "h1", "h2", "h3", "h4", "h5", "h6", "header", "hr", "menu", "nav", "ol", "p", "pre",
            "section", "table", "ul",
        };

        // Opening one of these closes an open element of the same name.
        static readonly HashSet<string> NoSelfNesting = new HashSet<string> { "li", "option", "dt", "dd", "tr", "td", "th" };

        internal static bool IsVoid(string localName) => VoidTags.Contains(localName);

        // Parses a whole page: the result is an <html> element holding <head> and <body>, made up
        // where the text has none (a text without tags ends up in the body).
        internal static DomElement ParseDocument(string html, DomDocument owner, out string docType)
        {
            var top = Parse(html, owner, out docType);
            DomElement root = top.Find(n => n is DomElement && n.LocalName == "html") as DomElement;
            var nodes = new List<DomNode>();
            foreach (var node in top)
                if (node == root) nodes.AddRange(root.Kids); else nodes.Add(node);
            if (root == null) root = new DomElement(owner, "html");
            foreach (var kid in root.Kids) kid.ParentNode = null;
            root.Kids.Clear();

            var head = nodes.Find(n => n is DomElement && n.LocalName == "head") ?? new DomElement(owner, "head");
            var body = nodes.Find(n => n is DomElement && n.LocalName == "body") ?? new DomElement(owner, "body");
            int before = 0;
            bool afterBody = false;
            foreach (var node in nodes)
            {
                if (node == head) continue;
                if (node == body) { afterBody = true; continue; }
                var text = node as DomText;
                if (text != null && string.IsNullOrWhiteSpace(text.Raw)) continue;
                body.Insert(node, afterBody ? -1 : before++);
            }
            root.Insert(head, -1);
            root.Insert(body, -1);
            return root;
        }

        internal static List<DomNode> Parse(string html, DomDocument owner)
        {
            string docType;
            return Parse(html, owner, out docType);
        }

        // Parses html into its top-level nodes.
        internal static List<DomNode> Parse(string html, DomDocument owner, out string docType)
        {
            html = html ?? "";
            docType = null;
            var top = new List<DomNode>();
            var open = new List<DomElement>();
            int i = 0, n = html.Length;
            Action<DomNode> add = node =>
            {
                if (open.Count > 0) open[open.Count - 1].Insert(node, -1); else top.Add(node);
            };

            while (i < n)
            {
                int lt = html.IndexOf('<', i);
                if (lt < 0) lt = n;
                if (lt > i) add(new DomText(owner, html.Substring(i, lt - i)));
                if (lt >= n) break;
                i = lt;

                if (At(html, i, "<!--"))
                {
                    int end = html.IndexOf("-->", i + 4, StringComparison.Ordinal);
                    i = end < 0 ? n : end + 3;
                    continue;
                }
                if (At(html, i, "<!") || At(html, i, "<?"))
                {
                    int end = html.IndexOf('>', i);
                    if (end < 0) end = n;
                    string decl = html.Substring(i + 2, end - i - 2).Trim();
                    if (decl.StartsWith("doctype", StringComparison.OrdinalIgnoreCase))
                        docType = decl.Substring(7).Trim();
                    i = Math.Min(n, end + 1);
                    continue;
                }
                if (At(html, i, "</"))
                {
                    int j = i + 2;
                    string name = ReadName(html, ref j).ToLowerInvariant();
                    int end = html.IndexOf('>', j);
                    i = end < 0 ? n : end + 1;
                    int k = open.FindLastIndex(e => e.LocalName == name);
                    if (name.Length > 0 && k >= 0) open.RemoveRange(k, open.Count - k);
                    continue;
                }
                if (i + 1 >= n || !char.IsLetter(html[i + 1]))
                {
                    add(new DomText(owner, "<"));
                    i++;
                    continue;
                }

                i++;
                var el = new DomElement(owner, ReadName(html, ref i));
                el.SelfClosed = ReadAttributes(html, ref i, el, owner);
                string tag = el.LocalName;
                if (open.Count > 0)
                {
                    string last = open[open.Count - 1].LocalName;
                    if ((last == "p" && ClosesP.Contains(tag)) || (last == tag && NoSelfNesting.Contains(tag)))
                        open.RemoveAt(open.Count - 1);
                }
                add(el);
                if (el.SelfClosed || VoidTags.Contains(tag)) continue;
                if (RawTextTags.Contains(tag))
                {
                    int end = html.IndexOf("</" + tag, i, StringComparison.OrdinalIgnoreCase);
                    if (end < 0) end = n;
                    if (end > i) el.Insert(new DomText(owner, html.Substring(i, end - i)), -1);
                    int gt = end < n ? html.IndexOf('>', end) : -1;
                    i = gt < 0 ? n : gt + 1;
                    continue;
                }
                open.Add(el);
            }
            return top;
        }

        // Reads attributes up to and past the closing '>'; true when the tag ends with "/>".
        static bool ReadAttributes(string html, ref int i, DomElement el, DomDocument owner)
        {
            int n = html.Length;
            while (i < n)
            {
                while (i < n && char.IsWhiteSpace(html[i])) i++;
                if (i >= n) break;
                char c = html[i];
                if (c == '>') { i++; return false; }
                if (c == '/')
                {
                    i++;
                    if (i < n && html[i] == '>') { i++; return true; }
                    continue;
                }

                int start = i;
                while (i < n && !char.IsWhiteSpace(html[i]) && html[i] != '=' && html[i] != '>' && html[i] != '/') i++;
                if (i == start) { i++; continue; } // a stray '='
                string name = html.Substring(start, i - start);
                while (i < n && char.IsWhiteSpace(html[i])) i++;

                string raw = null;
                char quote = '\0';
                if (i < n && html[i] == '=')
                {
                    i++;
                    while (i < n && char.IsWhiteSpace(html[i])) i++;
                    if (i < n && (html[i] == '"' || html[i] == '\''))
                    {
                        quote = html[i];
                        int end = html.IndexOf(quote, i + 1);
                        if (end < 0) end = n;
                        raw = html.Substring(i + 1, end - i - 1);
                        i = Math.Min(n, end + 1);
                    }
                    else
                    {
                        start = i;
                        while (i < n && !char.IsWhiteSpace(html[i]) && html[i] != '>') i++;
                        raw = html.Substring(start, i - start);
                    }
                }
                if (!el.HasAttribute(name)) el.Attrs.Add(new DomAttribute(owner, name, raw, quote));
            }
            return false;
        }

        static string ReadName(string html, ref int i)
        {
            int start = i;
            while (i < html.Length && (char.IsLetterOrDigit(html[i]) || html[i] == '-' || html[i] == '_' || html[i] == ':' || html[i] == '.'))
                i++;
            return html.Substring(start, i - start);
        }

        static bool At(string html, int i, string what) => string.CompareOrdinal(html, i, what, 0, what.Length) == 0;
    }
}

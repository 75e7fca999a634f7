// Stand-in for the browser engine: a small tolerant HTML parser for the DOM in Dom.cs. It draws
// nothing. It knows tags, attributes ('..', ".." or bare values), text and void elements; comments
// and <!DOCTYPE ..> are skipped, stray end tags ignored, and an element stays open until its own
// end tag (or the end of its parent). It is not an HTML5 tree builder.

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

        internal static bool IsVoid(string localName) => VoidTags.Contains(localName);

        static bool Is(object node, string localName) => node is DomElement && ((DomElement)node).LocalName == localName;

        // Parses a whole page: the result is an <html> element holding <head> and <body>, made up
        // where the text has none (a text without tags ends up in the body).
        internal static DomElement ParseDocument(string html)
        {
            var top = Parse(html);
            var nodes = new List<object>();
            foreach (var node in top)
                if (Is(node, "html")) nodes.AddRange(((DomElement)node).Kids); else nodes.Add(node);
            var root = top.Find(n => Is(n, "html")) as DomElement ?? new DomElement("html");
            root.Kids.Clear();

            var head = nodes.Find(n => Is(n, "head")) ?? new DomElement("head");
            var body = nodes.Find(n => Is(n, "body")) as DomElement ?? new DomElement("body");
            int before = 0;
            bool afterBody = false;
            foreach (var node in nodes)
            {
                if (node == head) continue;
                if (node == body) { afterBody = true; continue; }
                if (node is string && string.IsNullOrWhiteSpace((string)node)) continue;
                body.Kids.Insert(afterBody ? body.Kids.Count : before++, node);
            }
            root.Kids.Add(head);
            root.Kids.Add(body);
            return root;
        }

        // Parses html into its top-level nodes: DomElement, or string for text as written.
        static List<object> Parse(string html)
        {
            html = html ?? "";
            var top = new List<object>();
            var open = new List<DomElement>();
            int i = 0, n = html.Length;
            Action<object> add = node =>
            {
                if (open.Count > 0) open[open.Count - 1].Kids.Add(node); else top.Add(node);
            };

            while (i < n)
            {
                int lt = html.IndexOf('<', i);
                if (lt < 0) lt = n;
                if (lt > i) add(html.Substring(i, lt - i));
                if (lt >= n) break;
                i = lt;

                if (At(html, i, "<!"))
                {
                    bool comment = At(html, i, "<!--");
                    int end = comment ? html.IndexOf("-->", i + 4, StringComparison.Ordinal) : html.IndexOf('>', i);
                    i = end < 0 ? n : end + (comment ? 3 : 1);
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
                    add("<");
                    i++;
                    continue;
                }

                i++;
                var el = new DomElement(ReadName(html, ref i));
                el.SelfClosed = ReadAttributes(html, ref i, el);
                add(el);
                if (!el.SelfClosed && !IsVoid(el.LocalName)) open.Add(el);
            }
            return top;
        }

        // Reads attributes up to and past the closing '>'; true when the tag ends with "/>".
        static bool ReadAttributes(string html, ref int i, DomElement el)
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
                var attr = new Attr { Name = html.Substring(start, i - start) };
                while (i < n && char.IsWhiteSpace(html[i])) i++;

                if (i < n && html[i] == '=')
                {
                    i++;
                    while (i < n && char.IsWhiteSpace(html[i])) i++;
                    if (i < n && (html[i] == '"' || html[i] == '\''))
                    {
                        attr.Quote = html[i];
                        int end = html.IndexOf(attr.Quote, i + 1);
                        if (end < 0) end = n;
                        attr.Raw = html.Substring(i + 1, end - i - 1);
                        i = Math.Min(n, end + 1);
                    }
                    else
                    {
                        start = i;
                        while (i < n && !char.IsWhiteSpace(html[i]) && html[i] != '>') i++;
                        attr.Raw = html.Substring(start, i - start);
                    }
                }
                el.Attrs.Add(attr);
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

/*
 * Turns HTML into WPF flow-content XAML in two passes. Parse builds a loose tree of elements and
 * text with HtmlLexer, closing paragraphs and list items left open and ignoring unmatched end
 * tags. The writers then walk the tree, grouping loose inline content into paragraphs, mapping
 * headings, lists and emphasis to XAML elements, and dropping attributes and unknown tags while
 * keeping their text, which is escaped on output.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;

namespace Bookvar.Common
{
    /// <summary>
    /// Converts HTML (such as the XHTML notes of imported maps) into XAML that XamlReader loads:
    /// paragraphs, headings, line breaks, bold, italic, underline, lists and text.
    /// </summary>
    public static class HtmlToXamlConverter
    {
        /// <summary>
        /// Written as the root's default namespace so every emitted element name resolves to its
        /// WPF type.
        /// </summary>
        private const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        /// <summary>
        /// These are never pushed as open elements, so a "&lt;br&gt;" without "/&gt;" does not
        /// swallow what follows.
        /// </summary>
        private static readonly HashSet<string> VoidElements = new HashSet<string> { "br", "img", "hr", "meta", "link", "input" };
        /// <summary>
        /// A block among a container's children starts a new paragraph, and opening one while a "p"
        /// is innermost closes that "p".
        /// </summary>
        private static readonly HashSet<string> BlockElements = new HashSet<string> { "p", "div", "ul", "ol", "li", "h1", "h2", "h3", "h4", "h5", "h6", "body", "html", "blockquote" };

        /// <summary>
        /// Returns a FlowDocument when asFlowDocument is set, else a Section.
        /// </summary>
        public static string ConvertHtmlToXaml(string htmlString, bool asFlowDocument)
        {
            // Example: "<p>Hi <b>you</b></p>" with asFlowDocument false gives a Section holding
            // <Paragraph>Hi <Bold>you</Bold></Paragraph>.
            HtmlNode root = Parse(htmlString);
            var xaml = new StringBuilder();
            string rootName = asFlowDocument ? "FlowDocument" : "Section";
            xaml.Append('<').Append(rootName).Append(" xmlns=\"").Append(XamlNamespace).Append("\">");
            WriteBlocks(root.Children, xaml);
            xaml.Append("</").Append(rootName).Append('>');
            return xaml.ToString();
        }

        private static HtmlNode Parse(string html)
        {
            // The nameless root sits at the bottom of the stack; no end tag can match its null
            // name, so the stack never empties.
            var root = new HtmlNode(null);
            var open = new Stack<HtmlNode>();
            open.Push(root);
            var lexer = new HtmlLexer(html);
            while (lexer.Next() != HtmlTokenType.EOF)
            {
                switch (lexer.TokenType)
                {
                    case HtmlTokenType.Text:
                        open.Peek().Children.Add(new HtmlNode(null) { Text = lexer.Value });
                        break;
                    case HtmlTokenType.OpeningTagStart:
                        if (lexer.Next() != HtmlTokenType.Name) break;
                        var element = new HtmlNode(LocalName(lexer.Value));
                        // Attributes are read past and discarded; only the lower-cased local name
                        // is kept.
                        bool empty = SkipAttributes(lexer);
                        // A new paragraph or list item closes the open one, as HTML allows.
                        if ((element.Name == "li" || BlockElements.Contains(element.Name)) && open.Peek().Name == "p")
                        {
                            // Example: "<p>a<p>b" yields two sibling paragraphs instead of one
                            // nested in the other.
                            open.Pop();
                        }
                        if (element.Name == "li" && open.Peek().Name == "li")
                        {
                            open.Pop();
                        }
                        open.Peek().Children.Add(element);
                        if (!empty && !VoidElements.Contains(element.Name))
                        {
                            open.Push(element);
                        }
                        break;
                    case HtmlTokenType.ClosingTagStart:
                        if (lexer.Next() != HtmlTokenType.Name) break;
                        string name = LocalName(lexer.Value);
                        SkipAttributes(lexer);
                        if (ContainsOpen(open, name))
                        {
                            // Pops everything down to and including the nearest open element of
                            // that name, so "<div><b>x</div>" also closes the b.
                            while (open.Pop().Name != name)
                            {
                            }
                        }
                        break;
                }
            }
            return root;
        }

        private static bool ContainsOpen(IEnumerable<HtmlNode> open, string name)
        {
            foreach (HtmlNode node in open)
            {
                if (node.Name == name) return true;
            }
            return false;
        }

        /// <summary>
        /// Reads to the end of the tag; true when it was written as an empty tag.
        /// </summary>
        private static bool SkipAttributes(HtmlLexer lexer)
        {
            while (true)
            {
                switch (lexer.Next())
                {
                    case HtmlTokenType.TagEnd:
                    case HtmlTokenType.EOF:
                        return false;
                    case HtmlTokenType.EmptyTagEnd:
                        return true;
                }
            }
        }

        private static string LocalName(string name)
        {
            int colon = name.LastIndexOf(':');
            // Example: "xhtml:P" becomes "p", so prefixed and upper-case tags match the lower-case
            // name sets.
            return (colon >= 0 ? name.Substring(colon + 1) : name).ToLowerInvariant();
        }

        private static void WriteBlocks(List<HtmlNode> nodes, StringBuilder xaml)
        {
            // Consecutive non-block nodes collect here and are flushed as one paragraph before
            // each block and at the end: [text "a", b, p, text "c"] writes a paragraph for "a" and
            // the bold, the p's paragraph, then one for "c".
            var inlines = new List<HtmlNode>();
            foreach (HtmlNode node in nodes)
            {
                if (node.Name != null && BlockElements.Contains(node.Name))
                {
                    WriteParagraph(inlines, null, xaml);
                    inlines.Clear();
                    WriteBlock(node, xaml);
                }
                else
                {
                    inlines.Add(node);
                }
            }
            WriteParagraph(inlines, null, xaml);
        }

        private static void WriteBlock(HtmlNode node, StringBuilder xaml)
        {
            switch (node.Name)
            {
                case "p":
                    WriteParagraph(node.Children, null, xaml);
                    break;
                case "h1": case "h2": case "h3": case "h4": case "h5": case "h6":
                    // Every heading level becomes the same bold paragraph; the attribute text
                    // starts with a space, and a null one appends nothing.
                    WriteParagraph(node.Children, " FontWeight=\"Bold\"", xaml);
                    break;
                case "ul":
                case "ol":
                    xaml.Append(node.Name == "ul" ? "<List MarkerStyle=\"Disc\">" : "<List MarkerStyle=\"Decimal\">");
                    // Only li children become items; text or other elements directly inside the
                    // list are dropped.
                    foreach (HtmlNode item in node.Children)
                    {
                        if (item.Name == "li")
                        {
                            xaml.Append("<ListItem>");
                            int length = xaml.Length;
                            WriteBlocks(item.Children, xaml);
                            // No block was written for the item's content, so an empty paragraph
                            // keeps the item present.
                            if (xaml.Length == length)
                            {
                                xaml.Append("<Paragraph />");
                            }
                            xaml.Append("</ListItem>");
                        }
                    }
                    xaml.Append("</List>");
                    break;
                default:
                    // div, body, html, blockquote and an li outside a list pass their children
                    // through as blocks.
                    WriteBlocks(node.Children, xaml);
                    break;
            }
        }

        /// <summary>
        /// Writes inline content as one paragraph; content that is only white space writes nothing.
        /// </summary>
        private static void WriteParagraph(List<HtmlNode> inlines, string attributes, StringBuilder xaml)
        {
            var content = new StringBuilder();
            foreach (HtmlNode node in inlines)
            {
                WriteInline(node, content);
            }
            // Joins the spaces left where adjacent nodes each kept one, so "a " then " b" gives "a
            // b", and trims the ends.
            string text = Regex.Replace(content.ToString(), " {2,}", " ").Trim();
            if (text.Length > 0)
            {
                xaml.Append("<Paragraph").Append(attributes).Append('>').Append(text).Append("</Paragraph>");
            }
        }

        private static void WriteInline(HtmlNode node, StringBuilder xaml)
        {
            if (node.Name == null)
            {
                // White-space runs, line breaks included, become one space before escaping, so
                // decoded text "x &" plus a line break and "y" is written as "x &amp; y".
                xaml.Append(SecurityElement.Escape(Regex.Replace(node.Text, @"\s+", " ")));
                return;
            }
            string wrapper;
            switch (node.Name)
            {
                case "br":
                    xaml.Append("<LineBreak />");
                    return;
                case "b": case "strong":
                    wrapper = "Bold";
                    break;
                case "i": case "em":
                    wrapper = "Italic";
                    break;
                case "u":
                    wrapper = "Underline";
                    break;
                // Unknown elements such as span, a or img contribute their children's text with no
                // wrapper.
                default:
                    wrapper = null;
                    break;
            }
            if (wrapper != null) xaml.Append('<').Append(wrapper).Append('>');
            foreach (HtmlNode child in node.Children)
            {
                WriteInline(child, xaml);
            }
            if (wrapper != null) xaml.Append("</").Append(wrapper).Append('>');
            // A block element reaches here when nested in an inline element or a heading;
            // "<b>x<div>y</div></b>" gives <Bold>xy<LineBreak /></Bold>.
            if (BlockElements.Contains(node.Name))
            {
                xaml.Append("<LineBreak />");
            }
        }

        /// <summary>
        /// Name is null for text nodes and the root; Text is set only on text nodes.
        /// </summary>
        private sealed class HtmlNode
        {
            public HtmlNode(string name)
            {
                Name = name;
                Children = new List<HtmlNode>();
            }

            public string Name { get; private set; }
            public string Text { get; set; }
            public List<HtmlNode> Children { get; private set; }
        }
    }
}

/*
 * Turns an HTML string into tokens one Next call at a time, keeping its place and whether it is
 * inside a tag; HtmlToXamlConverter's parser drives it and reads TokenType and Value after each
 * call. Unterminated comments, quotes and declarations run to the end of the text.
 */
using System.Net;
using System.Text;

namespace Bookvar.Common
{
    /// <summary>
    /// Splits HTML into tokens: tag starts and ends, names, attribute values, text (entities
    /// decoded) and comments. Inside a tag it reads names and values; outside it reads text.
    /// </summary>
    internal class HtmlLexer
    {
        private readonly string html;
        private int position;
        /// <summary>
        /// Set by a tag start and cleared by '&gt;' or '/&gt;'; it picks which reader runs next.
        /// </summary>
        private bool insideTag;

        public HtmlLexer(string html)
        {
            this.html = html ?? string.Empty;
        }

        public HtmlTokenType TokenType { get; private set; }

        public string Value { get; private set; }

        /// <summary>
        /// Reads the next token into TokenType and Value.
        /// </summary>
        public HtmlTokenType Next()
        {
            Value = string.Empty;
            if (insideTag)
            {
                // White space is skipped only between parts of a tag; outside a tag it belongs to
                // the text.
                while (position < html.Length && char.IsWhiteSpace(html[position]))
                {
                    position++;
                }
            }
            if (position >= html.Length)
            {
                return TokenType = HtmlTokenType.EOF;
            }
            return TokenType = insideTag ? NextInsideTag() : NextOutsideTag();
        }

        private HtmlTokenType NextOutsideTag()
        {
            if (StartsWith("<!--"))
            {
                // Example: for "<!--x-->" at 0, end is 5, Value is "x" and position moves to 8.
                int end = html.IndexOf("-->", position + 4, System.StringComparison.Ordinal);
                end = end < 0 ? html.Length : end;
                Value = html.Substring(position + 4, end - position - 4);
                position = System.Math.Min(html.Length, end + 3);
                return HtmlTokenType.Comment;
            }
            // Declarations and processing instructions, such as a doctype, come back as comments
            // holding the text after their first two characters.
            if (StartsWith("<!") || StartsWith("<?"))
            {
                int end = html.IndexOf('>', position);
                end = end < 0 ? html.Length : end;
                Value = html.Substring(position + 2, end - position - 2);
                position = System.Math.Min(html.Length, end + 1);
                return HtmlTokenType.Comment;
            }
            if (StartsWith("</"))
            {
                position += 2;
                insideTag = true;
                return HtmlTokenType.ClosingTagStart;
            }
            // A '<' not followed by a letter, as in "a < b", falls through and is read as text.
            if (html[position] == '<' && position + 1 < html.Length && char.IsLetter(html[position + 1]))
            {
                position++;
                insideTag = true;
                return HtmlTokenType.OpeningTagStart;
            }
            int start = position;
            // At least one character is always taken, so a lone '<' cannot stall the loop.
            position++;
            while (position < html.Length && html[position] != '<')
            {
                position++;
            }
            // Entities are decoded here, so "&amp;" arrives as "&" and must be escaped again by
            // whoever writes it out.
            Value = WebUtility.HtmlDecode(html.Substring(start, position - start));
            return HtmlTokenType.Text;
        }

        private HtmlTokenType NextInsideTag()
        {
            char current = html[position];
            if (current == '>')
            {
                position++;
                insideTag = false;
                return HtmlTokenType.TagEnd;
            }
            if (StartsWith("/>"))
            {
                position += 2;
                insideTag = false;
                return HtmlTokenType.EmptyTagEnd;
            }
            if (current == '=')
            {
                position++;
                return HtmlTokenType.EqualSign;
            }
            if (current == '"' || current == '\'')
            {
                // A value may be quoted with either mark and ends at the same mark; inside it the
                // other mark is ordinary text.
                int end = html.IndexOf(current, position + 1);
                end = end < 0 ? html.Length : end;
                Value = WebUtility.HtmlDecode(html.Substring(position + 1, end - position - 1));
                position = System.Math.Min(html.Length, end + 1);
                return HtmlTokenType.Atom;
            }
            var name = new StringBuilder();
            // An unquoted name or value ends at white space, '>', '=' or '/>', so "br/>" gives the
            // name "br" followed by an empty-tag end.
            while (position < html.Length && !char.IsWhiteSpace(html[position]) &&
                   html[position] != '>' && html[position] != '=' && !StartsWith("/>"))
            {
                name.Append(html[position]);
                position++;
            }
            if (name.Length == 0)
            {
                // A stray character inside a tag, such as a lone '/', is skipped.
                position++;
                return Next();
            }
            Value = name.ToString();
            return HtmlTokenType.Name;
        }

        private bool StartsWith(string text)
        {
            // Ordinal, so case-sensitive; when fewer characters are left than text has, it does
            // not match.
            return string.CompareOrdinal(html, position, text, 0, text.Length) == 0;
        }
    }
}

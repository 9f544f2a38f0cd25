/*
 * Lists the token kinds for HTML markup: tag delimiters, the equal sign, names, atoms, text,
 * comments and an end-of-input marker.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Bookvar.Common
{
    enum HtmlTokenType
    {
        OpeningTagStart,    // <
        ClosingTagStart,    // </
        TagEnd,             // >
        EmptyTagEnd,        // />
        EqualSign,          // =
        Name,               // joe's or href
        Atom,               // json2003
        Text,
        Comment,
        EOF,
    }
}

/*
 * Connects a RichTextBox to a scripting engine in both directions. The constructor routes the
 * engine's output and error streams into OutputStream objects, which decode bytes and hand each
 * finished line to WriteLine in that stream's colour. Typing a dot calls ShowMembers, which takes
 * the dotted expression before the caret, asks the engine's code-sense provider for member names
 * and opens the popup at the caret. While the popup is open, a static PreviewKeyDown handler takes
 * over arrow, Return, Tab and Escape, and InsertSelectedMember writes the chosen name in.
 */
namespace Bookvar.Console
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using Bookvar.ApplicationModel;
    using Bookvar.UI;
    using Microsoft.Scripting.Hosting;

    /// <summary>
    /// A code editor over a language engine: styled output, error display and a popup listing
    /// the members of the value before a typed dot. The engine's scope holds the open map's main
    /// topic as mainTopic.
    /// </summary>
    public class Editor : RichTextBox
    {
        /// <summary>
        /// Write indexes this table directly, so any TextType passed to it needs an entry here, or
        /// the lookup throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<TextType, Brush> Styles = new Dictionary<TextType, Brush>
            {
                { TextType.Default, Brushes.Black },
                { TextType.Input, Brushes.Black },
                { TextType.Prompt, Brushes.DarkBlue },
                { TextType.Output, Brushes.DarkGreen },
                { TextType.Error, Brushes.DarkRed },
                { TextType.Header, Brushes.Gray },
                { TextType.Comment, Brushes.ForestGreen },
                { TextType.String, Brushes.Brown },
                { TextType.Keyword, Brushes.Blue },
            };

        private readonly Popup membersPopup = new Popup();
        private readonly ListBox membersList = new ListBox();

        public Editor()
        {
            LanguageEngine = new PythonLanguageEngine();
            // Output and error get separate OutputStream objects, so each keeps its own partial
            // line and decoder state.
            LanguageEngine.ScriptEngine.Runtime.IO.SetOutput(new OutputStream(this, TextType.Output), Encoding.UTF8);
            LanguageEngine.ScriptEngine.Runtime.IO.SetErrorOutput(new OutputStream(this, TextType.Error), Encoding.UTF8);
            FontFamily = new FontFamily("Consolas, Courier New");
            membersPopup.Child = membersList;
            membersPopup.PlacementTarget = this;
            membersPopup.Placement = PlacementMode.RelativePoint;
            // With StaysOpen false, a click outside the popup closes it.
            membersPopup.StaysOpen = false;
            membersList.MaxHeight = 200;
            membersList.MouseDoubleClick += (sender, e) => InsertSelectedMember();

            BookvarApplication application = BookvarApplication.Current;
            // Without a current application, or without a panel that has a main topic, mainTopic
            // is simply left undefined in the scope.
            MindMapPanel panel = application != null ? application.ServiceLayer.GetService<MindMapPanel>() : null;
            if (panel != null && panel.MainTopicPresenter != null)
            {
                LanguageEngine.CurrentModule.SetVariable("mainTopic", new DynamicTopic(panel.MainTopicPresenter));
            }
        }

        public ILanguageEngine LanguageEngine { get; private set; }

        public Popup MembersPopup
        {
            get { return membersPopup; }
        }

        /// <summary>
        /// Appends text in the style of its type to the last line.
        /// </summary>
        public void Write(string text, TextType textType)
        {
            // The last block is reused only if it is a Paragraph; an empty document, or one ending
            // in another kind of block, gets a new zero-margin paragraph.
            var paragraph = Document.Blocks.LastBlock as Paragraph;
            if (paragraph == null)
            {
                paragraph = new Paragraph { Margin = new Thickness(0) };
                Document.Blocks.Add(paragraph);
            }
            paragraph.Inlines.Add(new Run(text) { Foreground = Styles[textType] });
            // Moving the caret to the end makes later input follow the output instead of landing
            // inside it.
            CaretPosition = Document.ContentEnd;
            ScrollToEnd();
        }

        /// <summary>
        /// Writes text in the style of its type on a new line.
        /// </summary>
        public void WriteLine(string text, TextType textType)
        {
            // Write then sees this empty paragraph as the last block and appends the run to it.
            Document.Blocks.Add(new Paragraph { Margin = new Thickness(0) });
            Write(text, textType);
        }

        /// <summary>
        /// Shows an error as the language formats it.
        /// </summary>
        public void HandleException(Exception exception)
        {
            // TrimEnd drops the trailing newline of the formatted exception, so no blank line
            // follows the error.
            WriteLine(LanguageEngine.ScriptEngine.GetService<ExceptionOperations>().FormatException(exception).TrimEnd(), TextType.Error);
        }

        static Editor()
        {
            // A class handler runs before the OnPreviewKeyDown of derived editors, so a key the
            // members popup takes is already handled when they see it.
            EventManager.RegisterClassHandler(typeof(Editor), Keyboard.PreviewKeyDownEvent, new KeyEventHandler(OnMembersPopupKeyDown));
        }

        private static void OnMembersPopupKeyDown(object sender, KeyEventArgs e)
        {
            var editor = (Editor)sender;
            Popup membersPopup = editor.membersPopup;
            ListBox membersList = editor.membersList;
            if (membersPopup.IsOpen)
            {
                switch (e.Key)
                {
                    case Key.Up:
                    case Key.Down:
                        // Clamps the selection to 0 through Count - 1; for example, with 5 items
                        // and index 4 selected, Down gives Min(4, 5) = 4, and at index 0, Up gives
                        // Max(0, -1) = 0.
                        membersList.SelectedIndex = Math.Max(0, Math.Min(membersList.Items.Count - 1, membersList.SelectedIndex + (e.Key == Key.Up ? -1 : 1)));
                        membersList.ScrollIntoView(membersList.SelectedItem);
                        e.Handled = true;
                        break;
                    case Key.Return:
                    case Key.Tab:
                        editor.InsertSelectedMember();
                        e.Handled = true;
                        break;
                    case Key.Escape:
                        membersPopup.IsOpen = false;
                        e.Handled = true;
                        break;
                    default:
                        // Any other key goes on into the line, so Return after it runs the line.
                        membersPopup.IsOpen = false;
                        break;
                }
            }
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            // The base call runs first so the dot is already in the document when ShowMembers
            // reads the line.
            base.OnTextInput(e);
            if (e.Text == ".")
            {
                ShowMembers();
            }
        }

        private void ShowMembers()
        {
            string line = new TextRange(CaretPosition.GetLineStartPosition(0), CaretPosition).Text;
            // For the line "x = mainTopic.SubTopics.", all trailing dots are trimmed, then
            // characters are taken from the end while they are letters, digits, underscores or
            // dots; the space stops the walk, giving "mainTopic.SubTopics".
            string expression = new string(line.TrimEnd('.').Reverse().TakeWhile(c => char.IsLetterOrDigit(c) || c == '_' || c == '.').Reverse().ToArray());
            IList<string> members = LanguageEngine.CodeSenseProvider.GetMemberNames(expression);
            // If the provider reports no members, for an invalid or failing expression, nothing is
            // shown.
            if (members.Count == 0)
            {
                return;
            }
            membersList.ItemsSource = members;
            membersList.SelectedIndex = 0;
            // The caret rectangle is relative to the editor, which matches RelativePoint placement
            // with the editor as target, so the popup opens just below the caret.
            Rect caret = CaretPosition.GetCharacterRect(LogicalDirection.Forward);
            membersPopup.HorizontalOffset = caret.Left;
            membersPopup.VerticalOffset = caret.Bottom;
            membersPopup.IsOpen = true;
        }

        private void InsertSelectedMember()
        {
            var member = membersList.SelectedItem as string;
            // The popup closes even when nothing is selected, such as with an empty list; in that
            // case nothing is inserted.
            membersPopup.IsOpen = false;
            if (member != null)
            {
                CaretPosition.InsertTextInRun(member);
                // GetPositionAtOffset can return null near the end of the document, so the caret
                // falls back to ContentEnd; either way, typing continues after the inserted name.
                CaretPosition = CaretPosition.GetPositionAtOffset(member.Length) ?? Document.ContentEnd;
            }
            // Focus is taken back because a double-click in the list can leave keyboard focus on
            // the list.
            Focus();
        }

        /// <summary>
        /// What the engine writes (print, errors) shown in the editor a line at a time, in the
        /// style of its type.
        /// </summary>
        private sealed class OutputStream : MemoryStream
        {
            private readonly Editor editor;
            private readonly TextType textType;
            /// <summary>
            /// One decoder is kept across writes so that a multi-byte UTF-8 character split between
            /// two Write calls still decodes correctly.
            /// </summary>
            private readonly Decoder decoder = Encoding.UTF8.GetDecoder();
            private readonly StringBuilder line = new StringBuilder();

            public OutputStream(Editor editor, TextType textType)
            {
                this.editor = editor;
                this.textType = textType;
            }

            /// <summary>
            /// Only complete lines reach the editor; text after the last newline waits in the
            /// builder until a later write brings a newline.
            /// </summary>
            public override void Write(byte[] buffer, int offset, int count)
            {
                var chars = new char[decoder.GetCharCount(buffer, offset, count)];
                decoder.GetChars(buffer, offset, count, chars, 0);
                foreach (char c in chars)
                {
                    if (c == '\n')
                    {
                        // TrimEnd removes the carriage return of a "\r\n" ending, and WriteLine
                        // puts each finished line in its own paragraph.
                        editor.WriteLine(line.ToString().TrimEnd('\r'), textType);
                        line.Length = 0;
                    }
                    else
                    {
                        line.Append(c);
                    }
                }
            }
        }
    }
}

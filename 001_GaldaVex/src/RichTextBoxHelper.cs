/*
 * An attached property that fills a WPF RichTextBox from a bound string of RTF text; each new
 * value replaces the box's whole document.
 */
using System.IO;
using System.Text;
using System.Windows;

namespace GaldaVex
{
    public class RichTextBoxHelper : DependencyObject
    {
        /// <summary>
        /// Binding is one-way by default, so edits in the box never flow back to the source.
        /// </summary>
        public static readonly DependencyProperty DocumentXamlProperty =
            DependencyProperty.RegisterAttached(
                "DocumentXaml",
                typeof(string),
                typeof(RichTextBoxHelper),
                new FrameworkPropertyMetadata
                {
                    BindsTwoWayByDefault = false,

                    PropertyChangedCallback = (obj, e) =>
                    {
                        // Only RichTextBox targets are supported; attaching the property to any
                        // other element fails this cast.
                        var richTextBox = (System.Windows.Controls.RichTextBox)obj;

                        // The content replaces the whole document; a null value empties it.
                        var document = new System.Windows.Documents.TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
                        if (!(e.NewValue is string rtf)) { document.Text = string.Empty; return; }
// TextRange.Load reads from a stream, so the string is turned back into bytes with the system
// default encoding.
var rtfBytes = Encoding.Default.GetBytes(rtf);
var stream = new MemoryStream(rtfBytes);
                        document.Load(stream, System.Windows.DataFormats.Rtf);
                    }
                });

        public static string GetDocumentXaml(DependencyObject obj)
        {
            return (string)obj.GetValue(DocumentXamlProperty);
        }

        public static void SetDocumentXaml(DependencyObject obj, string value)
        {
            obj.SetValue(DocumentXamlProperty, value);
        }
    }
}

using System.IO;
using System.Text;
using System.Windows;

namespace GaldaVex
{
    /// <summary>
    /// Attached property that loads its string into a RichTextBox as RTF.
    /// </summary>
    public class RichTextBoxHelper : DependencyObject
    {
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
                        // The cast throws if the property is set on anything other than a
                        // RichTextBox.
                        var richTextBox = (System.Windows.Controls.RichTextBox)obj;

// A null new value makes GetBytes throw.
var xaml = Encoding.Default.GetBytes(e.NewValue as string);
var stream = new MemoryStream(xaml);
                        // The content goes into the current selection, which in a new box is the
                        // whole empty document.
                        richTextBox.Selection.Load(stream, System.Windows.DataFormats.Rtf);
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

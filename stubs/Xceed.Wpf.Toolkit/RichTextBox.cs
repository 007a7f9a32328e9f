// Stand-in for Xceed's RichTextBox (Extended WPF Toolkit), whose package is not served here.
// Only what DistScreening calls: Text, set to an RTF document.
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class RichTextBox : System.Windows.Controls.RichTextBox
    {
        private string text;

        /// <summary>
        /// Plain property, unlike Xceed's bindable dependency-property Text.
        /// </summary>
        public string Text
        {
            get => text;
            set
            {
                text = value;
                var range = new TextRange(Document.ContentStart, Document.ContentEnd);
                using (var stream = new MemoryStream(Encoding.ASCII.GetBytes(value ?? string.Empty)))
                {
                    range.Load(stream, DataFormats.Rtf);
                }
            }
        }
    }
}

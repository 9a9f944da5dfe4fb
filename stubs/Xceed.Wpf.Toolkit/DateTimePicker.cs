// Stand-in for the DateTimePicker of Xceed's Extended WPF Toolkit (package Extended.Wpf.Toolkit),
// which is not served here: a TextBox whose text is read and written as the picked date and time.
using System;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class DateTimePicker : TextBox
    {
        public DateTime? Value
        {
            get { return DateTime.TryParse(Text, out DateTime value) ? value : (DateTime?)null; }
            set { Text = value?.ToString("g"); }
        }
    }
}

/*
 * A WPF user control whose only addition is the plain settable string property Foo.
 */
using System.Windows.Controls;

namespace WpfAndNUnitTest
{
    public class UserControl1 : UserControl
    {
        public string Foo { get; set; }
    }
}

/*
 * Checks that a UserControl1 built on an STA thread keeps the Foo value it was given.
 */
using System.Threading;
using NUnit.Framework;
using System.Windows.Threading;
using System.Windows;
using WpfAndNUnitTest;

namespace UnitTests
{
    [TestFixture]
    public class UserControlTests
    {
        [Test]
        [Platform( "Win" )]
        public void Test1()
        {
            // Starting unsignaled makes WaitOne block until the delegate ends.
            AutoResetEvent are = new AutoResetEvent( false );

            UserControl1 uc1 = null;
            ThreadExecutor.RunCodeAsSTA( are, delegate()
                                                  {
                                                       uc1 = new UserControl1();
                                                      uc1.Foo = "Set the property";
                                                  } );
            // If the constructor throws, uc1 stays null and the assert fails with an exception.
            are.WaitOne();
            Assert.AreEqual( "Set the property", uc1.Foo );
        }
    }
}

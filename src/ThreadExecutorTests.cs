/*
 * NUnit tests for ThreadExecutor.RunCodeAsSTA, which takes an AutoResetEvent and a delegate. One
 * test checks that the delegate runs on an STA thread and that the event is then set. The other
 * checks that a throwing delegate does not reach the caller, still lets the event be set, and has
 * its message written to Console.Out.
 */
using System;
using System.IO;
using System.Threading;
using NUnit.Framework;

namespace UnitTests
{
    [TestFixture]
    public class ThreadExecutorTests
    {
        [Test]
        public void RunsDelegateOnStaThreadAndSetsEvent()
        {
            AutoResetEvent are = new AutoResetEvent( false );

            ApartmentState state = ApartmentState.Unknown;
            ThreadExecutor.RunCodeAsSTA( are, delegate()
                                                  {
                                                      state = Thread.CurrentThread.GetApartmentState();
                                                  } );
            // The ten-second timeout makes a missing signal fail the test instead of hanging it.
            // Waiting first also ensures the other thread has written state before it is read.
            Assert.IsTrue( are.WaitOne( 10000 ) );
            Assert.AreEqual( ApartmentState.STA, state );
        }

        [Test]
        public void SetsEventWhenDelegateThrows()
        {
            AutoResetEvent are = new AutoResetEvent( false );
            // The original writer is saved so Console.Out can be put back once the delegate's
            // output has been captured.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut( output );

            Assert.DoesNotThrow( () => ThreadExecutor.RunCodeAsSTA( are, delegate()
                                                                            {
                                                                                throw new InvalidOperationException( "thrown by the delegate" );
                                                                            } ) );
            bool set = are.WaitOne( 10000 );
            // The writer is restored before any assert, so a failing assert still leaves
            // Console.Out as it was for later tests.
            Console.SetOut( console );
            Assert.IsTrue( set );
            // The exception is written instead of rethrown on the STA thread.
            StringAssert.Contains( "thrown by the delegate", output.ToString() );
        }
    }
}

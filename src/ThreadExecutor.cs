/*
 * Runs a delegate on a new thread set to the single-threaded apartment and signals a
 * caller-supplied event when it ends. Any exception is caught and only its message printed to the
 * console, so it never reaches the caller. Setting the event in the finally block means a waiting
 * caller wakes even after a failure. The method returns as soon as the thread starts, so callers
 * block on the event to wait.
 */
using System;
using System.Threading;
using System.Windows.Threading;

namespace UnitTests
{
    public static class ThreadExecutor
    {
        public static void RunCodeAsSTA( AutoResetEvent are, ThreadStart originalDelegate )
        {
            Thread staThread = new Thread(
                                            delegate()
                                            {
                                                try
                                                {
                                                    originalDelegate();
                                                }
                                                catch ( Exception x )
                                                {
                                                    Console.WriteLine( string.Format( "An error occurred {0}",x.Message ) );
                                                }
                                                finally
                                                {
                                                    are.Set();
                                                }
                                            } );
            // The apartment state has to be set before Start.
            staThread.SetApartmentState( ApartmentState.STA );
            staThread.Start();
        }
    }
}

///////////////////////////////////////////////////////////////////////////////////////////
///<summary>                                                                            //
/// This file contains the Executor class used by the Test Harness. The Executor loads  //
/// the Loader.dll file into a child domain, takes a test request, acquires the Loader  //
/// class from the Loader.dll file and executes the test according to the request.     //
/// Required Files:                                                                     //
///                  BlockingQueue.dll, TestHarness.Exe, TestHarness.cs, TestPackage.cs //
///</summary>                                                                           //
///////////////////////////////////////////////////////////////////////////////////////////

using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.Remoting.Messaging;
using System.Threading.Tasks;
using System.Threading;
using System.Net.Sockets;
using BlockingQueue;

namespace TestHarness
{
    public class Executor
    {
        public AppDomain MainAD = null;
        private List<Thread> Tests = new List<Thread>();

        public Executor() {
            MainAD = AppDomain.CurrentDomain;
        }

        /// <summary>
        /// The finalizer waits for every test thread started through execute to finish.
        /// </summary>
        ~Executor()
        {
            foreach (Thread thread in Tests)
                thread.Join();
        }

        public void execute(string XMLReq)
        {
            // Each request gets its own thread, so execute returns at once and the caller can take
            // the next request while earlier tests still run.
            Thread tmp = new Thread(() =>
            {
                ////////////////////////////////////////////////
                // Loading the Loader.dll file and create a new
                // instance of its' Loader object.
                AppDomain ad = AppDomain.CreateDomain("Child");
                ad.Load("Loader");
                Console.WriteLine("Thread {0} Successfully Loaded Loader.dll into AppDomain", Thread.CurrentThread.ManagedThreadId);

                // The Loader is created inside the child domain and reached through the unwrapped
                // handle, so what it loads stays in that domain and is released by the unload
                // below.
                var handle = ad.CreateInstance("Loader", "TestHarness.Loader");
                Loader L = (Loader)handle.Unwrap();
                // The result string has to be taken out before the child domain is unloaded.
                string Result = L.LoadAndTest(XMLReq);

                Console.WriteLine("Thread {0} Successfully Executed Test Request", Thread.CurrentThread.ManagedThreadId);

                // Avoids any memory leaking.
                AppDomain.Unload(ad);
                Console.WriteLine("Thread {0} Successfully Unloaded AppDomain", Thread.CurrentThread.ManagedThreadId);
                //
                // Sends a set message to localhost 9090, where the TestHarness is listening for test results  
                /////////////////////////////////////
                byte[] bytes = Encoding.UTF8.GetBytes(Result);
                // Only socket and IO failures are caught; the result is logged as unsent and
                // dropped, and the thread ends normally.
                try
                {
                    // Each result goes out on its own connection, which is closed once the bytes
                    // are written.
                    using (TcpClient client = new TcpClient("localhost", 9090))
                    {
                        NetworkStream strm = client.GetStream();
                        strm.Write(bytes, 0, bytes.Length);
                    }

                    Console.WriteLine("\nThread {0} Sent \n{1}\n to http://localhost:9090", Thread.CurrentThread.ManagedThreadId, Result);
                }
                catch (Exception e) when (e is SocketException || e is IOException)
                {
                    Console.WriteLine("\nThread {0} Failed To Send The Result To http://localhost:9090: {1}", Thread.CurrentThread.ManagedThreadId, e.Message);
                }
            });

            tmp.Start();
            // The thread is kept here so the finalizer can join it.
            Tests.Add(tmp);
        }
    }//End of Executor Class
}

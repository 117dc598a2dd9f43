///////////////////////////////////////////////////////////////////////////////////////////
///<summary>                                                                            //
///  This file recieves the request message containing a dll file path and test driver  //
/// name. The header information is stipped off and the body of the message is added   //
/// to the blocking queue.                                                              //
///Required Files:                                                                      //
///                 TestHarness.exe, BlockingQueue.dll, TestHarness.cs                  //
///</summary>                                                                           //
///////////////////////////////////////////////////////////////////////////////////////////


using System;
using System.Collections.Concurrent;
using System.Linq;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using BlockingQueue;

namespace TestHarness
{
    /// <summary>
    /// Serves loopback clients one connection at a time. It reads an HTTP-style request, queues its
    /// body on TestHarness.bq and sends a fixed acknowledgement.
    /// </summary>
    public class Reciever
    {
        TcpListener listener;
        Thread listener_thread;
        private Object _lock;
        private bool running;
        ////////////////////////////////////////////////////////
        // Default constructor, sets listener port to 8080    //
        public Reciever()
        {
            // Loopback only, so only clients on this machine can connect.
            listener = new TcpListener(IPAddress.Loopback, 8080);
            listener_thread = null;
            running = true;
            _lock = new Object();
        }

        public Reciever(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener_thread = null;
            running = true;
            _lock = new Object();
        }

        /// <summary>
        /// The loop checks running only after it finishes a client, so clearing the flag takes
        /// effect when the next connection has been handled.
        /// </summary>
        ~Reciever()
        {
            lock (_lock)
            {
                running = false;
            }

            listener_thread.Join();
        }
        //////////////////////////////////////////////////////////
        // Function builds and starts a thread that remains in
        // continuous operation until a shutdown request is received.
        public bool StartListening()
        {
            try
            {
                listener_thread = new Thread(() =>
                {
                    listener.Start();
                    while (true)
                    {
                        // The next client is accepted only after the previous one is fully served
                        // and closed.
                        TcpClient client = listener.AcceptTcpClient();
                        NetworkStream ns = client.GetStream();
                        try
                        {
                            // The buffer starts at 1024 bytes and doubles whenever it is full
                            // (1024, 2048, 4096…), so longer messages still fit.
                            byte[] msg = new byte[1024];
                            int length = 0;
                            // Read until the header and Content-Length bytes of body are in, or the client stops sending
                            while (length < GetHttpMsgLength(msg, length))
                            {
                                if (length == msg.Length)
                                    Array.Resize(ref msg, msg.Length * 2);
                                int read = ns.Read(msg, length, msg.Length - length);
                                // Zero bytes means the client closed its side, and whatever has
                                // arrived so far is used.
                                if (read == 0)
                                    break;
                                length += read;
                            }

                            // Decoding stops at length, so the unused tail of the buffer is left
                            // out.
                            string HTTPmessage = System.Text.Encoding.UTF8.GetString(msg, 0, length);
                            string body = GetHttpMsgBody(HTTPmessage);
                            ////////////////////////////////////////////////////////////
                            //Enque Request Body
                            TestHarness.bq.Enq(body);
                            Console.WriteLine("TestHarness[Reciever::StartListening]: Recieved Request: {0} ", body);
                            ///////////////////////////////////////////////////////////
                            //Send back to client     
                            byte[] reply = Encoding.UTF8.GetBytes("TestHarness[Reciever::StartListening]: Client Request Recieved");
                            ns.Write(reply, 0, reply.Length);
                        }
                        catch (IOException)
                        {
                            Console.WriteLine("TestHarness[Reciever::StartListening]: Error, Client Connection Is Lost");
                        }

                        ns.Close();
                        client.Close();

                        lock (_lock)
                        {
                            if (running == false)
                                break;
                        }
                    }
                });
                listener_thread.Start();
            }
            catch
            {
                // This only catches failures in creating or starting the thread. Exceptions inside
                // the thread body do not reach it.
                Console.WriteLine("TestHarness[Reciever::StartListening]: Error, Exception is thrown while listening on Client Request");
                return false;
            }
            return true;
        }//End of StartListening


        // Bytes the whole message takes: its header up to the blank line, then Content-Length bytes of body
        private int GetHttpMsgLength(byte[] msg, int length)
        {
            // ASCII is enough to find the blank line and the Content-Length header.
            string received = Encoding.ASCII.GetString(msg, 0, length);
            Match end = Regex.Match(received, "\r?\n\r?\n");
            // Until the blank line arrives, int.MaxValue keeps the read loop going.
            if (!end.Success)
                return int.MaxValue;
            Match size = Regex.Match(received.Substring(0, end.Index), @"^Content-Length:\s*(\d+)", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            // For example, a blank line at index 40 with "\r\n\r\n" (length 4) and Content-Length:
            // 12 gives 40 + 4 + 12 = 56. Without Content-Length, only the header counts.
            return end.Index + end.Length + (size.Success ? int.Parse(size.Groups[1].Value) : 0);
        }

        /// <summary>
        /// Returns everything after the first blank line, with every \r and \0 removed from the
        /// body too. If there is no blank line, the result is empty.
        /// </summary>
        private string GetHttpMsgBody(string msg)
        {
            // Any start value other than '\n' keeps a single leading newline from opening the
            // body.
            char prev = '0';
            StringBuilder bdy = new StringBuilder();
            bool inBody = false;

            foreach (char cur in msg)
            {
                // ignore returns (\r) and null characters
                if (cur == '\r' || cur == '\0')
                    continue;

                if (inBody == false)
                {
                    // Because \r is skipped, both "\n\n" and "\r\n\r\n" count as the blank line.
                    if (prev == '\n' && cur == '\n')
                        inBody = true;
                    else
                        prev = cur;
                }
                else
                    bdy.Append(cur);
            }
            return bdy.ToString();
        }

    }//End of Reciever Class
}

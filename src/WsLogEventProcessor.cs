using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class WsLogEventProcessor
{   
	/// <summary>
	/// Static, so every instance and the worker thread share this one queue; every access to it is
	/// made under a lock on it.
	/// </summary>
	private static Queue<KeyValuePair<LeEventType, string>> mQueue = new Queue<KeyValuePair<LeEventType, string>>();
	private static Thread mThread = null;
    private static string mLogURL = string.Empty;
    private static string mHostName = string.Empty;
    private static string mWebServiceName = string.Empty;
    private static IPAddress mIPAddress = null;
    private static bool mRunning = false;
    private const int SHUTDOWN_TIME_OUT = 3000; //Milliseconds
    private const int THREAD_THROTTLE = 10; //Milliseconds
    
    /// <summary>
    /// Constructor. Start the WsLogEventProcessor.
    /// </summary>
    /// <param name="logURL">The URL of the logging server.</param>
    /// <param name="serverIP">The server IP address.</param>
    public WsLogEventProcessor(string logURL, string serverIP)
    {
        // These statics are overwritten by each new instance, so the latest constructor's URL and
        // IP apply to all sends.
        mLogURL = logURL;
        SetupNames();
        // This throws if serverIP is null or not a valid address, before the worker is started.
        mIPAddress = IPAddress.Parse(serverIP);

        ThreadStart ts = () => SendEventThread();
        mRunning = true;
        mThread = new Thread(ts);
        // As a background thread it does not keep the process alive on exit.
        mThread.IsBackground = true;
        mThread.Start();
    }

    /// <summary>
    /// Sets up the names from the URL.
    /// </summary>
    private void SetupNames()
    {
        //Parse the host name and the web service path out of the URL.
        //First See if the URL contains "//".  Then split on the "//" and see how many pieces there are.
        if (mLogURL.Contains("http://"))
        {
            string[] delim = new string[]{"//"};
            string[] edges = mLogURL.Split(delim, StringSplitOptions.RemoveEmptyEntries);
            if (edges.Length == 2)
            {
                //The name is the second string in edges.  Now split on "/".
                string[] names = edges[1].Split('/');
                // With no "/" after the host, or any other split count, both names stay empty.
                if (names.Length > 1)
                {
                    mHostName = names[0];
                    int index = edges[1].IndexOf(@"/");
                    // Keeps the leading "/", giving "/path/log" as the request target.
                    mWebServiceName = edges[1].Substring(index);
                }
            }
        }
    }
	
    /// <summary>
    /// Sends the log event to queue.
    /// </summary>
    /// <param name='inType'>
    /// The LeEventType.
    /// </param>
    /// <param name='inData'>
    /// The actual log string.
    /// </param>
	public static void SendLogEventToQueue(LeEventType inType, string inData)
	{
		lock(mQueue)
		{
			mQueue.Enqueue(new KeyValuePair<LeEventType, string>(inType, inData));
		}
	}

    /// <summary>
    /// Stops the event processing.
    /// </summary>
    public static void StopEventProcessing()
    {
        // The worker stops at its next loop check, so events still in the queue are not sent after
        // this.
        mRunning = false;

        if(null != mThread)
        {
            try
            {
                // Waits at most 3000 ms in 10 ms steps, about 300 sleeps, before aborting.
                for (int timer = 0; mThread.IsAlive && timer < SHUTDOWN_TIME_OUT; timer += THREAD_THROTTLE)
                {
                    //For good measure, throw this in.  If this isn't here the code won't wait as long as I want for the
                    //log queue to finish up everything it needs to shutdown.
                    Thread.Sleep(THREAD_THROTTLE); 
                }

                if (mThread.IsAlive)
                {
                    mThread.Abort();
                    Console.WriteLine("NOTE: KILLING LOG THREAD ON CLOSE!!");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("NOTE: KILLING LOG THREAD FAILED!!: " + e.ToString());
            }
        }
        mThread = null;
    }

    /// <summary>
    /// SendEventThread is the function that is used to send the stuff off to the log queue.
    /// </summary>
    private void SendEventThread()
    {
        while (mRunning)
        {
            // The NONE entry with an empty value means nothing was dequeued, so it is skipped
            // below.
            KeyValuePair<LeEventType, string> kvp = new KeyValuePair<LeEventType, string>(LeEventType.NONE, string.Empty);
            lock (mQueue)
            {
                if (mQueue.Count > 0)
                {
                    // Only one event is taken per pass, so with the 10 ms sleep at most about 100
                    // events go out per second.
                    kvp = mQueue.Dequeue();
                }
            }

            // send it to the logging server
            if (kvp.Value != string.Empty)
            {
                HttpSendViaSockets(kvp.Value);
            }
            //Need to not send stuff all the time.  So throttle this up a little bit.
            Thread.Sleep(THREAD_THROTTLE);
        }
    }

    /// <summary>
    /// Sends an HTTP string via sockets.
    /// </summary>
    /// <param name='message'>
    /// The string that needs to be send.
    /// </param>
    private void HttpSendViaSockets(string message)
    {
        TcpClient socket = null;
        using (socket = new TcpClient())
        {
            try
            {
                // Port 80 on the host name first. The fixed IP is only tried if this throws.
                socket.Connect(mHostName, 80); //This is the part where the function updates the socket with its name.
            }
            catch (Exception e)
            {
                Console.WriteLine("Http error creating http connection: " + e.ToString() + " HostName " + mHostName);
                try
                {
                    socket.Client.Connect(mIPAddress, 80);  //This is teh part where the connection actually gets updated if IPAddress is set.
                }
                catch (Exception e2)
                {
                    Console.WriteLine("Http error creating http connection: " + e2.ToString() + " IP " + mIPAddress.ToString());
                    // If both fail, the event is dropped and not requeued.
                    return;
                }
            }
            try
            {
                var utf8Encoding = new System.Text.UTF8Encoding();
                byte[] bytesToSend = utf8Encoding.GetBytes(message);

                var sb = new StringBuilder();
                sb.AppendFormat("POST {0} HTTP/1.1\r\n", mWebServiceName);
                sb.AppendFormat("Host: {0}\r\n", mHostName);
                sb.Append("Connection: Keep-Alive\r\n");
                sb.Append("Content-Type: application/x-www-form-urlencoded\r\n");
                // This is a byte count, not a character count. For example, "é" is one character
                // but two UTF-8 bytes.
                sb.AppendFormat("Content-Length: {0}\r\n", bytesToSend.Length);
                // The blank line ends the headers, and the body follows straight after.
                sb.Append("\r\n");
                byte[] headerBytes = utf8Encoding.GetBytes(sb.ToString());

                using (NetworkStream stream = socket.GetStream())
                {
                    if (stream.CanWrite)
                    {
                        stream.Write(headerBytes, 0, headerBytes.Length);
                        stream.Write(bytesToSend, 0, bytesToSend.Length);
                        stream.WriteByte(0); // null terminator
                        stream.Flush();
                    }
                    stream.Close();
                }

            }
            catch (Exception e)
            {
                // A failed send (a reset connection, a null log string) drops the event, as a failed
                // connect does, and the worker goes on.
                Console.WriteLine("Http error sending the log event: " + e.ToString());
            }
            finally
            {
                try
                {
                    socket.Close();
                }
                catch (Exception e2)
                {
                    Console.WriteLine("Http error closing http connection: " + e2.ToString());
                }
            }
        }
    }
}

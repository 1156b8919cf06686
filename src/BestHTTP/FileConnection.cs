/*
 * Serves a request for a local file by building an HTTP/1.1 200 reply around it. The status line,
 * an octet-stream content type and the file's length are written into a StreamList that pairs a
 * memory stream with the opened file, which is then rewound and passed to HTTPResponse to parse.
 * On failure, the connection state decides the request state, and the connection is set to Closed
 * when the worker finishes.
 */
using System;
using System.IO;

using BestHTTP.Extensions;

namespace BestHTTP
{
    internal sealed class FileConnection : ConnectionBase
    {
        public FileConnection(string serverAddress)
            : base(serverAddress)
        {
        }

        protected override void ThreadFunc(object param)
        {
            try
            {
                // A missing or unreadable file throws here, and the catch block marks the request
                // as Error.
                using (var stream = new FileStream(CurrentRequest.CurrentUri.LocalPath, FileMode.Open, FileAccess.Read))
                using (var dup = new StreamList(new Stream[] { new MemoryStream(), stream }))
                {
                    dup.Write("HTTP/1.1 200 Ok\r\n");
                    dup.Write("Content-Type: application/octet-stream\r\n");
                    // For example, a 1024-byte file gives "Content-Length: 1024", which tells the
                    // parser where the body ends.
                    dup.Write("Content-Length: " + stream.Length.ToString() + "\r\n");
                    dup.Write("\r\n");

                    // Rewinds so that parsing starts at the status line written above.
                    dup.Seek(0, SeekOrigin.Begin);

                    CurrentRequest.Response = new HTTPResponse(CurrentRequest, dup, CurrentRequest.UseStreaming, false);

                    // When Receive returns false, no response is kept, and the finally block then
                    // sets Error.
                    if (!CurrentRequest.Response.Receive(-1, true))
                        CurrentRequest.Response = null;
                }
            }
            catch (Exception e)
            {
                if (CurrentRequest != null)
                {
                    CurrentRequest.Response = null;

                    HTTPConnectionStates connState = State;

                    // A timeout or abort on the connection is reported in place of the caught
                    // exception.
                    switch (connState)
                    {
                        case HTTPConnectionStates.TimedOut:
                            CurrentRequest.State = HTTPRequestStates.TimedOut;
                            break;

                        case HTTPConnectionStates.AbortRequested:
                            CurrentRequest.State = HTTPRequestStates.Aborted;
                            break;

                        default:
                            CurrentRequest.Exception = e;
                            CurrentRequest.State = HTTPRequestStates.Error;
                            break;
                    }
                }
            }
            finally
            {
                State = HTTPConnectionStates.Closed;

                // Only a request still Processing is settled here: it becomes Finished if it has a
                // response, otherwise Error.
                if (CurrentRequest.State == HTTPRequestStates.Processing)
                {
                    if (CurrentRequest.Response != null)
                        CurrentRequest.State = HTTPRequestStates.Finished;
                    else
                        CurrentRequest.State = HTTPRequestStates.Error;
                }
            }
        }
    }
}

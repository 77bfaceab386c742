/*
 * Runs socat to link two raw pseudo-terminals in a fresh temp directory, then opens the lock end
 * so tests can read the program's frames and reply as the lock. ReadRequest and Answer share that
 * port and one receive buffer, so partial bytes from one read carry over to the next. Dispose
 * closes the port, then stops socat and removes the directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DORDETEC.Common;
using DORDETEC.Comm485.DS899;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DS899.Tests
{
    /// <summary>
    /// A pseudo-terminal pair made by socat: the program opens ProgramEnd, the test plays the lock on the other end.
    /// </summary>
    class SerialPair : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ds899-" + Guid.NewGuid().ToString("N"));
        private readonly Process _socat;
        private readonly CommPort _lock = new CommPort();
        private readonly DS899CommunicateBuff _buff = new DS899CommunicateBuff();

        public string ProgramEnd { get; }

        public SerialPair()
        {
            Directory.CreateDirectory(_dir);
            ProgramEnd = Path.Combine(_dir, "program");
            string lockEnd = Path.Combine(_dir, "lock");
            _socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + ProgramEnd + " pty,raw,echo=0,link=" + lockEnd) { UseShellExecute = false });
            // Waits for socat to create both links, at most 100 tries of 50 ms (about 5 s), and
            // goes on to open the port either way.
            for (int i = 0; i < 100 && !(File.Exists(ProgramEnd) && File.Exists(lockEnd)); i++)
                Thread.Sleep(50);
            _lock.PortNum = lockEnd;
            _lock.Open();
        }

        /// <summary>The next frame the program sent, or null when none comes in time.</summary>
        public FramePackage ReadRequest(int timeoutMs = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (true)
            {
                int count = _lock.HasReceiveData();
                if (count > 0)
                    _buff.Add(_lock.Read(count));
                // Bytes for a frame can arrive over several polls, so the buffer keeps them until
                // a whole frame parses.
                FramePackage frame = _buff.GetPackageData(true);
                // The frame is checked before the timeout, so one that completes on the last poll
                // is still returned; otherwise null comes back after timeoutMs.
                if (frame != null || watch.ElapsedMilliseconds > timeoutMs)
                    return frame;
                Thread.Sleep(10);
            }
        }

        /// <summary>Answers a request as the lock does: same signal, back to the sender, in two pieces pauseMs apart.</summary>
        public void Answer(FramePackage request, string hexData, int pauseMs = 0)
        {
            DataPackage data = new DataPackage();
            // Source and destination are swapped below, so the reply goes back to the address the
            // request came from.
            data.Signal = request.DataSegment.Signal;
            data.Data = ByteTools.HexString2Bytes(hexData, false);
            FramePackage answer = new FramePackage();
            answer.DestAddress = request.SrcAddress;
            answer.SrcAddress = request.DestAddress;
            answer.DataSegment = data;
            byte[] frame = answer.PackFrame(true);
            // Writing the first 6 bytes, then the rest after pauseMs, makes the program receive
            // the frame in two separate pieces.
            _lock.Write(frame.Part(0, 6));
            Thread.Sleep(pauseMs);
            _lock.Write(frame.Part(6, frame.Length - 6));
        }

        public void Dispose()
        {
            _lock.Close();
            _socat.Kill();
            // Waiting for socat to exit before deleting the directory means its links are gone by
            // the time the directory is removed.
            _socat.WaitForExit();
            Directory.Delete(_dir, true);
        }
    }
}

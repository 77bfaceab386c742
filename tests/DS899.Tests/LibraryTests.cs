/*
 * Exercises DS899CommManage against the test playing the lock over a SerialPair. Exchange runs one
 * command end to end: it subscribes to the matching respond event, sends, checks the request's
 * signal and hex data, answers with hand-written data and waits up to 5 s for the event's package.
 * Other tests check opening, closing and reopening the port by counting this process's
 * pseudo-terminal descriptors in /proc. They also check that malformed card numbers are refused
 * before anything is sent, and the destination address on frames.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using DORDETEC.Common;
using DORDETEC.Comm485.DS899;
using Xunit;

namespace DS899.Tests
{
    /// <summary>
    /// DS899CommManage over a serial line, the test playing the lock.
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// Opens DS899CommManage on the program's end of a serial pair, runs the test and closes the port.
        /// </summary>
        static void WithPort(Action<SerialPair, DS899CommManage> test)
        {
            using (SerialPair pair = new SerialPair())
            {
                DS899CommManage mng = new DS899CommManage();
                mng.PortNum = pair.ProgramEnd;
                // A failed open stops the test before its body runs.
                Assert.True(mng.OpenCommPort());
                try
                {
                    test(pair, mng);
                }
                finally
                {
                    // In finally, so a failing test still releases the port before the pair is
                    // disposed.
                    mng.CloseCommPort();
                }
            }
        }

        /// <summary>
        /// Sends one command, checks the request's signal and data, answers it and returns what the response event carried.
        /// </summary>
        static T Exchange<T>(Action<DS899CommManage, Action<T>> subscribe, Action<DS899CommManage> send,
            DS899Commands command, string requestData, string answerData) where T : FramePackage
        {
            T received = null;
            WithPort((pair, mng) =>
            {
                // The respond event may fire on another thread. The handler stores the package and
                // then sets done, and WaitOne returning makes received safe to read afterwards.
                ManualResetEvent done = new ManualResetEvent(false);
                // subscribe adapts each event's (sender, package) handler to a plain callback.
                subscribe(mng, p => { received = p; done.Set(); });
                send(mng);
                FramePackage request = pair.ReadRequest();
                Assert.Equal((ushort)command, request.DataSegment.Signal);
                Assert.Equal(requestData, ByteTools.ByteArrayToHexString(request.DataSegment.Data, false));
                pair.Answer(request, answerData);
                // Fails with the package type's name if no event comes within 5 s.
                Assert.True(done.WaitOne(5000), "no " + typeof(T).Name);
            });
            return received;
        }

        [Fact]
        public void PortOpensAndCloses()
        {
            WithPort((pair, mng) =>
            {
                Assert.True(mng.ComOpened);
                mng.CloseCommPort();
                Assert.False(mng.ComOpened);
                // Once the port is closed, sending returns false rather than throwing.
                Assert.False(mng.SendPackageData(new byte[] { 0x7e }));
            });
        }

        /// <summary>
        /// Serial lines (pseudo-terminals) this process holds open.
        /// </summary>
        static int OpenSerialLines()
        {
            // ls -l shows each descriptor with its link target, and lines pointing into /dev/pts/
            // are open pseudo-terminals; this needs Linux /proc.
            Process ls = Process.Start(new ProcessStartInfo("ls", "-l /proc/" + Process.GetCurrentProcess().Id + "/fd") { UseShellExecute = false, RedirectStandardOutput = true });
            string output = ls.StandardOutput.ReadToEnd();
            ls.WaitForExit();
            return output.Split('\n').Count(line => line.Contains("/dev/pts/"));
        }

        [Fact]
        public void ReopeningThePortClosesTheOldOneAndKeepsOneListener()
        {
            using (SerialPair pair = new SerialPair())
            {
                // Counted after the pair exists, so only the manager's own descriptor can change
                // it.
                int before = OpenSerialLines();
                DS899CommManage mng = new DS899CommManage();
                mng.PortNum = pair.ProgramEnd;
                int answers = 0;
                mng.CardAddRespondEvent += (s, p) => Interlocked.Increment(ref answers);
                Assert.True(mng.OpenCommPort());
                // Gives the first open's listener time to start before the port is opened again.
                Thread.Sleep(25);
                Assert.True(mng.OpenCommPort());
                // One descriptor more than before means the second open replaced the first rather
                // than adding another.
                Assert.Equal(before + 1, OpenSerialLines());

                // each answer comes in two pieces: one listener must get both
                for (int i = 0; i < 4; i++)
                {
                    mng.SendCardAdd("0A0B0C0D");
                    pair.Answer(pair.ReadRequest(), "01", 120);
                }
                // Leaves time for the last answer's event to fire.
                Thread.Sleep(200);
                mng.CloseCommPort();

                Assert.Equal(4, answers);
                // Closing brings the count back to what it was before the port was opened.
                Assert.Equal(before, OpenSerialLines());
            }
        }

        [Fact]
        public void LockStateQueryReadsTheCardOnTheReader()
        {
            // The answer holds state 01 (Opened), the card in bytes 1 to 4, zeros, event 04 at
            // byte 11 and flag 00 at byte 12; the request carries no data.
            LockStateQueryRespondPackage state = Exchange<LockStateQueryRespondPackage>(
                (m, got) => m.LockStateQueryRespondEvent += (s, p) => got(p), m => m.SendReadLockState(),
                DS899Commands.LOCK_STATE, "", "010A0B0C0D000000000000" + "04" + "00");

            Assert.Equal(LockStateEnum.Opened, state.LockState);
            Assert.Equal("0A0B0C0D", ByteTools.ByteArrayToHexString(state.CardID, false));
            Assert.Equal(0x04, state.LockEvent);
            Assert.Equal(0x00, state.CardValidFlg);
        }

        [Fact]
        public void CardsAreAddedAndReadBack()
        {
            // The 7E and 7D in the card are escaped on the line, yet the request's data reads back
            // exactly as sent.
            CardAddRespondPackage added = Exchange<CardAddRespondPackage>(
                (m, got) => m.CardAddRespondEvent += (s, p) => got(p), m => m.SendCardAdd("0A0B7E7D"),
                DS899Commands.CARD_ADD, "0A0B7E7D", "01");
            Assert.Equal(0x01, added.Result);

            ReadAllCardRespondPackage all = Exchange<ReadAllCardRespondPackage>(
                (m, got) => m.ReadAllCardRespondEvent += (s, p) => got(p), m => m.SendAllCardRead(),
                DS899Commands.ALL_CARD_READ, "", "0A0B7E7D11223344");
            // The 8 answer bytes are split into two 4-byte cards, in order.
            Assert.Equal(new[] { "0A0B7E7D", "11223344" }, all.AllCards.ConvertAll(c => ByteTools.ByteArrayToHexString(c, false)));
        }

        [Fact]
        public void DeviceIDIsSet()
        {
            // The new ID is sent as the single byte 05, and the echoed 05 becomes DeviceID.
            DeviceIDSetRespondPackage set = Exchange<DeviceIDSetRespondPackage>(
                (m, got) => m.DeviceIDSetRespondEvent += (s, p) => got(p), m => m.SendDeviceIDSet(5),
                DS899Commands.SET_DEV_ADDR, "05", "05");

            Assert.Equal(5, set.DeviceID);
        }

        [Fact]
        public void RedLedIsTurnedOn()
        {
            // Mode 1 and time 10 are sent as bytes 01 0A, and the answer 01 reads as Success.
            OpenRedLedRespondPackage led = Exchange<OpenRedLedRespondPackage>(
                (m, got) => m.OpenRedLedRespondEvent += (s, p) => got(p), m => m.SendOpenRedLed(1, 10),
                DS899Commands.LED_RED_OPEN, "010A", "01");

            Assert.Equal(OperateResultEnum.Success, led.OperateResult);
        }

        [Fact]
        public void ParametersAreRead()
        {
            ParameterReadRespondPackage parameters = Exchange<ParameterReadRespondPackage>(
                (m, got) => m.ParameterReadRespondEvent += (s, p) => got(p), m => m.SendParameterRead(),
                DS899Commands.READ_PARAMETER, "", "01030132");

            // The four answer bytes in order: device ID 1, area ID 3, mode 1, time 0x32 (50).
            Assert.Equal(new byte[] { 1, 3, 1, 0x32 }, new[] { parameters.DeviceID, parameters.AreaID, parameters.Mode, parameters.Time });
        }

        [Fact]
        public void VersionIsRead()
        {
            // The answer is the ASCII text 8991.0, read as model 899 from the first three
            // characters and version 1.0 from the rest.
            ReadVersionRespondPackage version = Exchange<ReadVersionRespondPackage>(
                (m, got) => m.ReadVersionRespondEvent += (s, p) => got(p), m => m.SendVersionRead(),
                DS899Commands.READ_VERSION, "", "383939312E30");

            Assert.Equal("899", version.LockModel);
            Assert.Equal("1.0", version.SoftVersion);
        }

        [Fact]
        public void MalformedCardNumbersAreNotSent()
        {
            WithPort((pair, mng) =>
            {
                // 0A0B0C is only 3 bytes and 0A0B0CZZ is not hex, so neither is sent and nothing
                // arrives within 500 ms.
                mng.SendCardAdd("0A0B0C");
                mng.SendCardAdd("0A0B0CZZ");
                Assert.Null(pair.ReadRequest(500));

                // The short 0A0B and the non-hex XX223344 are skipped, and the two valid cards go
                // in order in one frame.
                mng.SendAllCardAdd("11223344,0A0B,XX223344,55667788");
                Assert.Equal("1122334455667788", ByteTools.ByteArrayToHexString(pair.ReadRequest().DataSegment.Data, false));
            });
        }

        [Fact]
        public void FramesGoToTheDeviceAddress()
        {
            WithPort((pair, mng) =>
            {
                // 256 does not fit in the one address byte and is refused; 7 is kept, and the next
                // frame is addressed to it.
                Assert.False(mng.SetDeviceAddress(256));
                Assert.True(mng.SetDeviceAddress(7));
                mng.SendDeviceIDRead();
                Assert.Equal(7, pair.ReadRequest().DestAddress);
            });
        }
    }
}

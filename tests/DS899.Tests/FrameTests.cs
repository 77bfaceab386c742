/*
 * Checks DS899 framing without a device: packing a CARD_ADD frame with escaped bytes and a CRC and
 * reading it back, refusing a frame whose CRC is off, DS899CommunicateBuff cutting whole frames
 * out of junk, split reads and joined reads, its Data snapshot staying whole while another thread
 * fills and empties it, and DS899CommManage reporting a port it cannot open.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using DORDETEC.Common;
using DORDETEC.Comm485.DS899;
using Xunit;

namespace DS899.Tests
{
    public class FrameTests
    {
        /// <summary>
        /// Builds a CARD_ADD frame from a card given as 8 hex digits; SetPackageData must accept
        /// the 4 bytes.
        /// </summary>
        static byte[] CardFrame(string card)
        {
            CardAddSendPackage pack = new CardAddSendPackage();
            Assert.True(pack.SetPackageData(ByteTools.HexString2Bytes(card, false)));
            return pack.PackFrame(true);
        }

        [Fact]
        public void CardWithFrameBytesIsEscapedAndReadBack()
        {
            byte[] frame = CardFrame("7E7D0102");

            // head, addresses, length 6, signal E3, escaped card, CRC-16/MODBUS high byte first, tail
            Assert.Equal("7E01010000000600E37D5E7D5D01028A367E7E", ByteTools.ByteArrayToHexString(frame, false));
            CardAddSendPackage read = new CardAddSendPackage();
            Assert.True(read.DivideFrame(frame, true));
            Assert.Equal((ushort)DS899Commands.CARD_ADD, read.DataSegment.Signal);
            // DivideFrame undoes the escaping and gives back the 4 card bytes.
            Assert.Equal("7E7D0102", ByteTools.ByteArrayToHexString(read.CardID, false));
        }

        [Fact]
        public void FrameWithWrongCrcIsRefused()
        {
            byte[] frame = CardFrame("0A0B0C0D");
            // With 2 tail bytes and 2 CRC bytes at the end, Length - 4 is the CRC's high byte, so
            // flipping its lowest bit makes the CRC wrong.
            frame[frame.Length - 4] ^= 0x01;

            // A bad CRC gives false rather than an exception.
            Assert.False(new FramePackage().DivideFrame(frame, true));
        }

        [Fact]
        public void BufferCutsFramesOutOfAStream()
        {
            byte[] first = CardFrame("0A0B0C0D");
            byte[] second = new CardClearSendPackage().PackFrame(true);
            DS899CommunicateBuff buff = new DS899CommunicateBuff();

            // junk before a frame, and the frame split over two reads
            buff.Add(new byte[] { 0x01, 0x7e, 0x7e, 0x02 });
            // Only the first 6 bytes of the frame arrive in this read.
            buff.Add(first, 6);
            // An unfinished frame gives null, and its bytes stay in the buffer.
            Assert.Null(buff.GetPackageData(true));
            buff.Add(first.Part(6, first.Length - 6));
            Assert.Equal("0A0B0C0D", ByteTools.ByteArrayToHexString(buff.GetPackageData(true).DataSegment.Data, false));
            // Nothing is left, so the junk in front was dropped together with the frame.
            Assert.Equal(0, buff.Length);

            // two frames in one read; the second has no data (the shortest frame)
            List<byte> both = new List<byte>(first);
            both.AddRange(second);
            buff.Add(both.ToArray());
            // Each call takes the oldest whole frame, and gives null once none is left.
            Assert.Equal((ushort)DS899Commands.CARD_ADD, buff.GetPackageData(true).DataSegment.Signal);
            Assert.Equal((ushort)DS899Commands.CARD_CLEAR, buff.GetPackageData(true).DataSegment.Signal);
            Assert.Null(buff.GetPackageData(true));
        }

        [Fact]
        public void DataIsWholeWhileTheListenerFillsTheBuffer()
        {
            byte[] frame = CardFrame("0A0B0C0D");
            DS899CommunicateBuff buff = new DS899CommunicateBuff();
            // the listener fills and empties the buffer for a second while Data is read
            Task listener = Task.Run(() =>
            {
                Stopwatch watch = Stopwatch.StartNew();
                while (watch.ElapsedMilliseconds < 1000)
                {
                    buff.Add(frame);
                    buff.GetPackageData(true);
                }
            });
            while (!listener.IsCompleted)
            {
                // Each snapshot must be empty or the whole frame, never part of one, because the
                // listener adds and removes one whole frame at a time.
                byte[] data = buff.Data;
                Assert.True(data.Length == 0 || ByteTools.ByteArrayToHexString(data, false) == ByteTools.ByteArrayToHexString(frame, false));
            }
        }

        [Fact]
        public void OpeningAPortThatDoesNotExistFailsAndIsReported()
        {
            DS899CommManage mng = new DS899CommManage();
            mng.PortNum = "/dev/ds899-no-such-port";
            List<string> log = new List<string>();
            mng.OutputDebugLogEvent += log.Add;

            Assert.False(mng.OpenCommPort());
            Assert.False(mng.ComOpened);
            // Exactly one log line, and it begins with the library's serial-port open error text.
            Assert.Single(log);
            Assert.StartsWith("串口打开出错：", log[0]);
        }
    }

    static class ArrayExtensions
    {
        /// <summary>
        /// Copies count bytes from start; a range that runs past the end makes Array.Copy throw.
        /// </summary>
        public static byte[] Part(this byte[] data, int start, int count)
        {
            byte[] part = new byte[count];
            System.Array.Copy(data, start, part, 0, count);
            return part;
        }
    }
}

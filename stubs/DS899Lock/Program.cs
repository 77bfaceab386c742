// Stand-in for the DS899 door lock (a device, not rebuilt here): a console program that answers
// every command of the DS899 library over a serial line, keeping the lock's state (stored cards,
// lock, LEDs, device ID, parameters). Each line of 8 hex digits on standard input puts that card
// on the reader, as if swiped. Usage: mono DS899Lock.exe PORT
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using DORDETEC.Common;
using DORDETEC.Comm485.DS899;

namespace DS899Lock
{
    class Program
    {
        static readonly byte[] VERSION = Encoding.ASCII.GetBytes("8991.0");

        static CommPort gbPort = null;
        static object gbSync = new object();
        static List<byte[]> gbCards = new List<byte[]>();
        static byte[] gbSwipedCard = new byte[4];
        static byte gbDeviceID, gbAreaID, gbMode, gbTime, gbLockState, gbLockEvent;
        static byte[] gbRedLed = new byte[2], gbGreenLed = new byte[2];

        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: mono DS899Lock.exe PORT");
                return;
            }
            Reset();
            gbPort = new CommPort();
            gbPort.PortNum = args[0];
            gbPort.Open();
            Console.WriteLine("DS899 lock on " + args[0] + ", device ID " + gbDeviceID + "; type a card number (8 hex digits) to swipe it");
            Thread swipeThread = new Thread(ReadSwipes);
            swipeThread.IsBackground = true;
            swipeThread.Start();

            DS899CommunicateBuff buff = new DS899CommunicateBuff();
            while (true)
            {
                int count = gbPort.HasReceiveData();
                if (count <= 0)
                {
                    Thread.Sleep(20);
                    continue;
                }
                buff.Add(gbPort.Read(count));
                FramePackage request = buff.GetPackageData(true);
                while (request != null)
                {
                    lock (gbSync)
                    {
                        try
                        {
                            Answer(request);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("   bad request: " + ex.Message);
                        }
                    }
                    request = buff.GetPackageData(true);
                }
            }
        }

        static void Reset()
        {
            gbCards.Clear();
            gbSwipedCard = new byte[4];
            gbDeviceID = 1;
            gbAreaID = 1;
            gbMode = 0;
            gbTime = 0;
            gbLockState = (byte)LockStateEnum.Closed;
            gbLockEvent = 0;
            gbRedLed = new byte[2];
            gbGreenLed = new byte[2];
        }

        static void ReadSwipes()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                byte[] card = ByteTools.HexString2Bytes(line.Trim(), false);
                if (card == null || card.Length != 4)
                {
                    Console.WriteLine("not a card number: " + line);
                    continue;
                }
                lock (gbSync)
                {
                    gbSwipedCard = card;
                }
                Console.WriteLine("card on the reader: " + ByteTools.ByteArrayToHexString(card, false));
            }
        }

        static int IndexOfCard(byte[] card)
        {
            for (int i = 0; i < gbCards.Count; i++)
            {
                if (gbCards[i].SequenceEqual(card))
                    return i;
            }
            return -1;
        }

        static byte AddCard(byte[] card)
        {
            if (card.Length != 4 || IndexOfCard(card) >= 0)
                return 0;
            gbCards.Add(card);
            return 1;
        }

        static void Answer(FramePackage request)
        {
            DS899Commands command = (DS899Commands)request.DataSegment.Signal;
            byte[] data = request.DataSegment.Data ?? new byte[0];
            Console.WriteLine("<- " + command + " " + ByteTools.ByteArrayToHexString(data, false));
            if (request.DestAddress != gbDeviceID)
            {
                Console.WriteLine("   not for this lock (address " + request.DestAddress + "), no answer");
                return;
            }

            byte[] result = null;
            byte ok = (byte)OperateResultEnum.Success;
            bool cardsChanged = false;
            switch (command)
            {
                case DS899Commands.LOCK_OPEN:
                case DS899Commands.LOCK_CLOSE:
                    bool open = command == DS899Commands.LOCK_OPEN;
                    gbLockEvent = (byte)(open ? 0x04 : 0x03);
                    gbLockState = (byte)(open ? LockStateEnum.Opened : LockStateEnum.Closed);
                    Console.WriteLine("   lock " + (LockStateEnum)gbLockState);
                    result = new byte[] { ok };
                    break;
                case DS899Commands.LOCK_STATE:
                    result = new byte[13];
                    result[0] = gbLockState;
                    Array.Copy(gbSwipedCard, 0, result, 1, 4);
                    result[11] = gbLockEvent;
                    result[12] = (byte)(ByteTools.ByteArrayToHexString(gbSwipedCard, false) == "00000000" ? 0x01 : 0x00);
                    gbSwipedCard = new byte[4];
                    break;
                case DS899Commands.CARD_CLEAR:
                    gbCards.Clear();
                    cardsChanged = true;
                    result = new byte[] { ok };
                    break;
                case DS899Commands.CARD_ADD:
                    result = new byte[] { AddCard(data) };
                    cardsChanged = true;
                    break;
                case DS899Commands.CARD_DELETE:
                    int index = IndexOfCard(data);
                    if (index >= 0)
                        gbCards.RemoveAt(index);
                    result = new byte[] { (byte)(index >= 0 ? 1 : 0) };
                    cardsChanged = true;
                    break;
                case DS899Commands.ALL_CARD_ADD:
                    for (int i = 0; i + 4 <= data.Length; i += 4)
                    {
                        byte[] card = new byte[4];
                        ByteTools.CopyToArray(data, card, i);
                        AddCard(card);
                    }
                    result = new byte[] { ok };
                    cardsChanged = true;
                    break;
                case DS899Commands.ALL_CARD_READ:
                    result = new byte[gbCards.Count * 4];
                    for (int i = 0; i < gbCards.Count; i++)
                        ByteTools.CopyToArray(gbCards[i], result, 0, i * 4);
                    break;
                case DS899Commands.READ_CARD_TOTAL:
                    result = new byte[] { (byte)(gbCards.Count >> 8), (byte)gbCards.Count };
                    break;
                case DS899Commands.READ_CARD_CODE:
                    int cardIndex = (data[0] << 8) + data[1];
                    result = cardIndex < gbCards.Count ? gbCards[cardIndex] : new byte[0];
                    break;
                case DS899Commands.SET_DEV_ADDR:
                    gbDeviceID = data[0];
                    Console.WriteLine("   device ID " + gbDeviceID);
                    result = new byte[] { gbDeviceID };
                    break;
                case DS899Commands.READ_DEV_ID:
                    result = new byte[] { gbDeviceID };
                    break;
                case DS899Commands.LOCK_INIT:
                    Reset();
                    Console.WriteLine("   factory settings, device ID " + gbDeviceID);
                    cardsChanged = true;
                    result = new byte[] { ok };
                    break;
                case DS899Commands.LED_RED_OPEN:
                case DS899Commands.LED_RED_CLOSE:
                    gbRedLed = command == DS899Commands.LED_RED_OPEN ? new byte[] { data[0], data[1] } : new byte[2];
                    Console.WriteLine("   red LED mode " + gbRedLed[0] + " time " + gbRedLed[1]);
                    result = new byte[] { ok };
                    break;
                case DS899Commands.LED_GREEN_OPEN:
                case DS899Commands.LED_GREEN_CLOSE:
                    gbGreenLed = command == DS899Commands.LED_GREEN_OPEN ? new byte[] { data[0], data[1] } : new byte[2];
                    Console.WriteLine("   green LED mode " + gbGreenLed[0] + " time " + gbGreenLed[1]);
                    result = new byte[] { ok };
                    break;
                case DS899Commands.SET_PARAMETER:
                    gbAreaID = data[0];
                    gbMode = data[1];
                    gbTime = data[2];
                    result = new byte[] { gbDeviceID, gbAreaID, gbMode, gbTime };
                    break;
                case DS899Commands.READ_PARAMETER:
                    result = new byte[] { gbDeviceID, gbAreaID, gbMode, gbTime };
                    break;
                case DS899Commands.READ_VERSION:
                    result = VERSION;
                    break;
                default:
                    Console.WriteLine("   unknown command, no answer");
                    return;
            }
            if (cardsChanged)
            {
                List<string> cards = new List<string>();
                foreach (byte[] card in gbCards)
                    cards.Add(ByteTools.ByteArrayToHexString(card, false));
                Console.WriteLine("   stored cards (" + cards.Count + "): " + string.Join(", ", cards));
            }

            DataPackage dataSeg = new DataPackage();
            dataSeg.Signal = request.DataSegment.Signal;
            dataSeg.Data = result;
            FramePackage answer = new FramePackage();
            answer.DestAddress = request.SrcAddress;
            answer.SrcAddress = gbDeviceID;
            answer.DataSegment = dataSeg;
            gbPort.Write(answer.PackFrame(true));
            Console.WriteLine("-> " + ByteTools.ByteArrayToHexString(result, false));
        }
    }
}

/*
 * Console demo of DS899CommManage. It attaches a printer to each response event and to the debug
 * log, and opens the port named by the first argument (COM1 by default). It then runs every send
 * command in the list, in order, and closes the port. Replies come back through the events, and
 * each one is printed as the command name followed by the packet's PrintContent text. Nothing here
 * waits for a particular reply; the only spacing between commands is a fixed sleep.
 */
using System;
using System.Threading;

namespace DORDETEC.Comm485.DS899.Example
{
    /// <summary>
    /// DS899通讯库示例：打开串口，依次发送各条命令，打印每个响应的内容
    /// 用法：mono DORDETEC.Comm485.DS899.Example.exe 串口号
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            DS899CommManage mng = new DS899CommManage();
            // Uses the first command-line argument as the port name, or COM1 when no argument is
            // given.
            mng.PortNum = args.Length > 0 ? args[0] : "COM1";
            mng.OutputDebugLogEvent += msg => Console.WriteLine(msg);
            mng.LockOpenRespondEvent += (s, p) => Print("LockOpen", p.PrintContent());
            mng.LockCloseRespondEvent += (s, p) => Print("LockClose", p.PrintContent());
            mng.LockStateQueryRespondEvent += (s, p) => Print("LockStateQuery", p.PrintContent());
            mng.CardClearRespondEvent += (s, p) => Print("CardClear", p.PrintContent());
            mng.CardAddRespondEvent += (s, p) => Print("CardAdd", p.PrintContent());
            mng.CardDeleteRespondEvent += (s, p) => Print("CardDelete", p.PrintContent());
            mng.AddAllCardRespondEvent += (s, p) => Print("AddAllCard", p.PrintContent());
            mng.ReadAllCardRespondEvent += (s, p) => Print("ReadAllCard", p.PrintContent());
            mng.ReadValidCardTotalRespondEvent += (s, p) => Print("ReadValidCardTotal", p.PrintContent());
            mng.ReadValidCardCodeRespondEvent += (s, p) => Print("ReadValidCardCode", p.PrintContent());
            mng.DeviceIDSetRespondEvent += (s, p) => Print("DeviceIDSet", p.PrintContent());
            mng.DeviceIDReadRespondEvent += (s, p) => Print("DeviceIDRead", p.PrintContent());
            mng.LockInitRespondEvent += (s, p) => Print("LockInit", p.PrintContent());
            mng.OpenRedLedRespondEvent += (s, p) => Print("OpenRedLed", p.PrintContent());
            mng.CloseRedLedRespondEvent += (s, p) => Print("CloseRedLed", p.PrintContent());
            mng.OpenGreenLedRespondEvent += (s, p) => Print("OpenGreenLed", p.PrintContent());
            mng.CloseGreenLedRespondEvent += (s, p) => Print("CloseGreenLed", p.PrintContent());
            mng.ParameterSetRespondEvent += (s, p) => Print("ParameterSet", p.PrintContent());
            mng.ParameterReadRespondEvent += (s, p) => Print("ParameterRead", p.PrintContent());
            mng.ReadVersionRespondEvent += (s, p) => Print("ReadVersion", p.PrintContent());

            // Handlers are attached before the port opens, so nothing raised once it is open goes
            // unprinted. If opening fails, the program returns without sending any command.
            if (!mng.OpenCommPort())
                return;
            // Commands are sent in list order. SetDeviceAddress(2) comes right after
            // SendDeviceIDSet(2), and SetDeviceAddress(1) comes just before the red LED command.
            // So the ID read and lock init run after the first address change, and the LED,
            // parameter and version commands run after the second.
            Action[] commands =
            {
                mng.SendLockOpen, mng.SendLockClose, mng.SendReadLockState,
                mng.SendCardClear, () => mng.SendCardAdd("0A0B0C0D"), () => mng.SendCardDelete("0A0B0C0D"),
                () => mng.SendAllCardAdd("11223344,55667788"), mng.SendAllCardRead,
                mng.SendValidCardTotalRead, () => mng.SendValidCardCodeRead(1),
                () => mng.SendDeviceIDSet(2), () => mng.SetDeviceAddress(2), mng.SendDeviceIDRead, mng.SendLockInit,
                () => mng.SetDeviceAddress(1), () => mng.SendOpenRedLed(1, 10), mng.SendCloseRedLed,
                () => mng.SendOpenGreenLed(2, 20), mng.SendCloseGreenLed,
                () => mng.SendParameterSet(3, 1, 50), mng.SendParameterRead, mng.SendVersionRead,
            };
            foreach (Action command in commands)
            {
                command();
                // A fixed 300 ms pause, not a wait for the response event. A reply that takes
                // longer is printed after later commands have already been sent.
                Thread.Sleep(300);
            }
            mng.CloseCommPort();
        }

        static void Print(string name, string content)
        {
            Console.WriteLine(name + ": " + content);
        }
    }
}

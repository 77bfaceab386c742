/*
 * Drives a DS899 device over a serial port. OpenCommPort turns the string settings into a
 * CommPort, opens it and starts a background listener thread; CloseCommPort signals that thread
 * and closes the port. The listener polls the port and feeds the bytes into a
 * DS899CommunicateBuff. For each complete FramePackage, DealWithRxPackage picks a typed respond
 * package by its signal and raises the matching event on the listener thread. The Send* methods
 * build typed send packages addressed to DeviceAddress and pass the packed bytes to
 * SendPackageData, which writes under a lock. gbCommPort, stopCommThreadFlg and the debug switch
 * are shared between the caller's thread and the listener thread.
 */
using System;
using System.Collections.Generic;

using DORDETEC.Common;
using System.Threading;


namespace DORDETEC.Comm485.DS899
{
    /// <summary>
    /// DS899通讯管理类。通过该类，实现同DS899协议的通讯。
    /// </summary>
    public class DS899CommManage
    {
        /// <summary>
        /// 串口对象
        /// </summary>
        CommPort gbCommPort = null;
        #region 成员变量、属性
        /// <summary>
        /// 串口号
        /// </summary>
        private string _portNum = "COM1";
        /// <summary>
        /// Read only when OpenCommPort builds the port, so a change made while the port is open
        /// takes effect at the next OpenCommPort.
        /// </summary>
        public string PortNum
        {
            get { return _portNum; }
            set { _portNum = value; }
        }

        /// <summary>
        /// 波特率
        /// </summary>
        private string _baudRate = "9600";
        /// <summary>
        /// Parsed with int.Parse in OpenCommPort; a value such as "9600bps" throws there, is logged
        /// as a parameter error, and makes OpenCommPort return false without opening anything.
        /// </summary>
        public string BaudRate
        {
            get { return _baudRate; }
            set { _baudRate = value; }
        }

        /// <summary>
        /// 数据位
        /// </summary>
        private string _byteSize = "8";
        /// <summary>
        /// Parsed the same way as BaudRate; a value that int.Parse rejects makes OpenCommPort
        /// return false before the port is touched.
        /// </summary>
        public string ByteSize
        {
            get { return _byteSize; }
            set { _byteSize = value; }
        }

        /// <summary>
        /// 奇偶校验
        /// </summary>
        private string _parity = "N";
        /// <summary>
        /// Compared case-sensitively with "E", "N" and "O" in OpenCommPort; any other string, such
        /// as "n", raises no error and leaves the CommPort Parity property unassigned.
        /// </summary>
        public string Parity
        {
            get { return _parity; }
            set { _parity = value; }
        }

        /// <summary>
        /// 停止位
        /// </summary>
        private string _stopBits = "1";
        /// <summary>
        /// Compared exactly with "1", "1.5" and "2"; any other string, such as "1.0", leaves the
        /// CommPort StopBits property unassigned without an error.
        /// </summary>
        public string StopBits
        {
            get { return _stopBits; }
            set { _stopBits = value; }
        }
        /// <summary>
        /// 串口是否已打开
        /// </summary>
        private bool _comOpenFlg = false;
        /// <summary>
        /// The setter only changes this flag and neither opens nor closes anything; SendPackageData
        /// checks gbCommPort.Opened, not this value.
        /// </summary>
        public bool ComOpened
        {
            get { return _comOpenFlg; }
            set { _comOpenFlg = value; }
        }
        /// <summary>
        /// 调试开关，表示是否输出调试信息。
        /// </summary>
        private bool _debugFlg = false;
        /// <summary>
        /// 调试开关，表示是否输出调试信息。
        /// </summary>
        public bool DebugFlg
        {
            // Consulted only for messages logged with debugFlg false, which are received bytes and
            // parsed frames; error messages go through the one-argument OutputDebugLog and reach
            // OutputDebugLogEvent whatever this switch says.
            get { return _debugFlg; }
            set { _debugFlg = value; }
        }
        #endregion
        /// <summary>
        /// 打开串口。
        /// </summary>
        public bool OpenCommPort()
        {
            // 先关闭已打开的串口及其监听线程
            CloseCommPort();
            // CloseCommPort has just set stopCommThreadFlg and dropped any open port, so an
            // earlier listener will end. A new CommPort is built on every call, and an exception
            // from int.Parse or a property setter is logged and returns false before Open is
            // tried.
            try
            {
                gbCommPort = new CommPort();
                gbCommPort.PortNum = _portNum;
                gbCommPort.BaudRate = int.Parse(_baudRate);
                gbCommPort.ByteSize = int.Parse(_byteSize);
                if (_parity == "E")
                {
                    gbCommPort.Parity = ParityType.Even;
                }
                else if (_parity == "N")
                {
                    gbCommPort.Parity = ParityType.None;
                }
                else if (_parity == "O")
                {
                    gbCommPort.Parity = ParityType.Odd;
                }

                if (_stopBits == "1")
                {
                    gbCommPort.StopBits = StopBitsType.One;
                }
                else if (_stopBits == "1.5")
                {
                    gbCommPort.StopBits = StopBitsType.OnePointFive;
                }
                else if (_stopBits == "2")
                {
                    gbCommPort.StopBits = StopBitsType.Two;
                }
                gbCommPort.ReadTimeout = 1000;
            }
            catch (Exception ex)
            {
                OutputDebugLog("串口参数设置错误：" + ex.Message);
                return false;
            }
            try
            {
                // The object was created a few lines above, so this branch runs only if a fresh
                // CommPort already reports Opened; closing it first lets Open start from a closed
                // port.
                if (gbCommPort.Opened)
                {
                    gbCommPort.Close();
                    _comOpenFlg = false;
                }
                // If Open throws, the error is logged, _comOpenFlg stays false and no listener
                // thread is started.
                gbCommPort.Open();                
                _comOpenFlg = true;
            }
            catch (Exception ex)
            {
                OutputDebugLog("串口打开出错：" + ex.Message);
                return false;
            }
            //启动串口服务线程
            stopCommThreadFlg = false;
            // The flag is reset after CloseCommPort set it, so the new listener does not stop on
            // its first check. An older listener still exits because its captured port no longer
            // equals gbCommPort. IsBackground lets the process end without waiting for this
            // endless polling loop.
            ThreadStart job = new ThreadStart(CommListening);
            Thread commMonitorThread = new Thread(job);
            commMonitorThread.IsBackground = true;
            commMonitorThread.Start();
            // True means the port is open and the listener is running; it says nothing about
            // whether a device has answered.
            return true;
        }

        /// <summary>
        /// 关闭串口。
        /// </summary>
        public void CloseCommPort()
        {
            // The stop flag is set first and unconditionally, so a listener stops even if the port
            // was already closed. gbCommPort is nulled and _comOpenFlg cleared only when the port
            // was open.
            try
            {
                stopCommThreadFlg = true;
                if (gbCommPort != null && gbCommPort.Opened)
                {
                    gbCommPort.Close();
                    gbCommPort = null;

                    _comOpenFlg = false;
                }
            }
            catch (Exception ex)
            {
                // A failing Close is only logged and never rethrown; gbCommPort then keeps its
                // value, because the null assignment comes after Close.
                OutputDebugLog("串口服务关闭时出错:" + ex.Message);
            }
        }

        /// <summary>
        /// Written on the caller's thread by OpenCommPort and CloseCommPort, and read by
        /// CommListening on its own thread after every polling pass.
        /// </summary>
        private bool stopCommThreadFlg = false;
        #region 串口数据接收
        void CommListening()
        {
            // The port this listener serves is captured once. Comparing it with gbCommPort after
            // each pass lets the thread notice that OpenCommPort replaced the port, and exit even
            // though the reopen reset stopCommThreadFlg to false.
            CommPort commPort = gbCommPort;
            if (commPort == null || !commPort.Opened)
                return;
            // One buffer per listener keeps bytes left over from one read and joins them with the
            // next; a reopened port starts with an empty buffer.
            DS899CommunicateBuff commBuff = new DS899CommunicateBuff();
            while (true)
            {
                try
                {
                    // Polled, not event driven: the number of waiting bytes is checked, and only a
                    // positive count leads to a Read of exactly that many bytes.
                    int rxDataCount = commPort.HasReceiveData();
                    if (rxDataCount > 0)
                    {
                        byte[] rxData = commPort.Read(rxDataCount);
                        if (rxData != null && rxData.Length > 0)
                        {
                            // Logged with false, so the raw hex is emitted only while DebugFlg is
                            // on.
                            OutputDebugLog("【串口收到数据】 <-- " + ByteTools.ByteArrayToHexString(rxData, true), false);
                           
                            commBuff.Add(rxData);

                            // GetPackageData is called until it returns null, so several complete
                            // frames from one read are all dispatched in order, while an
                            // incomplete tail stays in commBuff for later reads.
                            FramePackage temp = commBuff.GetPackageData(true);
                            while (temp != null)
                            {
                                // Event handlers run synchronously on this listener thread. A slow
                                // handler delays the next poll, and an exception thrown by a
                                // handler reaches the catch below and is only logged.
                                DealWithRxPackage(temp);
                                temp = commBuff.GetPackageData(true);
                            }
                           
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An error in one pass is logged and the loop goes on, so one bad read does
                    // not end listening.
                    OutputDebugLog("串口监听时出错:" + ex.Message);
                }
                // The stop check follows the 50 ms sleep, so after CloseCommPort the thread ends
                // within the pass it is in plus one sleep. Closing also nulls gbCommPort, which
                // makes the identity check true as well.
                Thread.Sleep(50);
                // 串口已关闭或已重新打开时，结束本监听线程
                if (stopCommThreadFlg || commPort != gbCommPort)
                    return;
            }
        }

        /// <summary>
        /// 处理接收到的数据
        /// </summary>
        private void DealWithRxPackage(FramePackage rxPack)
        {
            if (rxPack == null)
                return;
            // The received frame is packed back into bytes, and the typed respond package
            // re-parses those bytes with DivideFrame; when DivideFrame returns false, no event is
            // raised.
            byte[] rxData = rxPack.PackFrame(true);

            OutputDebugLog("解析到数据包：" + ByteTools.ByteArrayToHexString(rxData, true), false);

            // Dispatch uses the data-segment signal alone. A signal with no branch is ignored
            // after the debug log above. When an event has no subscribers, the null check comes
            // first in the &&, so the frame is not even parsed.
            ushort signal = rxPack.DataSegment.Signal;
            if (signal == (ushort)DS899Commands.LOCK_OPEN)
            {
                LockOpenRespondPackage retPack = new LockOpenRespondPackage();
                if (LockOpenRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    LockOpenRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.LOCK_CLOSE)
            {
                LockCloseRespondPackage retPack = new LockCloseRespondPackage();
                if (LockCloseRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    LockCloseRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.LOCK_STATE)
            {
                LockStateQueryRespondPackage retPack = new LockStateQueryRespondPackage();
                if (LockStateQueryRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    LockStateQueryRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.CARD_CLEAR)
            {
                CardClearRespondPackage retPack = new CardClearRespondPackage();
                if (CardClearRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    CardClearRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.CARD_ADD)
            {
                CardAddRespondPackage retPack = new CardAddRespondPackage();
                if (CardAddRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    CardAddRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.CARD_DELETE)
            {
                CardDeleteRespondPackage retPack = new CardDeleteRespondPackage();
                if (CardDeleteRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    CardDeleteRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.SET_DEV_ADDR)
            {
                DeviceIDSetRespondPackage retPack = new DeviceIDSetRespondPackage();
                if (DeviceIDSetRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    DeviceIDSetRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.READ_DEV_ID)
            {
                DeviceIDReadRespondPackage retPack = new DeviceIDReadRespondPackage();
                if (DeviceIDReadRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    DeviceIDReadRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.LOCK_INIT)
            {
                LockInitRespondPackage retPack = new LockInitRespondPackage();
                if (LockInitRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    LockInitRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.LED_RED_OPEN)
            {
                OpenRedLedRespondPackage retPack = new OpenRedLedRespondPackage();
                if (OpenRedLedRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    OpenRedLedRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.LED_RED_CLOSE)
            {
                CloseRedLedRespondPackage retPack = new CloseRedLedRespondPackage();
                if (CloseRedLedRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    CloseRedLedRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.LED_GREEN_OPEN)
            {
                OpenGreenLedRespondPackage retPack = new OpenGreenLedRespondPackage();
                if (OpenGreenLedRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    OpenGreenLedRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.LED_GREEN_CLOSE)
            {
                CloseGreenLedRespondPackage retPack = new CloseGreenLedRespondPackage();
                if (CloseGreenLedRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    CloseGreenLedRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.SET_PARAMETER)
            {
                ParameterSetRespondPackage retPack = new ParameterSetRespondPackage();
                if (ParameterSetRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    ParameterSetRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.READ_PARAMETER)
            {
                ParameterReadRespondPackage retPack = new ParameterReadRespondPackage();
                if (ParameterReadRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    ParameterReadRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.READ_CARD_TOTAL)
            {
                ReadValidCardTotalRespondPackage retPack = new ReadValidCardTotalRespondPackage();
                if (ReadValidCardTotalRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    ReadValidCardTotalRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.READ_CARD_CODE)
            {
                ReadValidCardCodeRespondPackage retPack = new ReadValidCardCodeRespondPackage();
                if (ReadValidCardCodeRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    ReadValidCardCodeRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.READ_VERSION)
            {
                ReadVersionRespondPackage retPack = new ReadVersionRespondPackage();
                if (ReadVersionRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    ReadVersionRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.ALL_CARD_ADD)
            {
                AddAllCardRespondPackage retPack = new AddAllCardRespondPackage();
                if (AddAllCardRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    AddAllCardRespondEvent(this, retPack);
                }
            }
            else if (signal == (ushort)DS899Commands.ALL_CARD_READ)
            {
                ReadAllCardRespondPackage retPack = new ReadAllCardRespondPackage();
                if (ReadAllCardRespondEvent != null && retPack.DivideFrame(rxData, true))
                {
                    ReadAllCardRespondEvent(this, retPack);
                }
            }
        }
        #endregion
        #region 向客户端传送事件
        /// <summary>
        /// 向客户端传送调试信息的委托定义
        /// </summary>
        public delegate void OutputDebugLogDelegate(string msg);
        /// <summary>
        /// 向客户端传送调试日志消息的事件
        /// （客户端可以接收此事件，获取通讯原始数据）
        /// </summary>
        public event OutputDebugLogDelegate OutputDebugLogEvent;

        /// <summary>
        /// 向客户端传送发送的数据的委托定义
        /// </summary>
        public delegate void OutputSendDataDelegate(byte[] data);
        /// <summary>
        /// 向客户端传送发送的数据的事件
        /// （客户端可以接收此事件，获取发送数据的十六进制）
        /// </summary>
        public event OutputSendDataDelegate OutputSendDataEvent;
        /// <summary>
        /// 输出调试信息。
        /// </summary>
        private void OutputDebugLog(string msg, bool debugFlg)
        {
            // Null or empty messages are dropped before any event is raised.
            if (string.IsNullOrEmpty(msg))
                return;
            // With debugFlg false the decision falls back to DebugFlg; with true the message goes
            // out whenever a handler is attached. For example, OutputDebugLog("x", false) with
            // DebugFlg off raises nothing, while OutputDebugLog("x") always raises.
            if (!debugFlg)
            {
                debugFlg = this._debugFlg;
            }
            if (debugFlg && OutputDebugLogEvent != null)
            {
                OutputDebugLogEvent(msg);
            }
        }
        /// <summary>
        /// 输出调试信息。
        /// </summary>
        private void OutputDebugLog(string msg)
        {
            // Every one-argument call, which is how errors are reported, is forced to true and so
            // ignores the DebugFlg switch.
            OutputDebugLog(msg, true);
        }
        #endregion
        #region 接收到数据后向客户端传送事件的定义
        /// <summary>
        /// 开锁响应
        /// </summary>
        public delegate void LockOpenRespondDelegate(object sender, LockOpenRespondPackage retPack);
        /// <summary>
        /// 开锁响应事件。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event LockOpenRespondDelegate LockOpenRespondEvent;

        /// <summary>
        /// 关锁响应
        /// </summary>
        public delegate void LockCloseRespondDelegate(object sender, LockCloseRespondPackage retPack);
        /// <summary>
        /// 关锁响应事件。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event LockCloseRespondDelegate LockCloseRespondEvent;

        /// <summary>
        /// 关锁/开锁状态查询响应
        /// </summary>
        public delegate void LockStateQueryRespondDelegate(object sender, LockStateQueryRespondPackage retPack);
        /// <summary>
        /// 关锁/开锁状态查询响应事件。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event LockStateQueryRespondDelegate LockStateQueryRespondEvent;

        /// <summary>
        /// 门禁卡全部清除的响应
        /// </summary>
        public delegate void CardClearRespondDelegate(object sender, CardClearRespondPackage retPack);
        /// <summary>
        /// 门禁卡全部清除的响应。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event CardClearRespondDelegate CardClearRespondEvent;

        /// <summary>
        /// 门禁卡添加的响应。
        /// </summary>
        public delegate void CardAddRespondDelegate(object sender, CardAddRespondPackage retPack);
        /// <summary>
        /// 门禁卡添加的响应。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event CardAddRespondDelegate CardAddRespondEvent;

        /// <summary>
        /// 门禁卡删除的响应。
        /// </summary>
        public delegate void CardDeleteRespondDelegate(object sender, CardDeleteRespondPackage retPack);
        /// <summary>
        /// 门禁卡删除的响应。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event CardDeleteRespondDelegate CardDeleteRespondEvent;

        /// <summary>
        /// 设置设备ID的响应。
        /// </summary>
        public delegate void DeviceIDSetRespondDelegate(object sender, DeviceIDSetRespondPackage retPack);
        /// <summary>
        /// 设置设备ID的响应。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event DeviceIDSetRespondDelegate DeviceIDSetRespondEvent;

        /// <summary>
        /// 读取设备ID的响应。
        /// </summary>
        public delegate void DeviceIDReadRespondDelegate(object sender, DeviceIDReadRespondPackage retPack);
        /// <summary>
        /// 读取设备ID的响应。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event DeviceIDReadRespondDelegate DeviceIDReadRespondEvent;

        /// <summary>
        /// 锁初始化到出厂值的响应。
        /// </summary>
        public delegate void LockInitRespondDelegate(object sender, LockInitRespondPackage retPack);
        /// <summary>
        /// 锁初始化到出厂值的响应。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event LockInitRespondDelegate LockInitRespondEvent;

        /// <summary>
        /// 开红灯的响应
        /// </summary>
        public delegate void OpenRedLedRespondDelegate(object sender, OpenRedLedRespondPackage retPack);
        /// <summary>
        /// 开红灯的响应事件。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event OpenRedLedRespondDelegate OpenRedLedRespondEvent;

        /// <summary>
        /// 关红灯的响应
        /// </summary>
        public delegate void CloseRedLedRespondDelegate(object sender, CloseRedLedRespondPackage retPack);
        /// <summary>
        /// 关红灯的响应事件。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event CloseRedLedRespondDelegate CloseRedLedRespondEvent;

        /// <summary>
        /// 开绿灯的响应
        /// </summary>
        public delegate void OpenGreenLedRespondDelegate(object sender, OpenGreenLedRespondPackage retPack);
        /// <summary>
        /// 开绿灯的响应事件。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event OpenGreenLedRespondDelegate OpenGreenLedRespondEvent;

        /// <summary>
        /// 关绿灯的响应
        /// </summary>
        public delegate void CloseGreenLedRespondDelegate(object sender, CloseGreenLedRespondPackage retPack);
        /// <summary>
        /// 关绿灯的响应事件。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event CloseGreenLedRespondDelegate CloseGreenLedRespondEvent;

        /// <summary>
        /// 设置参数的响应
        /// </summary>
        public delegate void ParameterSetRespondDelegate(object sender, ParameterSetRespondPackage retPack);

        /// <summary>
        /// 设置参数的响应事件。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event ParameterSetRespondDelegate ParameterSetRespondEvent;

        /// <summary>
        /// 读取参数的响应
        /// </summary>
        public delegate void ParameterReadRespondDelegate(object sender, ParameterReadRespondPackage retPack);
        /// <summary>
        /// 读取参数的响应事件。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event ParameterReadRespondDelegate ParameterReadRespondEvent;

        /// <summary>
        /// 读取有效卡的总数的响应
        /// </summary>
        public delegate void ReadValidCardTotalRespondDelegate(object sender, ReadValidCardTotalRespondPackage retPack);
        /// <summary>
        ///读取有效卡的总数的响应事件。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event ReadValidCardTotalRespondDelegate ReadValidCardTotalRespondEvent;

        /// <summary>
        /// 通过索引号读取卡的响应
        /// </summary>
        public delegate void ReadValidCardCodeRespondDelegate(object sender, ReadValidCardCodeRespondPackage retPack);
        /// <summary>
        /// 通过索引号读取卡的响应事件。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event ReadValidCardCodeRespondDelegate ReadValidCardCodeRespondEvent;

        /// <summary>
        /// 读取版本信息的响应
        /// </summary>
        public delegate void ReadVersionRespondDelegate(object sender, ReadVersionRespondPackage retPack);
        /// <summary>
        /// 读取版本信息的响应事件。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event ReadVersionRespondDelegate ReadVersionRespondEvent;

        /// <summary>
        /// 增加所有卡的响应
        /// </summary>
        public delegate void AddAllCardRespondDelegate(object sender, AddAllCardRespondPackage retPack);
        /// <summary>
        /// 增加所有卡的响应事件。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event AddAllCardRespondDelegate AddAllCardRespondEvent;

        /// <summary>
        /// 读取所有卡的响应
        /// </summary>
        public delegate void ReadAllCardRespondDelegate(object sender, ReadAllCardRespondPackage retPack);
        /// <summary>
        /// 读取所有卡的响应事件。
        /// 使用本类要求串口收到数据后，下行数据透传给客户端。
        /// </summary>
        public event ReadAllCardRespondDelegate ReadAllCardRespondEvent;
        #endregion
        #region 发送的外部接口
        #region 成员变量、属性
        /// <summary>
        /// 设备的地址，计算法定义为0x00~0xff，DS899协议中，可以用作类别ID区分，
        /// 但是为了方便理解，我们就定义该参数为设备的地址，默认为1。
        /// </summary>
        private byte _devAddress = 1;

        /// <summary>
        /// Read by every Send* method as the frame's DestAddress at the moment of the call. This
        /// setter accepts any byte, while SetDeviceAddress takes an int and range-checks it.
        /// </summary>
        public byte DeviceAddress
        {
            get { return _devAddress; }
            set { _devAddress = value; }
        }
        #endregion
        #region 发送数据的外部接口
        /// <summary>
        /// 发送开锁
        /// </summary>
        public void SendLockOpen()
        {
            // Every command follows the same steps: build the typed package, whose constructor
            // already set the signal, set DestAddress, then PackFrame(true) and SendPackageData.
            // The bool from SendPackageData is discarded, so a failure shows only in the debug
            // log.
            LockOpenSendPackage lockCmd = new LockOpenSendPackage();
            lockCmd.DestAddress = this.DeviceAddress;
            SendPackageData(lockCmd.PackFrame(true));
        }

        /// <summary>
        /// 发送关锁
        /// </summary>
        public void SendLockClose()
        {
            LockCloseSendPackage lockCmd = new LockCloseSendPackage();
            lockCmd.DestAddress = this.DeviceAddress;
            SendPackageData(lockCmd.PackFrame(true));
        }

        /// <summary>
        /// 发送读锁状态
        /// </summary>
        public void SendReadLockState()
        {
            LockStateQuerySendPackage lockCmd = new LockStateQuerySendPackage();
            lockCmd.DestAddress = this.DeviceAddress;
            SendPackageData(lockCmd.PackFrame(true));
        }

        /// <summary>
        /// 清除所有门禁卡
        /// </summary>
        public void SendCardClear()
        {
            CardClearSendPackage lockCmd = new CardClearSendPackage();
            lockCmd.DestAddress = this.DeviceAddress;
            SendPackageData(lockCmd.PackFrame(true));
        }

        /// <summary>
        /// 添加卡号
        /// </summary>
        public void SendCardAdd(string cardID)
        {
            // Only an 8-character string is considered, and its conversion must give exactly 4
            // bytes. If either check or SetPackageData fails, nothing is sent and nothing is
            // logged.
            if (string.IsNullOrEmpty(cardID) || cardID.Length != 8)
                return;
            byte[] cardIDBytes = ByteTools.HexString2Bytes(cardID, false);
            if (cardIDBytes != null && cardIDBytes.Length == 4)
            {
                CardAddSendPackage lockCmd = new CardAddSendPackage();
                if (lockCmd.SetPackageData(cardIDBytes))
                {
                    lockCmd.DestAddress = this.DeviceAddress;
                    SendPackageData(lockCmd.PackFrame(true));
                }
            }
        }

        /// <summary>
        /// 删除卡号
        /// </summary>
        public void SendCardDelete(string cardID)
        {
            // Same checks as SendCardAdd, namely 8 characters, 4 converted bytes and a true
            // SetPackageData; any failure returns silently.
            if (string.IsNullOrEmpty(cardID) || cardID.Length != 8)
                return;
            byte[] cardIDBytes = ByteTools.HexString2Bytes(cardID, false);
            if (cardIDBytes != null && cardIDBytes.Length == 4)
            {
                CardDeleteSendPackage lockCmd = new CardDeleteSendPackage();
                if (lockCmd.SetPackageData(cardIDBytes))
                {
                    lockCmd.DestAddress = this.DeviceAddress;
                    SendPackageData(lockCmd.PackFrame(true));
                }
            }
        }

        /// <summary>
        /// 设置设备ID
        /// </summary>
        public void SendDeviceIDSet(byte devID)
        {
            // The new ID travels in the data, while DestAddress still uses the current
            // DeviceAddress. DeviceAddress is not changed here, so later commands keep going to
            // the old address until the caller updates it.
            DeviceIDSetSendPackage lockCmd = new DeviceIDSetSendPackage();
            if (lockCmd.SetPackageData(devID))
            {
                lockCmd.DestAddress = this.DeviceAddress;
                SendPackageData(lockCmd.PackFrame(true));
            }
        }

        /// <summary>
        /// 读取设备ID
        /// </summary>
        public void SendDeviceIDRead()
        {
            DeviceIDReadSendPackage lockCmd = new DeviceIDReadSendPackage();
            lockCmd.DestAddress = this.DeviceAddress;
            SendPackageData(lockCmd.PackFrame(true));
        }

        /// <summary>
        /// 锁初始化到出厂值
        /// </summary>
        public void SendLockInit()
        {
            LockInitSendPackage lockCmd = new LockInitSendPackage();
            lockCmd.DestAddress = this.DeviceAddress;
            SendPackageData(lockCmd.PackFrame(true));
        }

        /// <summary>
        /// 打开红灯
        /// </summary>
        public void SendOpenRedLed(byte mode, byte time)
        {
            // Mode and time go through SetPackageData; when it returns false, no frame is built or
            // sent.
            OpenRedLedSendPackage lockCmd = new OpenRedLedSendPackage();
            if (lockCmd.SetPackageData(mode, time))
            {
                lockCmd.DestAddress = this.DeviceAddress;
                SendPackageData(lockCmd.PackFrame(true));
            }
        }

        /// <summary>
        /// 关闭红灯
        /// </summary>
        public void SendCloseRedLed()
        {
            CloseRedLedSendPackage lockCmd = new CloseRedLedSendPackage();
            lockCmd.DestAddress = this.DeviceAddress;
            SendPackageData(lockCmd.PackFrame(true));
        }

        /// <summary>
        /// 打开绿灯
        /// </summary>
        public void SendOpenGreenLed(byte mode, byte time)
        {
            // Same flow as SendOpenRedLed, with the green-LED package.
            OpenGreenLedSendPackage lockCmd = new OpenGreenLedSendPackage();
            if (lockCmd.SetPackageData(mode, time))
            {
                lockCmd.DestAddress = this.DeviceAddress;
                SendPackageData(lockCmd.PackFrame(true));
            }
        }

        /// <summary>
        /// 关闭绿灯
        /// </summary>
        public void SendCloseGreenLed()
        {
            CloseGreenLedSendPackage lockCmd = new CloseGreenLedSendPackage();
            lockCmd.DestAddress = this.DeviceAddress;
            SendPackageData(lockCmd.PackFrame(true));
        }

        /// <summary>
        /// 设置参数：区域ID、模式和时间
        /// </summary>
        public void SendParameterSet( byte areaID,byte mode, byte time)
        {
            // areaID, mode and time are passed to SetPackageData in that order; a false result
            // leaves nothing sent.
            ParameterSetSendPackage lockCmd = new ParameterSetSendPackage();
            if (lockCmd.SetPackageData(areaID,mode, time))
            {
                lockCmd.DestAddress = this.DeviceAddress;
                SendPackageData(lockCmd.PackFrame(true));
            }
        }

        /// <summary>
        /// 读取参数
        /// </summary>
        public void SendParameterRead()
        {
            ParameterReadSendPackage lockCmd = new ParameterReadSendPackage();
            lockCmd.DestAddress = this.DeviceAddress;
            SendPackageData(lockCmd.PackFrame(true));
        }

        /// <summary>
        /// 读取有效卡的总数
        /// </summary>
        public void SendValidCardTotalRead()
        {
            ReadValidCardTotalSendPackage lockCmd = new ReadValidCardTotalSendPackage();
            lockCmd.DestAddress = this.DeviceAddress;
            SendPackageData(lockCmd.PackFrame(true));
        }

        /// <summary>
        /// 通过索引号读取有效卡的卡号
        /// </summary>
        public void SendValidCardCodeRead(ushort index)
        {
            // The package stores the index as two bytes, high byte first; for example, 300 goes
            // out as 0x01, 0x2C.
            ReadValidCardCodeSendPackage lockCmd = new ReadValidCardCodeSendPackage();
            if (lockCmd.SetPackageData(index))
            {
                lockCmd.DestAddress = this.DeviceAddress;
                SendPackageData(lockCmd.PackFrame(true));
            }
        }

        /// <summary>
        /// 读取版本信息
        /// </summary>
        public void SendVersionRead()
        {
            ReadVersionSendPackage lockCmd = new ReadVersionSendPackage();
            lockCmd.DestAddress = this.DeviceAddress;
            SendPackageData(lockCmd.PackFrame(true));
        }
        /// <summary>
        /// 新增所有卡.
        /// 格式：8位十六进制卡号用英文逗号隔开
        /// 例如：0A0B0C0D,0A0B0C0E
        /// </summary>
        public void SendAllCardAdd(string cards)
        {
            // Null or empty input sends nothing.
            if (string.IsNullOrEmpty(cards))
                return;
            List<byte[]> cardList = new List<byte[]>();
            string[] s1 = cards.Split(',');
            if (s1 != null && s1.Length > 0)
            {
                for (int i = 0; i < s1.Length; i++)
                {
                    // Each comma-separated entry is converted on its own and kept only if it gives
                    // exactly 4 bytes; other entries are dropped without notice. Split does not
                    // trim, so spaces around commas stay part of an entry.
                    byte[] cardIDBytes = ByteTools.HexString2Bytes(s1[i], false);
                    if (cardIDBytes != null && cardIDBytes.Length == 4)
                    {
                        cardList.Add(cardIDBytes);
                    }
                }
                // If no entry survived, SetPackageData receives an empty list and returns false,
                // and no frame is sent.
                AddAllCardSendPackage lockCmd = new AddAllCardSendPackage();
                if (lockCmd.SetPackageData(cardList))
                {
                    lockCmd.DestAddress = this.DeviceAddress;
                    SendPackageData(lockCmd.PackFrame(true));
                }
            }
        }

        /// <summary>
        /// 读取所有卡
        /// </summary>
        public void SendAllCardRead()
        {
            ReadAllCardSendPackage lockCmd = new ReadAllCardSendPackage();
            lockCmd.DestAddress = this.DeviceAddress;
            SendPackageData(lockCmd.PackFrame(true));
        }
        #endregion
        #region 发送DS899数据包
        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="data">要发送的数据</param>
        /// <returns>返回是否发送成功</returns>
        public bool SendPackageData(byte[] data)
        {
            // Null or empty data returns false before the lock is taken.
            if (data == null || data.Length == 0)
                return false;
            // lockObj makes calls to SendPackageData from several threads write one frame at a
            // time. OutputSendDataEvent is raised inside the lock after Write returns, so its
            // handlers run while the lock is held.
            lock (lockObj)
            {
                try
                {
                    if (gbCommPort != null && gbCommPort.Opened)
                    {
                        gbCommPort.Write(data);
                        if (OutputSendDataEvent != null)
                        {
                            OutputSendDataEvent(data);
                        }
                        return true;
                    }
                    else
                    {
                        OutputDebugLog("串口未打开，请先打开串口！");
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    OutputDebugLog("串口发送数据出错：" + ex.Message);
                }
            }
            // Reached only after Write or the send event threw. A true result elsewhere means
            // Write returned without an exception, not that the device replied.
            return false;
        }
        /// <summary>
        /// 发送数据的对象锁。
        /// </summary>
        object lockObj = new object();
        /// <summary>
        /// 发送间隔时间，单位ms
        /// </summary>
        public int sendIntervalms = 0;

        /// <summary>
        /// 设置设备地址的索引值，索引值的范围是0~255
        /// </summary>
        public bool SetDeviceAddress(int index)
        {
            // Valid range is 0 to 255. For example, 256 or -1 returns false and leaves the address
            // unchanged, while 200 stores the byte 200.
            if (index < 0 || index > 255)
                return false;
            this._devAddress = (byte)index;
            return true;
        }
        #endregion
        #endregion
    }
}

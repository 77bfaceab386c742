/*
 * Wraps one SerialPort and keeps its settings in plain fields. The settings are copied onto the
 * port only when Open runs, so changing them on an open port has no effect until Close and Open
 * are called again. The defaults are COM1, 9600 baud, 8 data bits, no parity, one stop bit and a
 * 1000 ms read timeout.
 */
using System;
using System.IO.Ports;

namespace DORDETEC.Common
{
    /// <summary>
    /// 奇偶校验类型
    /// </summary>
    public enum ParityType
    {
        /// <summary>
        /// The values match System.IO.Ports.Parity (None 0, Odd 1, Even 2), which is why Open can
        /// cast them directly; renumbering them would change the parity sent to the port.
        /// </summary>
        None = 0,
        Odd = 1,
        Even = 2,
    }

    /// <summary>
    /// 停止位类型
    /// </summary>
    public enum StopBitsType
    {
        /// <summary>
        /// The values match System.IO.Ports.StopBits, including OnePointFive as 3 after Two, so the
        /// cast in Open maps each one correctly.
        /// </summary>
        One = 1,
        Two = 2,
        OnePointFive = 3,
    }

    /// <summary>
    /// 串口通讯类，封装System.IO.Ports.SerialPort
    /// </summary>
    public class CommPort
    {
        private SerialPort _serialPort = new SerialPort();

        #region 成员变量、属性
        private string _portNum = "COM1";
        /// <summary>
        /// 串口号
        /// </summary>
        public string PortNum
        {
            get { return _portNum; }
            set { _portNum = value; }
        }

        private int _baudRate = 9600;
        /// <summary>
        /// 波特率
        /// </summary>
        public int BaudRate
        {
            get { return _baudRate; }
            set { _baudRate = value; }
        }

        private int _byteSize = 8;
        /// <summary>
        /// 数据位
        /// </summary>
        public int ByteSize
        {
            get { return _byteSize; }
            set { _byteSize = value; }
        }

        private ParityType _parity = ParityType.None;
        /// <summary>
        /// 奇偶校验
        /// </summary>
        public ParityType Parity
        {
            get { return _parity; }
            set { _parity = value; }
        }

        private StopBitsType _stopBits = StopBitsType.One;
        /// <summary>
        /// 停止位
        /// </summary>
        public StopBitsType StopBits
        {
            get { return _stopBits; }
            set { _stopBits = value; }
        }

        private int _readTimeout = 1000;
        /// <summary>
        /// 读超时时间，单位ms
        /// </summary>
        public int ReadTimeout
        {
            get { return _readTimeout; }
            set { _readTimeout = value; }
        }

        /// <summary>
        /// 串口是否已打开
        /// </summary>
        public bool Opened
        {
            get { return _serialPort.IsOpen; }
        }
        #endregion

        /// <summary>
        /// 按属性打开串口，失败时抛出异常
        /// </summary>
        public void Open()
        {
            // Calling Open again without Close throws, because SerialPort refuses to change
            // PortName or open twice while it is open.
            _serialPort.PortName = _portNum;
            _serialPort.BaudRate = _baudRate;
            _serialPort.DataBits = _byteSize;
            _serialPort.Parity = (Parity)_parity;
            _serialPort.StopBits = (StopBits)_stopBits;
            _serialPort.ReadTimeout = _readTimeout;
            _serialPort.Open();
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public void Close()
        {
            _serialPort.Close();
        }

        /// <summary>
        /// 接收缓冲区中的字节数
        /// </summary>
        public int HasReceiveData()
        {
            return _serialPort.BytesToRead;
        }

        /// <summary>
        /// 读取最多count个字节
        /// </summary>
        public byte[] Read(int count)
        {
            byte[] buf = new byte[count];
            // SerialPort.Read blocks until at least one byte arrives, then returns up to count
            // bytes, so the buffer is cut down to the length actually read. If ReadTimeout passes
            // first, it throws TimeoutException instead of returning an empty array.
            int len = _serialPort.Read(buf, 0, count);
            Array.Resize(ref buf, len);
            return buf;
        }

        /// <summary>
        /// 写入数据
        /// </summary>
        public void Write(byte[] data)
        {
            _serialPort.Write(data, 0, data.Length);
        }
    }
}

/*
 * Holds the data segment of a DS899 frame: a two-byte signal stored high byte first, then a data
 * array of any length. GetEntireDataPackage joins the two for FramePackage.PackFrame.
 * SetDataPackage splits a received segment back apart for FramePackage.DivideFrame. PackageLength
 * gives the joined size that FramePackage writes into the frame's length field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DORDETEC.Comm485.DS899
{

    /// <summary>
    /// 数据区数据关键词(2byte:设备内部编码)
    /// 数据区数据域(length-2byte:数据内容)
    /// </summary>
    public class DataPackage
    {
        /// <summary>
        /// Every assignment stores a two-element array, so GetEntireDataPackage can copy indices 0
        /// and 1 without checks.
        /// </summary>
        private byte[] _signal = null;                  // 数据关键词Signal,注意:0-高4位,1-低4位进行存储   2016-04-01:统一为高位在前
        private byte[] _data = null;                    // 数据域内容

        public DataPackage()
        {
            _signal = new byte[2];
            _data = new byte[0];
        }

        /// <summary>
        /// 数据关键词
        /// </summary>
        public ushort Signal
        {
            get
            {
                if (_signal != null && _signal.Length == 2)
                {
                    // 高位在前
                    byte[] signal = (byte[])_signal.Clone();
                    Array.Reverse(signal);
                    // The clone is reversed so BitConverter reads the big-endian bytes on a
                    // little-endian host; stored 00 E4 returns 0x00E4.
                    return BitConverter.ToUInt16(signal, 0);
                }

                return 0;
            }
            set
            {
                // On a little-endian host, setting 0x00E4 yields E4 00, and the reverse stores 00
                // E4.
                byte[] signal = BitConverter.GetBytes(value);
                if (signal != null && signal.Length == 2)
                {
                    // 高位在前
                    Array.Reverse(signal);
                    _signal = signal;
                }
            }
        } 

        /// <summary>
        /// 数据域
        /// </summary>
        public byte[]  Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// 数据区的长度:Signal length + Data length
        /// </summary>
        public Int16 PackageLength
        {
            // Signal bytes plus data bytes: 5 data bytes give 7, and a null Data still counts the
            // 2 signal bytes.
            get
            {
                if (_data != null)
                    return (Int16)(_data.Length + 2);

                return 2;
            }
        }

        /// <summary>
        /// 获取整体数据包信息:数据区长度(必须事先设置好全部数据域)
        /// ushort(2byte Signal)+string((_data).length*byte Data)
        /// </summary>
        /// <returns></returns>
        public byte[] GetEntireDataPackage()
        {
            byte[] data = _data;
            // A null Data yields null, and PackFrame then leaves the whole segment, signal
            // included, out of the frame.
            if (data == null)
                return null;

            byte[] pkgData = new byte[data.Length + 2];
            pkgData[0] = _signal[0];
            pkgData[1] = _signal[1];
            if (_data != null && _data.Length != 0)
            {
                data.CopyTo(pkgData, 2);
            }
            return pkgData;

        }


        /// <summary>
        /// 分解拆分整体数据包信息:数据区长度
        /// ushort(2byte Signal)+string((_data).length*byte Data)
        /// </summary>
        /// <param name="dataSegment"></param>
        /// <param name="dataLen">数据版段区长度：Signal length + Data Length</param>
        /// <returns></returns>
        public bool SetDataPackage(byte[] dataSegment, Int16 dataLen)
        {
            // Input shorter than the two signal bytes is rejected, and the object stays unchanged.
            if (dataSegment == null || dataSegment.Length < 2)
                return false;

            dataLen -= 2;
            _signal[0] = dataSegment[0];
            _signal[1] = dataSegment[1];
            // The data bytes are everything after the signal, sized from the array itself. With
            // exactly two bytes, Data keeps its previous value, which for a new instance is the
            // empty array.
            if (dataSegment.Length > 2)
            {
                byte[] tmpData = new byte[dataSegment.Length - 2];
                for (int i = 0; i < tmpData.Length; i++)
                {
                    tmpData[i] = dataSegment[2 + i];
                }
                _data = tmpData;
            
            }

            return true;
        }

    }
}

/*
 * Builds and parses whole DS899 frames. A frame holds a 0x7E head, destination and source address,
 * version, reserve byte, a big-endian two-byte segment length, the DataPackage bytes, a two-byte
 * CRC and two 0x7E tail bytes. PackFrame lays these out, computes the CRC with CRC4Util over
 * everything between head and CRC, then escapes interior 0x7E and 0x7D bytes through
 * TransmitFrameChar. DivideFrame undoes the escaping with RecoverFrameChar, recomputes the CRC,
 * and fills the fields only once it matches. DS899CommunicateBuff relies on that escaping so the
 * first 7E 7E after a head ends the frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DORDETEC.Common;

namespace DORDETEC.Comm485.DS899
{
    /// <summary>
    /// 整体数据帧结构：1 + 1 + 1 + 1 + 1+ 2 + n*Byte (2 + n*Byte) + 2 + 2
    /// </summary>
    public class FramePackage
    {
        private byte _headBits = 0;                     // 帧头
        private byte _destAddr = 0;                     // 目的地址
        private byte _srcAddr = 0;                      // 源地址
        private byte _version = 0;                      // 版本
        private byte _reserve = 0;                      // 保留字节
        /// <summary>
        /// High byte first. The DataSegment setter, the DataLength setter, PackFrame and
        /// DivideFrame write it; the first and third take it from the segment's PackageLength.
        /// </summary>
        private byte[] _dataLength = null;              // 数据域长度
        private DataPackage _dataSeg = null;            // 数据域
        /// <summary>
        /// Written by PackFrame after computing the CRC, and by DivideFrame from the received
        /// bytes.
        /// </summary>
        private byte[] _crcVerify = null;               // CRC校验文本
        private byte[] _tailBits = null;                // 帧尾


        public FramePackage()
        {
            _headBits = DS899Constants.HEAD_BITS;
            _destAddr = 0x01;
            _srcAddr = 0x01;
            _version = 0;
            _reserve = DS899Constants.RESERVE_BITS;
            _dataSeg = new DataPackage();
            _crcVerify = new byte[2];
            _tailBits = new byte[2] { DS899Constants.TAIL_BITS, DS899Constants.TAIL_BITS };
        }

        /// <summary>
        /// 帧头
        /// </summary>
        public byte  Head
        {
             get {return _headBits;}
             set {_headBits = value;}
        }

        /// <summary>
        /// 目标地址
        /// </summary>
        public byte DestAddress
        {
            get { return _destAddr; }
            set { _destAddr = value; }
        }

        /// <summary>
        /// 源地址
        /// </summary>
        public byte SrcAddress
        {
            get { return _srcAddr; }
            set { _srcAddr = value; }
        }

        /// <summary>
        /// 版本
        /// </summary>
        public byte Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// 保留字节
        /// </summary>
        public byte Reserve
        {
            get { return _reserve; }
            set { _reserve = value; }
        }

        /// <summary>
        /// 数据长度,大小头为:01 02
        /// </summary>
        public Int16 DataLength
        {
            get
            {
                if (_dataLength != null && _dataLength.Length == 2)
                {
                    // 高位在前
                    byte[] dataLength = (byte[])_dataLength.Clone();
                    Array.Reverse(dataLength);
                    // Stored bytes 01 02 read back as 0x0102, which is 258.
                    return BitConverter.ToInt16(dataLength, 0);
                }

                return 0;
            }
            set
            {
                // A value set here can differ from the segment's size until PackFrame overwrites
                // it from PackageLength.
                byte[] dataLength = BitConverter.GetBytes(value);
                Array.Reverse(dataLength);
                _dataLength = dataLength;
            }
        }

        /// <summary>
        /// 数据部分
        /// </summary>
        public DataPackage DataSegment
        {
            get { return _dataSeg; }
            set {
                // Assigning a segment rewrites the length bytes from its PackageLength; assigning
                // null leaves the old length bytes in place.
                _dataSeg = value;
                // 内部统一
                if (_dataSeg != null)
                {
                    byte[] dataLength = BitConverter.GetBytes(_dataSeg.PackageLength);
                    Array.Reverse(dataLength);
                    _dataLength = dataLength;
                }
            }
        }

        /// <summary>
        /// 验证码; 至读属性: 在PackFrame进行数据域拼接的时候计算获得
        /// </summary>
        public byte[] VerifyCode
        {
            get{ return _crcVerify;}
        }

        /// <summary>
        /// 帧尾
        /// </summary>
        public byte[] Tail
        {
            get { return _tailBits; }
            set { _tailBits = value; }
        }

        /// <summary>
        /// 数据包拼接，返回
        /// </summary>
        /// <param name="transmitCharFlg"></param>
        /// <returns></returns>
        public byte[] PackFrame(bool transmitCharFlg = true)
        {
            // 计算整体数据大小 : 完整的数据包长度(包括Signal字段和具体数据信息)
            Int32 len = DS899Constants.FIXED_BYTE_LENGTH - 2;

            // 计算数据区长度
            Int32 dataLen = 0;
            // len starts at 11: seven header bytes, two CRC and two tail. With the two signal
            // bytes added, a frame with empty Data is 13 bytes.
            byte[] dataPkg = null;
            if (_dataSeg != null)
            {
                // 每次组包时重新校验数据包长度,修正错误的数据包长度
                dataLen = _dataSeg.PackageLength;
                dataPkg = _dataSeg.GetEntireDataPackage();

                // 更新统一,保证一致性
                byte[] pkgDataLen = BitConverter.GetBytes((UInt16)dataLen);
                Array.Reverse(pkgDataLen);
                _dataLength = pkgDataLen;
            }

            // Signal 0x00E4 with 3 data bytes gives a 5-byte dataPkg, length field 00 05, and len
            // 16 before escaping.
            if (dataPkg != null)
            {
                // 保证包括Signal字段在内的所有数据区长度
                len += dataPkg.Length; 
            }
       

            byte[] package = new byte[len];
            package[0] = _headBits;
            package[1] = _destAddr;
            package[2] = _srcAddr;
            package[3] = _version;
            package[4] = _reserve;
            // If no length bytes exist, indices 5 and 6 stay zero.
            if (_dataLength != null && _dataLength.Length == 2)
            {
                package[5] = _dataLength[0];
                package[6] = _dataLength[1];
            }
            // 拼接数据区
            if (dataPkg != null && dataPkg.Length != 0)
            {
                dataPkg.CopyTo(package, 7);
            }

            // The CRC input runs from the destination address at index 1 through the last data
            // byte at len-5, leaving out head, CRC and tail; for len 16 that is 11 bytes.
            byte[] crcOpArray = new byte[len - 5];
            for (int i = 0; i < crcOpArray.Length; i++)
            {
                crcOpArray[i] = package[i + 1];
            }

            // 计算CRC验证码,截去最后的两帧
            byte[] crcCode = CRC4Util.CalcCrcCode(crcOpArray);
            if (crcCode != null && crcCode.Length == 2)
            {
                // 高低位交换
                Array.Reverse(crcCode);

                // The CRC bytes are stored reversed, and DivideFrame applies the same reversal
                // before comparing.
                _crcVerify = crcCode;
                package[len - 4] = _crcVerify[0];
                package[len - 3] = _crcVerify[1];
            }

            if (_tailBits != null && _tailBits.Length == 2)
            {
                package[len - 2] = _tailBits[0];
                package[len - 1] = _tailBits[1];
            }

            // 拼接数据包结果进行特殊字符转换处理
            if (transmitCharFlg)
            {
                package = this.TransmitFrameChar(package);
            }
            // With the default flag the result is the escaped form that goes on the wire, and it
            // can be longer than len.
            return package;

        }

        /// <summary>
        /// 对数据包结构进行解析
        /// </summary>
        /// <param name="package">数据包</param>
        /// <param name="transmitCharFlg">是否进行特殊字符的处理过程</param>
        /// <returns></returns>
        public bool DivideFrame(byte[] package, bool transmitCharFlg = true)
        {
            // The 13-byte minimum is checked on the still-escaped input.
            if (package == null || package.Length < DS899Constants.FIXED_BYTE_LENGTH)
            {
                return false;
            }

            if (transmitCharFlg)
            {
                // 进行特殊字符恢复处理
                package = this.RecoverFrameChar(package);
            }


            // 拷贝验证码中的数据
            byte[] crcOpArray = new byte[package.Length - 5];
            // Same CRC span as PackFrame: index 1 through Length-5 of the unescaped frame.
            for (int i = 0; i < crcOpArray.Length; i++)
            {
                crcOpArray[i] = package[i + 1];
            }

            // 验证CRC码合理性
            byte[] crcCode = CRC4Util.CalcCrcCode(crcOpArray);
            if (crcCode != null && crcCode.Length == 2)
            {
                // 高低位交换
                Array.Reverse(crcCode);

                // A mismatch returns false before any field is changed.
                if (!(package[package.Length - 4] == crcCode[0] && package[package.Length - 3] == crcCode[1]))
                {
                    return false;
                }

            }
            else
            {
                // A CRC helper result that is null or not two bytes also fails the frame.
                return false;
            }


            // 开始进行解析
            _headBits = package[0];
            _destAddr = package[1];
            _srcAddr = package[2];
            _version = package[3];
            _reserve = package[4];
            // Length bytes are kept as received, high byte first.
            _dataLength = new byte[2];
            _dataLength[0] = package[5];
            _dataLength[1] = package[6];

            // 判断是否有数据域
            int dataLen = package.Length - DS899Constants.FIXED_BYTE_LENGTH + 2;
            // The data segment lies between index 7 and the CRC, Length minus 11 bytes long: 13
            // bytes give 2, the signal alone, and 16 give 5.
            if (dataLen > 0)
            {
                byte[] dataArray = new byte[dataLen];
                for (int i = 0; i < dataArray.Length; i++)
                {
                    dataArray[i] = package[7 + i];
                }

                // 解析数据域
                _dataSeg = new DataPackage();
                // 大小头转换
                byte[] signal = new byte[2];
                // The bytes are swapped so BitConverter reads the big-endian length;
                // SetDataPackage still sizes the data from the array it is given.
                signal[0] = _dataLength[1];
                signal[1] = _dataLength[0];
                Int16 pkgLen = BitConverter.ToInt16(signal, 0);
                // Fails only for a segment shorter than two bytes, after the header fields are
                // already written.
                if (!_dataSeg.SetDataPackage(dataArray, pkgLen))
                {
                    return false;
                }
            }


            // 保存验证码
            _crcVerify = new byte[2];
            // CRC and tail are kept exactly as received.
            _crcVerify[0] = package[package.Length - 4];
            _crcVerify[1] = package[package.Length - 3];

            // 保存帧尾
            _tailBits = new byte[2];
            _tailBits[0] = package[package.Length - 2];
            _tailBits[1] = package[package.Length - 1];

            return true;
        }

        /// <summary>
        /// 输出数据包的字符结果
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Packs with escaping, so the string shows the wire form. PackFrame also rewrites the
            // length and CRC fields as it goes.
            byte[] frame = this.PackFrame();
            return ByteTools.ByteArrayToHexString(frame, true);
        }


        #region  Byte特殊字符的处理过程


        /// <summary>
        /// 数据特殊字符处理
        /// 帧头和帧尾不需要转义，中间数据域如果遇到 0x7e 0x7d 则需要变为  7d 5e 和 7d 5d
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public byte[] TransmitFrameChar(byte[] data)
        {
            // Arrays of three bytes or fewer come back as given.
            if (data == null || !(data.Length > 3))
                return data;

            try
            {
                ArrayList array = new ArrayList();
                // Index 0 and the last two bytes stay raw, and everything between them, CRC
                // included, is escaped. Interior 7E becomes 7D 5E and 7D becomes 7D 5D, so 01 7E
                // 02 grows to 01 7D 5E 02.
                array.Add(data[0]);
                // 去掉帧头帧尾不需要特殊字符变化
                for (int i = 1; i < data.Length - 2; i++)
                {
                    // 数据段变换
                    if (data[i] == DS899Constants.HEAD_BITS)
                    {
                        // 数据帧头带来的特殊转换为: 0x7d 0x5e
                        array.Add((byte)0x7d);
                        array.Add((byte)0x5e);
                    }
                    else if (data[i] == 0x7d)
                    {
                        // 数据域带来的特殊转换为: 0x7d 0x5d
                        array.Add((byte)0x7d);
                        array.Add((byte)0x5d);
                    }
                    else
                    {
                        array.Add(data[i]);
                    }
                }

                // The tail is added raw at the end, so after escaping the only 7E 7E pair past the
                // head is the tail.
                array.Add(data[data.Length - 2]);
                array.Add(data[data.Length - 1]);

                // ArrayList ==> Byte[] Array
                byte[] newPkg = new byte[array.Count];
                array.CopyTo(newPkg);
                return newPkg;

            }
            catch
            {
                // Any exception returns the input unchanged.
                return data;
            }

        }

        /// <summary>
        /// 正常数据恢复处理
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public byte[] RecoverFrameChar(byte[] data)
        {
            if (data == null || !(data.Length > 3))
                return data;
           
            try
            {
                ArrayList array = new ArrayList();
                array.Add(data[0]);
                // 去掉帧头帧尾不需要特殊字符变化
                for (int i = 1; i < data.Length - 2; i++)
                {
                    // Escape pairs are matched as 0x7D followed by the original byte minus 0x20:
                    // 5E restores 7E and 5D restores 7D, and i++ skips the second byte. data[i+1]
                    // stays in range because i stops at Length-3, and a lone 7D is copied as is.
                    if (data[i] == 0x7d && data[i+1] == DS899Constants.HEAD_BITS - 0x20)
                    {
                        // 数据帧头带来的特殊转换为: 0x7d 0x5e ==>0x7e
                        array.Add(DS899Constants.HEAD_BITS);
                        i++;
                    }
                    else if (data[i] == 0x7d && data[i+1] == 0x7d - 0x20)
                    {
                        // 数据域带来的特殊转换为: 0x7d 0x5d ==> 0x7d
                        array.Add((byte)0x7d);
                        i++;
                    }
                    else
                    {
                        // 其他不满足条件的原始数据拷贝到新数组
                        array.Add(data[i]);
                    }
                }

                // The two tail bytes are copied back unchanged.
                array.Add(data[data.Length - 2]);
                array.Add(data[data.Length - 1]);

                // ArrayList ==> Byte[] Array
                byte[] newPkg = new byte[array.Count];
                array.CopyTo(newPkg);
                return newPkg;
            }
            catch
            {
                // Any exception returns the input unchanged, still escaped.
                return data;
            }

        }
        #endregion 

    }
}

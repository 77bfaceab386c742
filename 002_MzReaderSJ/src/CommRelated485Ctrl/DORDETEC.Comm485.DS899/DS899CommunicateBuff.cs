/*
 * Collects received serial bytes in a locked ArrayList and cuts whole DS899 frames out of it. Add
 * appends bytes and stamps the receive time. GetPackageData first drops any bytes ahead of the
 * first 0x7E through RemoveSpiltByte. It then scans for the first 7E 7E pair after that byte and
 * passes the candidate to FramePackage.DivideFrame, which unescapes it and checks its CRC. A
 * candidate that fails is skipped one byte at a time, and a valid one is returned and, on request,
 * removed. Remove and Clear drop bytes from the front or all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace DORDETEC.Comm485.DS899
{
    public class DS899CommunicateBuff
    {
        #region 数据缓冲
        /// <summary>
        /// Boxed bytes in arrival order; index 0 is the oldest byte not yet consumed. Data, Add,
        /// GetPackageData, Remove and Clear take lock(this) around it.
        /// </summary>
        private ArrayList buff = new ArrayList();

        /// <summary>
        /// Set by every Add call that gets a non-null array, even when that call appends no bytes.
        /// </summary>
        private DateTime _recvDT = DateTime.Now;
        public DateTime ReceiveDT
        {
            get { return _recvDT; }
            set { _recvDT = value; }
        }

        public byte[] Data
        {
            get
            {
                lock (this)
                {
                    // The caller gets a copy, so reading it does not touch the buffer that keeps
                    // receiving.
                    byte[] data_tmp = new byte[buff.Count];
                    buff.CopyTo(data_tmp);
                    return data_tmp;
                }
            }

        }

        public void Add(byte[] data, int count)
        {
            if (null == data)
                return;
            lock (this)
            {
                byte[] buf = null;
                // A count at or past the array length takes the whole array; Add(new byte[8], 3)
                // appends only the first 3 bytes. A negative count throws at the allocation.
                if (count >= data.Length)
                {
                    buf = data;
                }
                else
                {
                    buf = new byte[count];
                    for (int i = 0; i < count; i++)
                    {
                        buf[i] = data[i];
                    }
                }
                
                buff.AddRange(buf);
                _recvDT = DateTime.Now;
            }
        }

        public void Add(byte[] data)
        {
            if (null == data)
                return;
            Add(data, data.Length);
        }


        public int Length
        {
            get{
                // Reads the count without taking the lock.
                if(buff != null)
                  return buff.Count;
                return 0;

            }

        }
        #endregion 数据缓冲

        /// <summary>
        /// Drops everything ahead of the first 0x7E and reports how many bytes were dropped. For
        /// example, 01 02 7E 05 loses 2 bytes and keeps 7E 05. With no 0x7E at all, the whole
        /// buffer goes. It runs inside GetPackageData's lock.
        /// </summary>
        private void RemoveSpiltByte(out int removeByteNum)
        {
            removeByteNum = 0;
            if (buff == null || !(buff.Count > 0))
                return;

            // 找到数据头
            int index = buff.IndexOf(DS899Constants.HEAD_BITS);
            if (index < 0)
            {
                removeByteNum += buff.Count;
                buff.Clear();
                return;
            }

            if (index > 0)
            {
                removeByteNum += index;
                buff.RemoveRange(0, index);
            }

        }

        /// <summary>
        ///  从缓存中提取数据 Pop data from QueueByte.
        ///   7e FrameHead + Data[x] + 7e 7e FrameHead + Data[x] + 7e 7e FrameHead + Data[x] + 7e
        ///   03 07 | 18 00 | 0f 37 | 7fff0002360001010b10010102131e1f191a4c53424d3130303032352d443030312d42303330 | e6 d8
        /// </summary>
        /// <param name="removeFlg">是否移去相应的数据片</param>
        /// <param name="removeByteNum">移去数据片的数据长度</param>
        /// <returns></returns>
        public FramePackage GetPackageData(bool removeFlg, out int removeByteNum)
        {
            // Each pass realigns the buffer on a 0x7E, then searches from index 1 for two adjacent
            // 0x7E bytes. PackFrame escapes interior 0x7E, so that pair is the tail of the frame
            // that starts at index 0.
            lock (this)
            {
                // Counts discarded bytes only; the bytes of a returned frame are never included,
                // whatever removeFlg says.
                removeByteNum = 0;
                while (true)
                {
                    #region 有效数据段
                    
                    if (buff == null)
                    { break; }

                    // 去掉数据头之前的数据
                    int moveByte;
                    // Junk ahead of the head is removed even when removeFlg is false.
                    this.RemoveSpiltByte(out moveByte);
                    removeByteNum += moveByte;
                    

                    // 当前数据为0x7E
                    int len = 1;
                    bool hasData = false;
                    // The bound stops one byte early so buff[len+1] stays in range; len ends on
                    // the first tail byte.
                    while (len+1 < buff.Count)
                    {
                        // 发现第1帧的尾帧
                        if ((byte)buff[len] == DS899Constants.TAIL_BITS && (byte)buff[len+1] == DS899Constants.TAIL_BITS)
                        {
                            // 2016-06-29:本数据帧最短为13字节：i+1 = len
                            if (len + 2 < DS899Constants.FIXED_BYTE_LENGTH)
                            {
                                // A 7E 7E pair less than 13 bytes from the head, such as a
                                // leftover tail at the front, means index 0 is no usable head. One
                                // byte is dropped and this call returns null.
                                removeByteNum += 1;
                                buff.RemoveAt(0);
                            }
                            else
                            {
                                hasData = true;
                                // len moves onto the second tail byte; a tail at indices 11 and 12
                                // gives len 12 and pkgLen 13, the shortest frame.
                                len++;
                            }
                            break;
                        }
                        else
                        {
                            len++;
                        }

                        // 超过最大查找长度仍未找到帧尾, 去掉当前帧头
                        if (len > 5000)
                        {
                            // After 5000 bytes with no tail, index 0 is given up as a head and
                            // this call returns null.
                            buff.RemoveAt(0);
                            removeByteNum += 1;
                            break;
                        }
                     

                    }

                    // If the scan ran out of bytes, the buffer is kept whole and null is returned,
                    // so more bytes can arrive.
                    if (hasData)
                    {
                        int pkgLen = len +1;

                        // 当前数据帧为:当前数据头到下一个有效的数据尾之间的内容
                        byte[] curPkg = new byte[pkgLen];
                        // The copy is still escaped; DivideFrame is told to unescape it before
                        // checking the CRC.
                        buff.CopyTo(0, curPkg, 0, pkgLen);

                        // 对当前数据域进行解析:必须验证通过才算成功
                        FramePackage frameTemp = new FramePackage();
                        if (frameTemp.DivideFrame(curPkg, true))
                        {
                            // 已经获取到数据段,进行数据段处理
                            if (removeFlg)
                            {
                                // 删除已经读取到数据段
                                buff.RemoveRange(0, pkgLen);
                            }
                            // With removeFlg false the frame stays at the front, so the next call
                            // returns it again.
                            return frameTemp;
                        }
                        else
                        {
                            // 无法解析当前数据段, 不能保证数据段合理性,跳过，寻找下一个数据片进行处理
                            removeByteNum += 1;
                            // Dropping only the head byte lets the next pass realign on the next
                            // 0x7E, which may be this candidate's own tail.
                            buff.RemoveAt(0);
                            continue;
                        }

                    }

                    // 无有效的数据
                    return null;
                    #endregion
                }

                // 无有效的数据
                return null;
            }
        }

        public FramePackage GetPackageData(bool removeFlg)
        {
            int removeByteNum = 0;
            return this.GetPackageData(removeFlg, out removeByteNum);
        }


        /// <summary>
        /// 移去缓冲区数据
        /// </summary>
        /// <param name="count"></param>
        public void Remove(int count)
        {
            lock (this)
            {
                // Counts of zero or less do nothing, and counts at or past the length empty the
                // buffer, so this never goes out of range.
                if (count <= 0)
                {
                    return;
                }
                if (count >= buff.Count)
                {
                    buff.Clear();
                }
                else
                {
                    buff.RemoveRange(0, count);
                }
            }
        }


        public void Clear()
        {
            lock (this)
            {
                buff.Clear();
            }
        }
    }
}

/*
 * Holds the fixed bytes and codes of the DS899 serial protocol: the 0x7E byte used as both frame
 * head and tail, the reserve byte, frame length limits, and a default timeout. It also lists the
 * device base address, the command codes carried in a data segment's signal, and the LED frequency
 * codes. FramePackage and DS899CommunicateBuff read these values when they build and parse frames.
 */
using System;

namespace DORDETEC.Comm485.DS899
{
    /// <summary>
    /// FIXED_BYTE_LENGTH is 13: seven header bytes, a two-byte signal, a two-byte CRC and a
    /// two-byte tail. PackFrame starts from 11 because it counts the signal with the data segment.
    /// </summary>
    public class DS899Constants
    {
        /// <summary>
        /// 帧头
        /// </summary>
        public const byte HEAD_BITS = 0x7e;

        /// <summary>
        /// 帧尾
        /// </summary>
        public const byte TAIL_BITS = 0x7e;

        /// <summary>
        /// 保留字节，间隔
        /// </summary>
        public const byte RESERVE_BITS = 0x00;

        /// <summary>
        /// 帧长最小长度，即数据帧中除Data外的其他信息固定长度
        /// </summary>
        public const Int32 FIXED_BYTE_LENGTH = 13;

        /// <summary>
        /// 数据包最大长度
        /// </summary>
        public const Int32 PACKAGE_MAX_LENGTH = 256;

        /// <summary>
        /// 数据包最小长度
        /// </summary>
        public const Int32 PACKAGE_MIN_LENGTH = 4;

        /// <summary>
        ///  数据最大长度
        /// </summary>
        public const Int32 PACKAGE_DATA_MAX_LENGTH = 252;

        /// <summary>
        /// 通信过程中的超时时间: 1 * 10 = 10s
        /// </summary>
        public const Int32 COMM_DEFAULT_OVERTIME = 10;

        /// <summary>
        /// 设备基地址
        /// </summary>
        public const byte DEVICE_BASE_ADDRESS = 0x5b;       // 91


        /// <summary>
        /// 操作命令
        /// </summary>
        public const ushort CMD_OPEN_RED_LED           = 0x0003;
        /// <summary>
        /// Command codes are ushort. Once assigned to DataPackage.Signal they go out high byte
        /// first, so CMD_CLOSE_RED_LED is sent as 00 04.
        /// </summary>
        public const ushort CMD_CLOSE_RED_LED          = 0x0004;
        public const ushort CMD_REMOTE_OPEN_LOCK       = 0x0005;
        public const ushort CMD_REMOTE_CLOSE_LOCK      = 0x0006;
        public const ushort CMD_OPEN_GREEN_LED         = 0x0013;
        public const ushort CMD_CLOSE_GREEN_LED        = 0x0014;
        public const ushort CMD_QUERY_LOCK_STATE       = 0x0016;
        public const ushort CMD_SET_DEVICE_ID = 0x00d3;
        public const ushort CMD_READ_DEVICE_ID = 0x00d4;
        public const ushort CMD_LOCK_INIT = 0x00d5;

        /// <summary>
        /// Card management codes sit together from 0x00E2 to 0x00EB, with the device id and lock
        /// init codes just below at 0x00D3 to 0x00D5.
        /// </summary>
        public const ushort CMD_CARD_CLEAR = 0x00e2;
        public const ushort CMD_CARD_ADD = 0x00e3;

        public const ushort CMD_READ_ALL_CARD = 0x00e4;

        public const ushort CMD_SET_PARAMETER = 0x00e5;
        public const ushort CMD_READ_PARAMETER = 0x00e6;
        public const ushort CMD_READ_VALID_CARD_TOTAL = 0x00e7;
        public const ushort CMD_READ_VALID_CARD_CODE = 0x00e8;
        public const ushort CMD_READ_VERSION = 0x00e9;
        public const ushort CMD_ADD_ALL_CARD = 0x00ea;
        public const ushort CMD_CARD_DELETE = 0x00eb;

        /// <summary>
        /// 频率设置
        /// </summary>
        public const byte LED_FREQUENCY_ONE = 0x01;
        /// <summary>
        /// Frequency codes are single bytes numbered 0x01 to 0x04 in declaration order, unlike the
        /// two-byte commands.
        /// </summary>
        public const byte LED_FREQUENCY_TWO = 0x02;
        public const byte LED_FREQUENCY_FOUR = 0x03;
        public const byte LED_FREQUENCY_ALL = 0x04;

    }


}

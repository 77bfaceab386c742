/*
 * Defines the typed DS899 frames as FramePackage subclasses, one send class and one respond class
 * per command. Each constructor sets only DataSegment.Signal to its DS899Commands value, and the
 * send and respond classes of a command share that value; DS899CommManage uses it to pick the
 * respond class for a received frame. Respond classes are filled by DivideFrame and expose
 * read-only properties that decode DataSegment.Data, falling back to a default value when the
 * length does not match. Send classes that carry a payload store it through SetPackageData, which
 * replaces the data segment and then refreshes the frame's DataLength.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DORDETEC.Common;

namespace DORDETEC.Comm485.DS899
{
    #region 指令工厂类
    #region 开锁指令
    #region 开锁发送
    /// <summary>
    /// 开锁发送数据包，信号为0x05，数据段容量为1字节，数据固定为zero。
    /// 主机发送开锁指令要求门禁控制器输出动作，有输出保持时间的单位为100ms。
    /// </summary>
    public partial class LockOpenSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        /// <summary>
        /// The constructor fixes only the signal; DS899CommManage.SendLockOpen then sets
        /// DestAddress and calls PackFrame(true).
        /// </summary>
        public LockOpenSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.LOCK_OPEN;
        }
    }
    #endregion
    #region 开锁响应
    /// <summary>
    /// 开锁响应时的返回数据包，用于解析收到的用户下行数据，
    /// 从终端返回结果为门禁动作反馈，如果是0，则正常动作，不是，则动作异常。
    /// </summary>
    public partial class LockOpenRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        /// <summary>
        /// Shares LOCK_OPEN with LockOpenSendPackage. DealWithRxPackage creates this class for a
        /// received frame with that signal and raises LockOpenRespondEvent only after DivideFrame
        /// succeeds.
        /// </summary>
        public LockOpenRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.LOCK_OPEN;
        }

    }
    #endregion
    #endregion
    #region 关锁指令
    #region 关锁发送
    /// <summary>
    /// 关锁发送数据包，信号为0x06，数据段容量为1字节，数据固定为zero。
    /// 主机发送关锁指令要求门禁控制器关闭，解除输出信号。
    /// </summary>
    public partial class LockCloseSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public LockCloseSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.LOCK_CLOSE;
        }
    }
    #endregion
    #region 关锁响应
    /// <summary>
    /// 关锁响应时的返回数据包，用于解析收到的用户下行数据，
    /// 从终端返回结果为门禁动作反馈，如果是0，则正常动作，不是，则动作异常。
    /// </summary>
    public partial class LockCloseRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public LockCloseRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.LOCK_CLOSE;
        }

    }
    #endregion
    #endregion
    #region 锁状态查询指令
    #region 锁状态查询发送
    /// <summary>
    /// 锁状态查询发送数据包，信号为0x16，数据段容量为1字节，数据固定为zero。
    /// </summary>
    public partial class LockStateQuerySendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public LockStateQuerySendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.LOCK_STATE;
        }
    }
    #endregion
    #region 锁状态查询响应
    /// <summary>
    /// 锁状态查询响应时的返回数据包，用于解析收到的用户下行数据。
    /// </summary>
    public partial class LockStateQueryRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public LockStateQueryRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.LOCK_STATE;
        }

    }
    #endregion
    #endregion
    #region 门禁卡全清指令
    #region 门禁卡全清发送
    /// <summary>
    /// 门禁卡全清发送数据包，信号为0xe2，数据段容量为1字节，数据固定为zero。
    /// </summary>
    public partial class CardClearSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public CardClearSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.CARD_CLEAR;
        }
    }
    #endregion
    #region 门禁卡全清响应
    /// <summary>
    /// 门禁卡全清响应时的返回数据包，用于解析收到的用户下行数据，
    /// 从终端返回结果为门禁动作反馈，如果是0，则正常动作，不是，则动作异常。
    /// </summary>
    public partial class CardClearRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public CardClearRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.CARD_CLEAR;
        }

    }
    #endregion
    #endregion
    #region 添加门禁卡指令
    #region 添加门禁卡发送
    /// <summary>
    /// 添加门禁卡发送数据包，信号为0xe3，数据段为4字节的卡号。
    /// </summary>
    public partial class CardAddSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        /// <summary>
        /// SendCardAdd calls SetPackageData with the 4 converted card bytes on this package before
        /// it sets DestAddress and packs the frame.
        /// </summary>
        public CardAddSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.CARD_ADD;
        }

    }
    #endregion
    #region 添加门禁卡响应
    /// <summary>
    /// 添加门禁卡响应时的返回数据包，用于解析收到的用户下行数据，
    /// 从终端返回结果为门禁动作反馈，如果是0，则正常动作，不是，则动作异常。
    /// </summary>
    public partial class CardAddRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public CardAddRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.CARD_ADD;
        }

        /// <summary>
        /// 操作结果，返回0表示作正常，否则异常。
        /// 本属性的首字节为数据段的数据段的首字节。
        /// </summary>
        public OperateResultEnum OperateResult
        {
            get
            {
                // Exactly one data byte is required; an empty or 2-byte segment yields
                // OperateResultEnum.None. Any single byte value is cast to the enum, even one that
                // names no member.
                if (DataSegment.Data != null && DataSegment.Data.Length == 1)
                {
                    return (OperateResultEnum)DataSegment.Data[0];
                }
                return OperateResultEnum.None;
            }
        }
    }
    #endregion
    #endregion
    #region 删除门禁卡指令
    #region 删除门禁卡发送
    /// <summary>
    /// 删除门禁卡发送数据包，信号为0xeb，数据段为4字节的卡号。
    /// </summary>
    public partial class CardDeleteSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public CardDeleteSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.CARD_DELETE;
        }

    }
    #endregion
    #region 删除门禁卡响应
    /// <summary>
    /// 删除门禁卡响应时的返回数据包，用于解析收到的用户下行数据，
    /// 从终端返回结果为门禁动作反馈，如果是0，则正常动作，不是，则动作异常。
    /// </summary>
    public partial class CardDeleteRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public CardDeleteRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.CARD_DELETE;
        }

        /// <summary>
        /// 操作结果，返回0表示作正常，否则异常。
        /// 本属性的首字节为数据段的数据段的首字节。
        /// </summary>
        public OperateResultEnum OperateResult
        {
            get
            {
                // Same one-byte rule as CardAddRespondPackage.OperateResult; any other length
                // gives None.
                if (DataSegment.Data != null && DataSegment.Data.Length == 1)
                {
                    return (OperateResultEnum)DataSegment.Data[0];
                }
                return OperateResultEnum.None;
            }
        }
    }
    #endregion
    #endregion
    #region 设置设备ID指令
    #region 设置设备ID发送
    /// <summary>
    /// 设置设备ID发送数据包，信号为0xd3，数据段容量为1字节，为新的设备ID。
    /// </summary>
    public partial class DeviceIDSetSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        /// <summary>
        /// SendDeviceIDSet passes the new ID to SetPackageData on this package. The frame is still
        /// addressed with the old DeviceAddress.
        /// </summary>
        public DeviceIDSetSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.SET_DEV_ADDR;
        }

    }
    #endregion
    #region 设置设备ID响应
    /// <summary>
    /// 设置设备ID响应时的返回数据包，用于解析收到的用户下行数据。
    /// </summary>
    public class DeviceIDSetRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public DeviceIDSetRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.SET_DEV_ADDR;
        }

        /// <summary>
        /// 设备ID。
        /// 本属性的首字节为数据段的数据段的首字节。
        /// </summary>
        public byte DeviceID
        {
            get
            {
                // At least one byte is needed and only the first is used; with no data the result
                // is 0, which cannot be told apart from a reported ID of 0.
                if (DataSegment.Data != null && DataSegment.Data.Length >= 1)
                {
                    return DataSegment.Data[0];
                }
                return 0;
            }
        }
        /// <summary>
        /// 打印包中所有信息内容的全部文本，用于输出日志。
        /// </summary>
        public string PrintContent()
        {
            string ret = "";
            if (DataSegment.Data != null)
            {
                // Text is produced only when Data is non-null, with the ID formatted by
                // ByteTools.ByteToHexString.
                ret += "DeviceID=" + ByteTools.ByteToHexString(this.DeviceID);
            }
            return ret;
        }
    }
    #endregion
    #endregion
    #region 读取设备ID指令
    #region 读取设备ID发送
    /// <summary>
    /// 读取设备ID发送数据包，信号为0xd4，数据段容量为1字节，数据固定为zero。
    /// </summary>
    public class DeviceIDReadSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public DeviceIDReadSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.READ_DEV_ID;
        }
    }
    #endregion
    #region 读取设备ID响应
    /// <summary>
    /// 读取设备ID响应时的返回数据包，用于解析收到的用户下行数据。
    /// </summary>
    public class DeviceIDReadRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public DeviceIDReadRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.READ_DEV_ID;
        }

        /// <summary>
        /// 设备ID。
        /// 本属性的首字节为数据段的数据段的首字节。
        /// </summary>
        public byte DeviceID
        {
            get
            {
                // Same rule as DeviceIDSetRespondPackage.DeviceID: the first byte of a non-empty
                // segment, otherwise 0.
                if (DataSegment.Data != null && DataSegment.Data.Length >= 1)
                {
                    return DataSegment.Data[0];
                }
                return 0;
            }
        }
        /// <summary>
        /// 打印包中所有信息内容的全部文本，用于输出日志。
        /// </summary>
        public string PrintContent()
        {
            string ret = "";
            if (DataSegment.Data != null)
            {
                ret += "DeviceID=" + ByteTools.ByteToHexString(this.DeviceID);
            }
            return ret;
        }
    }
    #endregion
    #endregion
    #region 锁初始化到出厂值指令
    #region 锁初始化到出厂值发送
    /// <summary>
    /// 锁初始化到出厂值发送数据包，信号为0xd5。
    /// </summary>
    public partial class LockInitSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public LockInitSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.LOCK_INIT;
        }
    }
    #endregion
    #region 锁初始化到出厂值响应
    /// <summary>
    /// 锁初始化到出厂值响应时的返回数据包，用于解析收到的用户下行数据，
    /// 从终端返回结果为门禁动作反馈，如果是0，则正常动作，不是，则动作异常。
    /// </summary>
    public partial class LockInitRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public LockInitRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.LOCK_INIT;
        }

    }
    #endregion
    #endregion
    #region 打开红灯指令
    #region 打开红灯发送
    /// <summary>
    /// 打开红灯发送数据包，信号为0x03，数据段容量为2字节，为模式和时间。
    /// </summary>
    public partial class OpenRedLedSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        /// <summary>
        /// SendOpenRedLed passes mode and time to SetPackageData on this package before packing it.
        /// </summary>
        public OpenRedLedSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.LED_RED_OPEN;
        }
    }
    #endregion
    #region 打开红灯响应
    /// <summary>
    /// 打开红灯响应时的返回数据包，用于解析收到的用户下行数据，
    /// 从终端返回结果为门禁动作反馈，如果是0，则正常动作，不是，则动作异常。
    /// </summary>
    public partial class OpenRedLedRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public OpenRedLedRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.LED_RED_OPEN;
        }

    }
    #endregion
    #endregion
    #region 关闭红灯指令
    #region 关闭红灯发送
    /// <summary>
    /// 关闭红灯发送数据包，信号为0x04，数据段容量为1字节，数据固定为zero。
    /// </summary>
    public partial class CloseRedLedSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public CloseRedLedSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.LED_RED_CLOSE;
        }
    }
    #endregion
    #region 关闭红灯响应
    /// <summary>
    /// 关闭红灯响应时的返回数据包，用于解析收到的用户下行数据，
    /// 从终端返回结果为门禁动作反馈，如果是0，则正常动作，不是，则动作异常。
    /// </summary>
    public class CloseRedLedRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public CloseRedLedRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.LED_RED_CLOSE;
        }

        /// <summary>
        /// 操作结果，返回0表示作正常，否则异常。
        /// 本属性的首字节为数据段的数据段的首字节。
        /// </summary>
        public OperateResultEnum OperateResult
        {
            get
            {
                // Exactly one byte is required, otherwise None; PrintContent casts the result back
                // to byte for hex output.
                if (DataSegment.Data != null && DataSegment.Data.Length == 1)
                {
                    return (OperateResultEnum)DataSegment.Data[0];
                }
                return OperateResultEnum.None;
            }
        }
        /// <summary>
        /// 打印包中所有信息内容的全部文本，用于输出日志。
        /// </summary>
        public string PrintContent()
        {
            string ret = "";
            if (DataSegment.Data != null)
            {
                // When Data is non-null but not one byte long, the printed value is
                // OperateResultEnum.None cast to byte, not a received byte.
                ret += "OperateResult=" + ByteTools.ByteToHexString((byte)this.OperateResult);
            }
            return ret;
        }
    }
    #endregion
    #endregion

    #region 打开绿灯指令
    #region 打开绿灯发送
    /// <summary>
    /// 打开绿灯发送数据包，信号为0x13，数据段容量为2字节，为模式和时间。
    /// </summary>
    public partial class OpenGreenLedSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public OpenGreenLedSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.LED_GREEN_OPEN;
        }
    }
    #endregion
    #region 打开绿灯响应
    /// <summary>
    /// 打开绿灯响应时的返回数据包，用于解析收到的用户下行数据，
    /// 从终端返回结果为门禁动作反馈，如果是0，则正常动作，不是，则动作异常。
    /// </summary>
    public class OpenGreenLedRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public OpenGreenLedRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.LED_GREEN_OPEN;
        }

        /// <summary>
        /// 操作结果，返回0表示作正常，否则异常。
        /// 本属性的首字节为数据段的数据段的首字节。
        /// </summary>
        public OperateResultEnum OperateResult
        {
            get
            {
                // Same one-byte rule as the red-LED replies; any other length gives None.
                if (DataSegment.Data != null && DataSegment.Data.Length == 1)
                {
                    return (OperateResultEnum)DataSegment.Data[0];
                }
                return OperateResultEnum.None;
            }
        }
        /// <summary>
        /// 打印包中所有信息内容的全部文本，用于输出日志。
        /// </summary>
        public string PrintContent()
        {
            string ret = "";
            if (DataSegment.Data != null)
            {
                ret += "OperateResult=" + ByteTools.ByteToHexString((byte)this.OperateResult);
            }
            return ret;
        }
    }
    #endregion
    #endregion
    #region 关闭绿灯指令
    #region 关闭绿灯发送
    /// <summary>
    /// 关闭绿灯发送数据包，信号为0x14，数据段容量为1字节，数据固定为zero。
    /// </summary>
    public class CloseGreenLedSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public CloseGreenLedSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.LED_GREEN_CLOSE;
        }
    }
    #endregion
    #region 关闭绿灯响应
    /// <summary>
    /// 关闭绿灯响应时的返回数据包，用于解析收到的用户下行数据，
    /// 从终端返回结果为门禁动作反馈，如果是0，则正常动作，不是，则动作异常。
    /// </summary>
    public class CloseGreenLedRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public CloseGreenLedRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.LED_GREEN_CLOSE;
        }

        /// <summary>
        /// 操作结果，返回0表示作正常，否则异常。
        /// 本属性的首字节为数据段的数据段的首字节。
        /// </summary>
        public OperateResultEnum OperateResult
        {
            get
            {
                // Same one-byte rule; PrintContent below formats the cast value in hex.
                if (DataSegment.Data != null && DataSegment.Data.Length == 1)
                {
                    return (OperateResultEnum)DataSegment.Data[0];
                }
                return OperateResultEnum.None;
            }
        }
        /// <summary>
        /// 打印包中所有信息内容的全部文本，用于输出日志。
        /// </summary>
        public string PrintContent()
        {
            string ret = "";
            if (DataSegment.Data != null)
            {
                ret += "OperateResult=" + ByteTools.ByteToHexString((byte)this.OperateResult);
            }
            return ret;
        }
    }
    #endregion
    #endregion
    #region 设置打卡模式指令
    #region 设置打卡模式发送
    /// <summary>
    /// 设置打卡模式发送数据包，信号为0xe5，数据段容量为3字节，为区域ID、模式和时间。
    /// </summary>
    public partial class ParameterSetSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        /// <summary>
        /// The constructor sets no payload; SendParameterSet fills area, mode and time through
        /// SetPackageData before sending.
        /// </summary>
        public ParameterSetSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.SET_PARAMETER;
        }


    }
    #endregion
    #region 设置打卡模式响应
    /// <summary>
    /// 设置打卡模式响应时的返回数据包，用于解析收到的用户下行数据，
    /// 从终端返回结果为门禁动作反馈，如果是0，则正常动作，不是，则动作异常。
    /// </summary>
    public partial class ParameterSetRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public ParameterSetRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.SET_PARAMETER;
        }

        /// <summary>
        /// 操作结果，返回0表示作正常，否则异常。
        /// 本属性的首字节为数据段的数据段的首字节。
        /// </summary>
        public OperateResultEnum OperateResult
        {
            get
            {
                // Only a one-byte segment is decoded; any other length yields None.
                if (DataSegment.Data != null && DataSegment.Data.Length == 1)
                {
                    return (OperateResultEnum)DataSegment.Data[0];
                }
                return OperateResultEnum.None;
            }
        }
    }
    #endregion
    #endregion
    #region 读取打卡模式设置指令
    #region 读取打卡模式设置发送
    /// <summary>
    /// 读取打卡模式设置发送数据包，信号为0xe6，数据段容量为1字节，数据固定为zero。
    /// </summary>
    public partial class ParameterReadSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public ParameterReadSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.READ_PARAMETER;
        }
    }
    #endregion
    #region 读取打卡模式设置响应
    /// <summary>
    /// 读取打卡模式设置响应时的返回数据包，用于解析收到的用户下行数据，
    /// 从终端返回结果为门禁动作反馈，如果是0，则正常动作，不是，则动作异常。
    /// </summary>
    public partial class ParameterReadRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public ParameterReadRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.READ_PARAMETER;
        }

        /// <summary>
        /// 操作结果，返回0表示作正常，否则异常。
        /// 本属性的首字节为数据段的数据段的首字节。
        /// </summary>
        public OperateResultEnum OperateResult
        {
            get
            {
                // Only a segment of exactly one byte is decoded; any longer segment yields None
                // here.
                if (DataSegment.Data != null && DataSegment.Data.Length == 1)
                {
                    return (OperateResultEnum)DataSegment.Data[0];
                }
                return OperateResultEnum.None;
            }
        }
    }
    #endregion
    #endregion
    #region 读取有效卡的总数指令
    #region 读取有效卡的总数发送
    /// <summary>
    /// 读取有效卡的总数发送数据包，信号为0xe7，数据段容量为1字节，数据固定为zero。
    /// </summary>
    public class ReadValidCardTotalSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public ReadValidCardTotalSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.READ_CARD_TOTAL;
        }
    }
    #endregion
    #region 读取有效卡的总数响应
    /// <summary>
    /// 读取有效卡的总数响应时的返回数据包，用于解析收到的用户下行数据。
    /// </summary>
    public class ReadValidCardTotalRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public ReadValidCardTotalRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.READ_CARD_TOTAL;
        }

        /// <summary>
        /// 有效卡的总数
        /// 本属性的首字节为数据段的数据段的首字节。
        /// </summary>
        public int ValidCardTotal
        {
            get
            {
                // Exactly two bytes, high byte first. For example, Data {0x01, 0x2C} gives (1 <<
                // 8) + 44 = 300; any other length gives 0.
                if (DataSegment.Data != null && DataSegment.Data.Length == 2)
                {
                    return (DataSegment.Data[0] << 8) + DataSegment.Data[1];
                }
                return 0;
            }
        }
        /// <summary>
        /// 打印包中所有信息内容的全部文本，用于输出日志。
        /// </summary>
        public string PrintContent()
        {
            string ret = "";
            if (DataSegment.Data != null)
            {
                // Printed in decimal, unlike the hex used by the other PrintContent methods.
                ret += "ValidCardTotal=" + this.ValidCardTotal;
            }
            return ret;
        }
    }
    #endregion
    #endregion
    #region 通过有效卡的索引号读取卡号指令
    #region 通过有效卡的索引号读取卡号发送
    /// <summary>
    /// 通过有效卡的索引号读取卡号发送数据包，信号为0xe8，数据段容量为2字节，为卡的索引号（高字节在前）。
    /// </summary>
    public class ReadValidCardCodeSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public ReadValidCardCodeSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.READ_CARD_CODE;
        }

        /// <summary>
        /// 卡的索引值
        /// 本属性的首字节为数据段的数据段的首字节。
        /// </summary>
        public int CardIndex
        {
            get
            {
                // Reads the first two bytes high first and accepts longer segments, so it decodes
                // exactly what SetPackageData below writes.
                if (DataSegment.Data != null && DataSegment.Data.Length >= 2)
                {
                    return (DataSegment.Data[0] << 8) + DataSegment.Data[1];
                }
                return 0;
            }
        }

        public bool SetPackageData(ushort index)
        {
            try
            {
                // For index 300: 300 / 256 = 1 and 300 % 256 = 44, so d = {0x01, 0x2C}; the
                // largest index, 65535, gives {0xFF, 0xFF}.
                byte[] d = new byte[2];
                d[0] = (byte)((index / 256) % 256);//表示高字节在前
                d[1] = (byte)(index % 256);
                // The segment is copied to a local, changed and assigned back, so the new data is
                // kept whether DataPackage is a class or a struct. DataLength is then refreshed
                // from PackageLength, so the frame length matches the 2-byte payload.
                DataPackage pack = this.DataSegment;
                pack.Data = d;
                this.DataSegment = pack;
                base.DataLength = this.DataSegment.PackageLength;
                return true;
            }
            catch
            {
                // An exception from the segment or DataLength setters is swallowed and reported as
                // false; SendValidCardCodeRead then sends nothing.
                return false;
            }
        }
        /// <summary>
        /// 打印包中所有信息内容的全部文本，用于输出日志。
        /// </summary>
        public string PrintContent()
        {
            string ret = "";
            if (DataSegment.Data != null)
            {
                // The index is printed in decimal through CardIndex.
                ret += "CardIndex=" + this.CardIndex;
            }
            return ret;
        }
    }
    #endregion
    #region 通过有效卡的索引号读取卡号响应
    /// <summary>
    /// 通过有效卡的索引号读取卡号响应时的返回数据包，用于解析收到的用户下行数据。
    /// </summary>
    public class ReadValidCardCodeRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public ReadValidCardCodeRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.READ_CARD_CODE;
        }

        /// <summary>
        /// 读出的卡号
        /// 本属性的首字节为数据段的数据段的首字节。
        /// </summary>
        public byte[] CardCode
        {
            get
            {
                // Exactly 4 bytes are required, otherwise null. The result is a new 4-byte copy,
                // so changing it does not alter the package's data.
                if (DataSegment.Data != null && DataSegment.Data.Length == 4)
                {
                    byte[] rtn = new byte[4];
                    ByteTools.CopyToArray(DataSegment.Data, rtn, 0);
                    return rtn;
                }
                return null;
            }
        }
        /// <summary>
        /// 打印包中所有信息内容的全部文本，用于输出日志。
        /// </summary>
        public string PrintContent()
        {
            string ret = "";
            if (DataSegment.Data != null)
            {
                // When the data is not 4 bytes long, CardCode is null, and that null is what is
                // passed for formatting.
                ret += "CardCode=" + ByteTools.ByteArrayToHexString(this.CardCode, true);
            }
            return ret;
        }
    }
    #endregion
    #endregion
    #region 读取版本信息指令
    #region 读取版本信息发送
    /// <summary>
    /// 读取版本信息发送数据包，信号为0xe9，数据段容量为1字节，数据固定为zero。
    /// </summary>
    public class ReadVersionSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public ReadVersionSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.READ_VERSION;
        }
    }
    #endregion
    #region 读取版本信息响应
    /// <summary>
    /// 读取版本信息响应时的返回数据包，用于解析收到的用户下行数据。
    /// </summary>
    public class ReadVersionRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public ReadVersionRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.READ_VERSION;
        }

        /// <summary>
        /// 锁的型号
        /// 本属性为数据段的前3个字节。
        /// </summary>
        public string LockModel
        {
            get
            {
                // A 6-byte segment holds two 3-byte ASCII strings, and the first three bytes form
                // LockModel. A segment of any other length gives an empty string.
                if (DataSegment.Data != null && DataSegment.Data.Length == 6)
                {
                    byte[] rtn = new byte[3];
                    ByteTools.CopyToArray(DataSegment.Data, rtn, 0);
                    return Encoding.ASCII.GetString(rtn);
                }
                return "";
            }
        }
        /// <summary>
        /// 锁的软件版本号
        /// 本属性为数据段的后3个字节。
        /// </summary>
        public string SoftVersion
        {
            get
            {
                if (DataSegment.Data != null && DataSegment.Data.Length == 6)
                {
                    byte[] rtn = new byte[3];
                    // Copies the last three bytes, starting at offset 3. Unlike LockModel, a wrong
                    // length yields null, which PrintContent's concatenation prints as nothing
                    // after "SoftVersion=".
                    ByteTools.CopyToArray(DataSegment.Data, rtn, 3);
                    return Encoding.ASCII.GetString(rtn);
                }
                return null;
            }
        }
        /// <summary>
        /// 打印包中所有信息内容的全部文本，用于输出日志。
        /// </summary>
        public string PrintContent()
        {
            string ret = "";
            if (DataSegment.Data != null)
            {
                ret += "LockModel=" + this.LockModel + ",";
                ret += "SoftVersion=" + this.SoftVersion;
            }
            return ret;
        }
    }
    #endregion
    #endregion
    #region 增加所有卡指令
    #region 增加所有卡发送
    /// <summary>
    /// 增加所有卡发送数据包，信号为0xea，数据段为所有卡号，每个卡号4字节。
    /// </summary>
    public class AddAllCardSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public AddAllCardSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.ALL_CARD_ADD;
        }

        public List<byte[]> AllCards
        {
            get
            {
                List<byte[]> cards = new List<byte[]>();
                if (this.DataSegment.Data != null)
                {
                    // Cards are cut at every multiple of 4, and the loop stops when fewer than 4
                    // bytes remain. A 10-byte segment therefore yields two cards and ignores its
                    // last 2 bytes.
                    for (int i = 0; i + 4 <= this.DataSegment.Data.Length; i += 4)
                    {
                        byte[] cardID = new byte[4];
                        ByteTools.CopyToArray(this.DataSegment.Data, cardID, i);
                        cards.Add(cardID);
                    }
                }
                return cards;
            }
        }
        public bool SetPackageData( List<byte[]> cardList)
        {
            // A null or empty list returns false, so no card-less frame is built through this
            // method.
            if (cardList == null || cardList.Count <=0)
                return false;

            try
            {
                // The array is sized from the whole list. An entry that is null or not 4 bytes is
                // skipped but keeps its zero-filled slot; for example, three entries whose middle
                // one has 3 bytes give 12 bytes with bytes 4 to 7 zero.
                byte[] d = new byte[cardList.Count * 4];
                for (int i = 0; i < cardList.Count; i++)
                {
                    byte[] oneCard=cardList[i];
                    if (oneCard!= null && oneCard.Length == 4)
                    {
                        // Entry i goes to offset i * 4 of d, keeping the list order.
                        ByteTools.CopyToArray(oneCard, d, 0, i * 4);
                    }
                }
                DataPackage pack = this.DataSegment;
                pack.Data = d;
                this.DataSegment = pack;
                // DataLength follows the new segment, so a list of n cards gives a payload of 4n
                // bytes.
                base.DataLength = this.DataSegment.PackageLength;
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 打印包中所有信息内容的全部文本，用于输出日志。
        /// </summary>
        public string PrintContent()
        {
            string ret = "";
            if (DataSegment.Data != null)
            {
                // Reuses AllCards, so the printout shows the bytes that would be sent, zero-filled
                // slots included; labels count from 1 and the entries are joined with no
                // separator.
                List<byte[]> cardList = AllCards;
                if (cardList != null && cardList.Count > 0)
                {
                    for (int i = 0; i < cardList.Count; i++)
                    {
                        byte[] oneCard=cardList[i];
                        ret += "CardCode" + (i + 1) + "=" + ByteTools.ByteArrayToHexString(oneCard, true);
                    }
                }
            }
            return ret;
        }
    }
    #endregion
    #region 增加所有卡响应
    /// <summary>
    /// 增加所有卡响应时的返回数据包，用于解析收到的用户下行数据，
    /// 从终端返回结果为门禁动作反馈，如果是0，则正常动作，不是，则动作异常。
    /// </summary>
    public class AddAllCardRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public AddAllCardRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.ALL_CARD_ADD;
        }

        /// <summary>
        /// 操作结果代码：成功/通用错误,内存不足,超过等待时间
        /// </summary>
        public byte Result
        {
            get
            {
                // Exactly one byte is required; otherwise the result is 0, which cannot be told
                // apart from a received 0.
                if (DataSegment.Data != null && DataSegment.Data.Length == 1)
                {
                    return DataSegment.Data[0];
                }
                return 0;
            }
        }

        /// <summary>
        /// 打印包中所有信息内容的全部文本，用于输出日志。
        /// </summary>
        public string PrintContent()
        {
            string ret = "";
            if (DataSegment.Data != null)
            {
                ret += "Result="+ByteTools.ByteToHexString(Result);
            }
            return ret;
        }
    }
    #endregion
    #endregion
    #region 读取所有卡指令
    #region 读取所有卡发送
    /// <summary>
    /// 读取所有卡发送数据包，信号为0xe4。
    /// </summary>
    public class ReadAllCardSendPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        /// <summary>
        /// No payload is set; SendAllCardRead sends this package with only DestAddress added.
        /// </summary>
        public ReadAllCardSendPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.ALL_CARD_READ;
        }
    }
    #endregion
    #region 读取所有卡响应
    /// <summary>
    /// 读取所有卡响应时的返回数据包，用于解析收到的用户下行数据。
    /// </summary>
    public class ReadAllCardRespondPackage : DORDETEC.Comm485.DS899.FramePackage
    {
        public ReadAllCardRespondPackage()
        {
            //重新定义本包的数据段的信号值。
            this.DataSegment.Signal = (ushort)DS899Commands.ALL_CARD_READ;
        }

        /// <summary>
        /// 所有卡信息
        /// 每一个卡号是4个字节
        /// </summary>
        public List<byte[]> AllCards
        {
            get
            {
                List<byte[]> cards = new List<byte[]>();
                if (this.DataSegment.Data != null)
                {
                    // Same 4-byte slicing as AddAllCardSendPackage.AllCards; an empty or null
                    // segment gives an empty list, never null.
                    for (int i = 0; i + 4 <= this.DataSegment.Data.Length; i += 4)
                    {
                        byte[] cardID = new byte[4];
                        ByteTools.CopyToArray(this.DataSegment.Data, cardID, i);
                        cards.Add(cardID);
                    }
                }
                return cards;
            }
        }
        /// <summary>
        /// 打印包中所有信息内容的全部文本，用于输出日志。
        /// </summary>
        public string PrintContent()
        {
            string ret = "";
            if (DataSegment.Data != null)
            {
                List<byte[]> cardList= this.AllCards;
                if (cardList != null && cardList.Count > 0)
                {
                    for (int i = 0; i < cardList.Count; i++)
                    {
                        byte[] oneCard= cardList[i];
                        // Unlike AddAllCardSendPackage.PrintContent, each card is preceded by a
                        // space and formatted with false as the second argument of
                        // ByteArrayToHexString.
                        ret += " CardCode"+(i+1)+"=" + ByteTools.ByteArrayToHexString(oneCard, false);
                    }
                }
            }
            return ret;
        }
    }
    #endregion
    #endregion
    #endregion
}

/*
 * Gives each request and response frame of the lock protocol a typed view of its data segment,
 * plus the two enums that the responses decode into. Response classes only read. Each property
 * checks that DataSegment.Data is non-null and long enough, then returns one byte at a fixed
 * offset; otherwise it returns a default of 0, null or the enum's None. Request classes that carry
 * data add SetPackageData, which builds a fresh byte array, writes it into DataSegment and then
 * refreshes DataLength, so it has to run before the frame's length or content is used. Every
 * PrintContent turns the same properties into a comma-separated "Name=hex" line for logging.
 */
using DORDETEC.Common;

namespace DORDETEC.Comm485.DS899
{
    /// <summary>
    /// 红光灯开启成功的应答数据包
    /// </summary>
    public partial class OpenRedLedRespondPackage : FramePackage
    {
        /// <summary>
        /// 操作结果
        /// </summary>
        public OperateResultEnum OperateResult
        {
            // Requires exactly one data byte; a longer or empty segment yields None rather than
            // reading byte 0. Any byte value is cast as it is, so 0x02 comes back as an undefined
            // OperateResultEnum value, not as None.
            get
            {
                if (this.DataSegment.Data != null && this.DataSegment.Data.Length == 1)
                {
                    return (OperateResultEnum)this.DataSegment.Data[0];
                }

                return OperateResultEnum.None;
            }
        }

        /// <summary>
        /// Returns an empty string when there is no data segment. Otherwise it prints OperateResult
        /// through a byte cast, so a segment of the wrong length still prints, showing None's 0xFF.
        /// </summary>
        public string PrintContent()
        {
            string strContent = "";

            if (this.DataSegment.Data != null)
            {
                strContent += "OperateResult=" + ByteTools.ByteToHexString((byte)this.OperateResult);
            }

            return strContent;
        }
    }

    /// <summary>
    /// 红光灯关闭请求数据包
    /// </summary>
    public partial class CloseRedLedSendPackage : FramePackage
    {
    }

    /// <summary>
    /// 开启绿灯请求数据包
    /// </summary>
    public partial class OpenGreenLedSendPackage : FramePackage
    {
        /// <summary>
        /// 绿灯闪烁模式（绿灯开灯模式），0x00-常闭，0x01-常开，0x02-闪烁
        /// </summary>
        public byte Mode
        {
            // Mode and Time share the same guard of at least two bytes, so a one-byte segment
            // makes both read as 0 even though byte 0 exists.
            get
            {
                if ((this.DataSegment.Data != null) && (this.DataSegment.Data.Length >= 2))
                {
                    return this.DataSegment.Data[0];
                }
                return 0;
            }
        }

        /// <summary>
        /// 时长，单位为100毫秒
        /// </summary>
        public byte Time
        {
            get
            {
                if ((this.DataSegment.Data != null) && (this.DataSegment.Data.Length >= 2))
                {
                    return this.DataSegment.Data[1];
                }
                return 0;
            }
        }

        /// <summary>
        /// 配置数据包数据段
        /// </summary>
        /// <returns></returns>
        public bool SetPackageData(byte mode, byte time)
        {
            // Builds the two-byte segment as mode then time, the same order the Mode and Time
            // getters read. Example: mode 0x02 and time 10 give Data {0x02, 0x0A}, which at the
            // 100 ms unit is one second. Any exception on the way is caught and reported as false.
            try
            {
                byte[] packageData = new byte[2];
                packageData[0] = mode;
                packageData[1] = time;

                // The segment is copied to a local, changed, and assigned back through the
                // property so the DataSegment setter receives the new data. This works whether
                // DataPackage is a class or a struct; with a struct, a direct write to
                // this.DataSegment.Data would not compile.
                DataPackage dataSegment = this.DataSegment;
                dataSegment.Data = packageData;
                this.DataSegment = dataSegment;

                // DataLength is taken from the segment only after the write-back, so it reflects
                // the new two bytes; reading it earlier would capture the previous segment's
                // length.
                this.DataLength = this.DataSegment.PackageLength;

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Prints Mode then Time in hex; with data present but shorter than two bytes, both print
        /// as 0.
        /// </summary>
        public string PrintContent()
        {
            string strContent = "";

            if (this.DataSegment.Data != null)
            {
                strContent += "Mode=" + ByteTools.ByteToHexString(this.Mode) + ",";

                strContent += "Time=" + ByteTools.ByteToHexString(this.Time);
            }

            return strContent;
        }
    }

    /// <summary>
    /// 读取所有配置参数的应答数据包
    /// </summary>
    public partial class ParameterReadRespondPackage : FramePackage
    {
        /// <summary>
        /// 门锁设备标识符，具有唯一性
        /// </summary>
        public byte DeviceID
        {
            // DeviceID, AreaID, Mode and Time all require at least four bytes, and a shorter
            // segment makes every one of them read as 0. The layout is DeviceID at 0, AreaID at 1,
            // Mode at 2 and Time at 3; bytes beyond the fourth are ignored.
            get
            {
                if ((this.DataSegment.Data != null) && (this.DataSegment.Data.Length >= 4))
                {
                    return this.DataSegment.Data[0];
                }
                return 0;
            }
        }

        /// <summary>
        /// 门锁设备所在的区域ID，用于标记设备所处区域，目前协议支持~个区域，取值范围1~255。
        /// </summary>
        public byte AreaID
        {
            // A 0 here means either a short segment or a device reporting area 0, which lies
            // outside the documented range of 1 to 255.
            get
            {
                if ((this.DataSegment.Data != null) && (this.DataSegment.Data.Length >= 4))
                {
                    return this.DataSegment.Data[1];
                }
                return 0;
            }
        }

        /// <summary>
        /// 绿灯闪烁模式（绿灯开灯模式）
        /// </summary>
        public byte Mode
        {
            // Mode sits at byte 2 in this response, one place later than in
            // ParameterSetSendPackage, because the response puts DeviceID first.
            get
            {
                if ((this.DataSegment.Data != null) && (this.DataSegment.Data.Length >= 4))
                {
                    return this.DataSegment.Data[2];
                }
                return 0;
            }
        }

        /// <summary>
        /// 时长
        /// </summary>
        public byte Time
        {
            get
            {
                if ((this.DataSegment.Data != null) && (this.DataSegment.Data.Length >= 4))
                {
                    return this.DataSegment.Data[3];
                }
                return 0;
            }
        }

        /// <summary>
        /// Prints all four fields in segment order. A too-short segment prints four zeros rather
        /// than nothing, since only null data is skipped.
        /// </summary>
        public string PrintContent()
        {
            string strContent = "";

            if (this.DataSegment.Data != null)
            {
                strContent += "DeviceID=" + ByteTools.ByteToHexString(this.DeviceID) + ",";

                strContent += "AreaID=" + ByteTools.ByteToHexString(this.AreaID) + ",";

                strContent += "Mode=" + ByteTools.ByteToHexString(this.Mode) + ",";

                strContent += "Time=" + ByteTools.ByteToHexString(this.Time);
            }

            return strContent;
        }
    }

    /// <summary>
    /// 成功设置所有参数的应答数据包
    /// </summary>
    public partial class ParameterSetRespondPackage : FramePackage
    {
        /// <summary>
        /// 门锁设备标识符，具有唯一性
        /// </summary>
        public byte DeviceID
        {
            // Uses the same four-byte layout and guard as ParameterReadRespondPackage: DeviceID,
            // AreaID, Mode and Time at offsets 0 to 3, each returning 0 when fewer than four bytes
            // are present.
            get
            {
                if ((this.DataSegment.Data != null) && (this.DataSegment.Data.Length >= 4))
                {
                    return this.DataSegment.Data[0];
                }
                return 0;
            }
        }

        /// <summary>
        /// 门锁设备所在的区域ID，用于标记设备所处区域，目前协议支持~个区域，取值范围1~255。
        /// </summary>
        public byte AreaID
        {
            get
            {
                if ((this.DataSegment.Data != null) && (this.DataSegment.Data.Length >= 4))
                {
                    return this.DataSegment.Data[1];
                }
                return 0;
            }
        }

        /// <summary>
        /// 绿灯闪烁模式（绿灯开灯模式）
        /// </summary>
        public byte Mode
        {
            // Mode is at offset 2 here but at offset 1 in the set request, because this response
            // leads with DeviceID.
            get
            {
                if ((this.DataSegment.Data != null) && (this.DataSegment.Data.Length >= 4))
                {
                    return this.DataSegment.Data[2];
                }
                return 0;
            }
        }

        /// <summary>
        /// 时长
        /// </summary>
        public byte Time
        {
            get
            {
                if ((this.DataSegment.Data != null) && (this.DataSegment.Data.Length >= 4))
                {
                    return this.DataSegment.Data[3];
                }
                return 0;
            }
        }

        /// <summary>
        /// The output format matches ParameterReadRespondPackage, so logs of the two responses line
        /// up field by field.
        /// </summary>
        public string PrintContent()
        {
            string strContent = "";

            if (this.DataSegment.Data != null)
            {
                strContent += "DeviceID=" + ByteTools.ByteToHexString(this.DeviceID) + ",";

                strContent += "AreaID=" + ByteTools.ByteToHexString(this.AreaID) + ",";

                strContent += "Mode=" + ByteTools.ByteToHexString(this.Mode) + ",";

                strContent += "Time=" + ByteTools.ByteToHexString(this.Time);
            }

            return strContent;
        }
    }

    /// <summary>
    /// 读取锁具所有配置参数请求数据包
    /// </summary>
    public partial class ParameterReadSendPackage : FramePackage
    {
    }

    /// <summary>
    /// 设置指定参数请求数据包
    /// </summary>
    public partial class ParameterSetSendPackage : FramePackage
    {
        /// <summary>
        /// 门锁设备所在的区域ID，用于标记设备所处区域，目前协议支持~个区域，取值范围1~255。
        /// </summary>
        public byte AreaID
        {
            // The set request carries three bytes, AreaID, Mode and Time, and no DeviceID. Each
            // getter needs at least three bytes and returns 0 otherwise.
            get
            {
                if ((this.DataSegment.Data != null) && (this.DataSegment.Data.Length >= 3))
                {
                    return this.DataSegment.Data[0];
                }
                return 0;
            }
        }

        /// <summary>
        /// 绿灯闪烁模式（绿灯开灯模式）
        /// </summary>
        public byte Mode
        {
            get
            {
                if ((this.DataSegment.Data != null) && (this.DataSegment.Data.Length >= 3))
                {
                    return this.DataSegment.Data[1];
                }
                return 0;
            }
        }

        /// <summary>
        /// 时长
        /// </summary>
        public byte Time
        {
            get
            {
                if ((this.DataSegment.Data != null) && (this.DataSegment.Data.Length >= 3))
                {
                    return this.DataSegment.Data[2];
                }
                return 0;
            }
        }

        /// <summary>
        /// 配置数据包数据段
        /// </summary>
        /// <returns></returns>
        public bool SetPackageData(byte areaID, byte mode, byte time)
        {
            // Writes areaID, mode and time to offsets 0, 1 and 2, matching the getters above.
            // Example: (0x05, 0x01, 0x14) gives Data {0x05, 0x01, 0x14}, so AreaID reads 5, Mode 1
            // and Time 20. No range check is made, so an area of 0 is stored as given.
            try
            {
                byte[] packageData = new byte[3];
                packageData[0] = areaID;
                packageData[1] = mode;
                packageData[2] = time;

                // Follows the same copy, modify and write-back sequence as the other builders, so
                // the setter sees the new segment before DataLength is recomputed from it.
                DataPackage dataSegment = this.DataSegment;
                dataSegment.Data = packageData;
                this.DataSegment = dataSegment;

                // Must come after the write-back; the recomputed length is whatever PackageLength
                // reports for the three-byte segment.
                this.DataLength = this.DataSegment.PackageLength;

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Prints AreaID, Mode and Time; a segment shorter than three bytes prints all three as 0.
        /// </summary>
        public string PrintContent()
        {
            string strContent = "";

            if (this.DataSegment.Data != null)
            {
                strContent += "AreaID=" + ByteTools.ByteToHexString(this.AreaID) + ",";

                strContent += "Mode=" + ByteTools.ByteToHexString(this.Mode) + ",";

                strContent += "Time=" + ByteTools.ByteToHexString(this.Time);
            }

            return strContent;
        }
    }

    /// <summary>
    /// 红光灯开启请求数据包
    /// </summary>
    public partial class OpenRedLedSendPackage : FramePackage
    {
        /// <summary>
        /// 红灯闪烁模式（红灯开灯模式），0x00-常闭，0x01-常开，0x02-闪烁，0x03-蜂鸣
        /// </summary>
        public byte Mode
        {
            // Uses the same two-byte layout and guard as OpenGreenLedSendPackage, with mode at
            // byte 0 and time at byte 1, though the red light's mode list adds a buzzer value.
            get
            {
                if ((this.DataSegment.Data != null) && (this.DataSegment.Data.Length >= 2))
                {
                    return this.DataSegment.Data[0];
                }
                return 0;
            }
        }

        /// <summary>
        /// 时长，单位为100毫秒
        /// </summary>
        public byte Time
        {
            get
            {
                if ((this.DataSegment.Data != null) && (this.DataSegment.Data.Length >= 2))
                {
                    return this.DataSegment.Data[1];
                }
                return 0;
            }
        }

        /// <summary>
        /// 配置数据包数据段
        /// </summary>
        /// <returns></returns>
        public bool SetPackageData(byte mode, byte time)
        {
            // Builds the two-byte segment as mode then time. For example, mode 0x03 with time 5
            // gives Data {0x03, 0x05}, half a second at the 100 ms unit. Exceptions are caught and
            // reported as false.
            try
            {
                byte[] packageData = new byte[2];
                packageData[0] = mode;
                packageData[1] = time;

                DataPackage dataSegment = this.DataSegment;
                dataSegment.Data = packageData;
                this.DataSegment = dataSegment;

                // Recomputed after the new segment is stored, so the frame length tracks the two
                // data bytes.
                this.DataLength = this.DataSegment.PackageLength;

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns an empty string when there is no data; otherwise Mode and Time in hex, separated
        /// by a comma.
        /// </summary>
        public string PrintContent()
        {
            string strContent = "";

            if (this.DataSegment.Data != null)
            {
                strContent += "Mode=" + ByteTools.ByteToHexString(this.Mode) + ",";

                strContent += "Time=" + ByteTools.ByteToHexString(this.Time);
            }

            return strContent;
        }
    }

    /// <summary>
    /// 设置设备标识符请求数据包
    /// </summary>
    public partial class DeviceIDSetSendPackage : FramePackage
    {
        /// <summary>
        /// 设备识别符
        /// </summary>
        public byte DeviceID
        {
            // Needs just one byte; an empty array yields 0, the same value as a device ID of 0.
            get
            {
                if ((this.DataSegment.Data != null) && (this.DataSegment.Data.Length >= 1))
                {
                    return this.DataSegment.Data[0];
                }
                return 0;
            }
        }

        /// <summary>
        /// 配置数据包数据段
        /// </summary>
        /// <returns></returns>
        public bool SetPackageData(byte devID)
        {
            // Builds a one-byte segment holding devID, writes it back through DataSegment and
            // refreshes DataLength from it. Any exception becomes a false return.
            try
            {
                byte[] packageData = new byte[1];
                packageData[0] = devID;

                DataPackage dataSegment = this.DataSegment;
                dataSegment.Data = packageData;
                this.DataSegment = dataSegment;

                this.DataLength = this.DataSegment.PackageLength;

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Prints the single DeviceID byte, or an empty string when there is no data.
        /// </summary>
        public string PrintContent()
        {
            string strContent = "";

            if (this.DataSegment.Data != null)
            {
                strContent += "DeviceID=" + ByteTools.ByteToHexString(this.DeviceID);
            }

            return strContent;
        }
    }

    /// <summary>
    /// 删除卡片的应答数据包
    /// </summary>
    public partial class CardDeleteRespondPackage : FramePackage
    {
        /// <summary>
        /// 操作结果
        /// </summary>
        public byte Result
        {
            // Requires exactly one byte and returns it raw, not as OperateResultEnum. So 0 comes
            // back both for a data byte of 0 and for a missing or wrong-length segment.
            get
            {
                if (this.DataSegment.Data != null && this.DataSegment.Data.Length == 1)
                {
                    return this.DataSegment.Data[0];
                }

                return 0;
            }
        }

        /// <summary>
        /// A segment of the wrong length still prints, showing Result as 0.
        /// </summary>
        public string PrintContent()
        {
            string strContent = "";

            if (this.DataSegment.Data != null)
            {
                strContent += "Result=" + ByteTools.ByteToHexString(this.Result);
            }

            return strContent;
        }
    }

    /// <summary>
    /// 增加卡片的应答数据包
    /// </summary>
    public partial class CardAddRespondPackage : FramePackage
    {
        /// <summary>
        /// 操作结果
        /// </summary>
        public byte Result
        {
            // Follows the same rule as the delete response: exactly one byte, returned raw, with 0
            // for a null or wrong-length segment.
            get
            {
                if (this.DataSegment.Data != null && this.DataSegment.Data.Length == 1)
                {
                    return this.DataSegment.Data[0];
                }

                return 0;
            }
        }

        public string PrintContent()
        {
            string strContent = "";

            if (this.DataSegment.Data != null)
            {
                strContent += "Result=" + ByteTools.ByteToHexString(this.Result);
            }

            return strContent;
        }
    }

    /// <summary>
    /// 删除卡片请求数据包
    /// </summary>
    public partial class CardDeleteSendPackage : FramePackage
    {
        /// <summary>
        /// 卡片ID
        /// </summary>
        public byte[] CardID
        {
            // Only an exactly four-byte segment counts as a card ID; any other length returns
            // null. The result is a new array on every read, so a caller changing it does not
            // alter the package's data.
            get
            {
                if (this.DataSegment.Data != null && this.DataSegment.Data.Length == 4)
                {
                    byte[] result = new byte[4];

                    ByteTools.CopyToArray(this.DataSegment.Data, result, 0, 0);

                    return result;
                }

                return null;
            }
        }

        /// <summary>
        /// 配置数据包数据段
        /// </summary>
        /// <returns></returns>
        public bool SetPackageData(byte[] cardID)
        {
            // Rejects null or any length other than four before touching the package, so a bad ID
            // leaves the existing segment and DataLength unchanged.
            if (cardID == null || cardID.Length != 4)
                return false;

            try
            {
                // Copies the four bytes one by one into a fresh array, so later changes to the
                // caller's cardID do not reach the stored segment.
                byte[] packageData = new byte[4];
                packageData[0] = cardID[0];
                packageData[1] = cardID[1];
                packageData[2] = cardID[2];
                packageData[3] = cardID[3];

                DataPackage dataSegment = this.DataSegment;
                dataSegment.Data = packageData;
                this.DataSegment = dataSegment;

                // Recomputed only after the new segment is stored, so it matches the four card
                // bytes.
                this.DataLength = this.DataSegment.PackageLength;

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// ByteArrayToHexString is called with true here, while the lock state response passes
        /// false for its card ID.
        /// </summary>
        public string PrintContent()
        {
            string strContent = "";

            if (this.DataSegment.Data != null)
            {
                strContent += "CardID=" + ByteTools.ByteArrayToHexString(this.CardID, true);
            }

            return strContent;
        }
    }

    /// <summary>
    /// 清除卡片成功的应答数据包
    /// </summary>
    public partial class CardClearRespondPackage : FramePackage
    {
        /// <summary>
        /// 操作结果
        /// </summary>
        public OperateResultEnum OperateResult
        {
            // Needs exactly one byte; other lengths give None. Any byte is cast without a check,
            // so values other than 0x00, 0x01 and 0xFF come back as undefined enum members.
            get
            {
                if (this.DataSegment.Data != null && this.DataSegment.Data.Length == 1)
                {
                    return (OperateResultEnum)this.DataSegment.Data[0];
                }

                return OperateResultEnum.None;
            }
        }

        /// <summary>
        /// Prints the result as a byte in hex; a wrong-length segment prints None's value, 0xFF.
        /// </summary>
        public string PrintContent()
        {
            string strContent = "";

            if (this.DataSegment.Data != null)
            {
                strContent += "OperateResult=" + ByteTools.ByteToHexString((byte)this.OperateResult);
            }

            return strContent;
        }
    }

    /// <summary>
    /// 增加卡片请求数据包
    /// </summary>
    public partial class CardAddSendPackage : FramePackage
    {
        /// <summary>
        /// 卡片ID
        /// </summary>
        public byte[] CardID
        {
            // Same as the delete request: only a four-byte segment yields a new four-byte copy,
            // and any other length gives null.
            get
            {
                if (this.DataSegment.Data != null && this.DataSegment.Data.Length == 4)
                {
                    byte[] result = new byte[4];

                    ByteTools.CopyToArray(this.DataSegment.Data, result, 0, 0);

                    return result;
                }

                return null;
            }
        }

        /// <summary>
        /// 配置数据包数据段
        /// </summary>
        /// <returns></returns>
        public bool SetPackageData(byte[] cardID)
        {
            // Invalid input returns false with the package untouched; the try block below covers
            // building and storing the segment.
            if (cardID == null || cardID.Length != 4)
                return false;

            try
            {
                byte[] packageData = new byte[4];
                packageData[0] = cardID[0];
                packageData[1] = cardID[1];
                packageData[2] = cardID[2];
                packageData[3] = cardID[3];

                // Stored through the same local copy and write-back as in the other builders.
                DataPackage dataSegment = this.DataSegment;
                dataSegment.Data = packageData;
                this.DataSegment = dataSegment;

                // Must run after the write-back so the length reflects the new four-byte card ID.
                this.DataLength = this.DataSegment.PackageLength;

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Prints the card ID as hex. When data is present but not four bytes long, CardID is null
        /// at this point.
        /// </summary>
        public string PrintContent()
        {
            string strContent = "";

            if (this.DataSegment.Data != null)
            {
                strContent += "CardID=" + ByteTools.ByteArrayToHexString(this.CardID, true);
            }

            return strContent;
        }
    }

    /// <summary>
    /// 关锁电磁铁成功的应答数据包
    /// </summary>
    public partial class LockCloseRespondPackage : FramePackage
    {
        /// <summary>
        /// 操作结果
        /// </summary>
        public OperateResultEnum OperateResult
        {
            // Decodes a one-byte result; returns None when the segment is null or not exactly one
            // byte long.
            get
            {
                if (this.DataSegment.Data != null && this.DataSegment.Data.Length == 1)
                {
                    return (OperateResultEnum)this.DataSegment.Data[0];
                }

                return OperateResultEnum.None;
            }
        }

        /// <summary>
        /// Uses the same format as the other single-result responses: OperateResult in hex, or an
        /// empty string when there is no data.
        /// </summary>
        public string PrintContent()
        {
            string strContent = "";

            if (this.DataSegment.Data != null)
            {
                strContent += "OperateResult=" + ByteTools.ByteToHexString((byte)this.OperateResult);
            }

            return strContent;
        }
    }

    /// <summary>
    /// 清除卡片请求数据包
    /// </summary>
    public partial class CardClearSendPackage : FramePackage
    {
    }

    /// <summary>
    /// 初始化请求数据包
    /// </summary>
    public partial class LockInitSendPackage : FramePackage
    {
    }

    /// <summary>
    /// 初始化应答数据包
    /// </summary>
    public partial class LockInitRespondPackage : FramePackage
    {
        /// <summary>
        /// 操作结果
        /// </summary>
        public OperateResultEnum OperateResult
        {
            // Exactly one byte decides the result; None marks a null or wrong-length segment.
            get
            {
                if (this.DataSegment.Data != null && this.DataSegment.Data.Length == 1)
                {
                    return (OperateResultEnum)this.DataSegment.Data[0];
                }

                return OperateResultEnum.None;
            }
        }

        /// <summary>
        /// Returns an empty string without data; otherwise the result byte in hex.
        /// </summary>
        public string PrintContent()
        {
            string strContent = "";

            if (this.DataSegment.Data != null)
            {
                strContent += "OperateResult=" + ByteTools.ByteToHexString((byte)this.OperateResult);
            }

            return strContent;
        }
    }

    /// <summary>
    /// 查询锁具状态的应答数据包
    /// </summary>
    public partial class LockStateQueryRespondPackage : FramePackage
    {
        /// <summary>
        /// 门空开关状态
        /// </summary>
        public LockStateEnum LockState
        {
            // All four getters of this response require at least 13 bytes, and a shorter segment
            // gives None, null or 0. The layout is state at 0, card number at 1 to 4, event at 11
            // and card flag at 12; bytes 5 to 10 are not read by any property here.
            get
            {
                if ((this.DataSegment.Data != null) && this.DataSegment.Data.Length >= 13)
                {
                    return (LockStateEnum)this.DataSegment.Data[0];
                }
                return LockStateEnum.None;
            }
        }

        /// <summary>
        /// 卡号，高字节在前
        /// </summary>
        public byte[] CardID
        {
            // Passes offset 1 to ByteTools.CopyToArray, the byte right after the lock state, and
            // returns a new four-byte array each time.
            get
            {
                if (this.DataSegment.Data != null && this.DataSegment.Data.Length >= 13)
                {
                    byte[] result = new byte[4];

                    ByteTools.CopyToArray(this.DataSegment.Data, result, 1, 0);

                    return result;
                }

                return null;
            }
        }

        /// <summary>
        /// 开关门事件日志号，0x00=初始化值，门状态不变；0x01=门原来为常闭，用户刷卡后，门成为常开；0x02=门原来为常开，用户刷卡后，门成为常闭；0x03=门打开，设备关锁；
        /// 0x04=门原来的关着，设备开锁；0x05=门原来关着，但不知道被用户刷卡开锁还是设备开锁；0x06=门原来是开着，但不知道被用户刷卡开锁还是设备开锁
        /// </summary>
        public byte LockEvent
        {
            // Byte 11 holds the event code, after the unread bytes 5 to 10.
            get
            {
                if ((this.DataSegment.Data != null) && this.DataSegment.Data.Length >= 13)
                {
                    return this.DataSegment.Data[11];
                }
                return 0;
            }
        }

        /// <summary>
        /// 卡片有效标志，0x00=有卡，0x01=无卡
        /// </summary>
        public byte CardValidFlg
        {
            // The flag is the last byte of the 13-byte minimum. A short segment returns 0, which
            // reads the same as the card-present value.
            get
            {
                if ((this.DataSegment.Data != null) && this.DataSegment.Data.Length >= 13)
                {
                    return this.DataSegment.Data[12];
                }
                return 0;
            }
        }

        /// <summary>
        /// Prints state, card, event and flag in that order. A segment under 13 bytes prints the
        /// state as 0xFF and passes a null CardID to the hex formatter.
        /// </summary>
        public string PrintContent()
        {
            string strContent = "";

            if (this.DataSegment.Data != null)
            {
                strContent += ("LockState=" + ByteTools.ByteToHexString((byte)this.LockState) + ",");

                strContent += ("CardID=" + ByteTools.ByteArrayToHexString(this.CardID, false) + ",");

                strContent += ("LockEvent=" + ByteTools.ByteToHexString(this.LockEvent) + ",");

                strContent += ("CardValidFlg=" + ByteTools.ByteToHexString(this.CardValidFlg));
            }

            return strContent;
        }
    }

    /// <summary>
    /// 开锁成功的应答数据包
    /// </summary>
    public partial class LockOpenRespondPackage : FramePackage
    {
        /// <summary>
        /// 操作结果
        /// </summary>
        public OperateResultEnum OperateResult
        {
            // Exactly one byte is decoded. None stands for a null or wrong-length segment, while a
            // byte of 0x00 decodes to Fail.
            get
            {
                if (this.DataSegment.Data != null && this.DataSegment.Data.Length == 1)
                {
                    return (OperateResultEnum)this.DataSegment.Data[0];
                }

                return OperateResultEnum.None;
            }
        }

        /// <summary>
        /// Returns an empty string when there is no data, else the result byte in hex.
        /// </summary>
        public string PrintContent()
        {
            string strContent = "";

            if (this.DataSegment.Data != null)
            {
                strContent += "OperateResult=" + ByteTools.ByteToHexString((byte)this.OperateResult);
            }

            return strContent;
        }
    }

    /// <summary>
    /// 关锁电磁铁请求数据包
    /// </summary>
    public partial class LockCloseSendPackage : FramePackage
    {
    }

    /// <summary>
    /// 查询锁具当前状态请求数据包
    /// </summary>
    public partial class LockStateQuerySendPackage : FramePackage
    {
    }

    /// <summary>
    /// 开锁请求数据包
    /// </summary>
    public partial class LockOpenSendPackage : FramePackage
    {
    }

    /// <summary>
    /// 锁具状态
    /// </summary>
    public enum LockStateEnum
    {
        /// <summary>
        /// 锁具关闭
        /// </summary>
        Closed=0x00,

        /// <summary>
        /// 锁具打开
        /// </summary>
        Opened=0x01,

        /// <summary>
        /// 无定义
        /// </summary>
        None = 0xFF
    }

    /// <summary>
    /// 操作结果
    /// </summary>
    public enum OperateResultEnum
    {
        /// <summary>
        /// 无效
        /// </summary>
        Fail = 0x00,

        /// <summary>
        /// 有效
        /// </summary>
        Success = 0x01,

        /// <summary>
        /// 无定义
        /// </summary>
        None = 0xFF
    }
}

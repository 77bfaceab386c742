/*
 * Computes the CRC-16/MODBUS checksum of a byte array and returns it as two bytes, low byte first,
 * the order Modbus frames carry it in. Null input gives null.
 */
namespace DORDETEC.Common
{
    /// <summary>
    /// CRC校验工具（CRC-16/MODBUS）
    /// </summary>
    public class CRC4Util
    {
        /// <summary>
        /// 计算CRC校验码，返回2字节，低字节在前
        /// </summary>
        public static byte[] CalcCrcCode(byte[] data)
        {
            if (data == null)
                return null;
            ushort crc = 0xFFFF;
            for (int i = 0; i < data.Length; i++)
            {
                crc ^= data[i];
                for (int j = 0; j < 8; j++)
                {
                    // This is the reflected form: 0xA001 is the bit-reversed polynomial 0x8005, so
                    // each byte is processed least significant bit first.
                    if ((crc & 0x0001) != 0)
                        crc = (ushort)((crc >> 1) ^ 0xA001);
                    else
                        crc = (ushort)(crc >> 1);
                }
            }
            // Empty input leaves the initial value, giving FF FF.
            return new byte[] { (byte)(crc & 0xFF), (byte)(crc >> 8) };
        }
    }
}

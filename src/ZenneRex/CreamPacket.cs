/*
 * Builds outgoing frames and checks incoming ones for the unit's binary protocol. Each
 * buildCreampacket overload turns its arguments into BitConverter byte fields, and buildFrame
 * copies them after the three header bytes into sendData, then adds the CRC and sets
 * sendDataLength. For a reply, the caller fills receiveData and calls validateRawData. Only after
 * that does getPacketType give the type, and the get functions read payload fields by offset from
 * the payload start.
 */
using System;
using System.Text;

namespace ZenneRex
{
    /// <summary>
    /// Binary packet to and from the unit.
    /// Frame: [0] START_CODE 0xAA, [1] packet type (ePacketType), [2] payload length N, [3 .. 3+N) payload,
    /// [3+N] CRC low byte, [4+N] CRC high byte.
    /// The CRC is CRC-16/CCITT (polynomial 0x1021, start 0xFFFF) over the type, the length and the payload.
    /// Numbers in the payload are little-endian, floats are IEEE-754 singles, strings ASCII.
    /// The get functions take offsets into the payload.
    /// </summary>
    public class CreamPacket
    {
        public const byte START_CODE = 0xAA;
        private const int HEADER_SIZE = 3;
        /// <summary>
        /// 3 header bytes, a payload of at most 255 (its length is one byte) and 2 CRC bytes: 260
        /// bytes in all.
        /// </summary>
        private const int MAX_PACKET_SIZE = HEADER_SIZE + 255 + 2;

        /// <summary>
        /// The same buffer is rebuilt by every build call. Bytes past sendDataLength can hold an
        /// older frame, so only the first sendDataLength bytes form the packet.
        /// </summary>
        public byte[] sendData = new byte[MAX_PACKET_SIZE];
        public int sendDataLength = 0;
        public byte[] receiveData = new byte[MAX_PACKET_SIZE];
        /// <summary>
        /// Starts as a failure, so getPacketType refuses a frame until validateRawData has passed
        /// one.
        /// </summary>
        private eErrorCode gError = eErrorCode.BAD_START_CODE;

        public CreamPacket() { }

        public void buildCreampacket(ePacketType aType)
        {
            buildFrame(aType);
        }

        public void buildCreampacket(ePacketType aType, byte aByte)
        {
            buildFrame(aType, new byte[] { aByte });
        }

        public void buildCreampacket(ePacketType aType, float aFloat)
        {
            buildFrame(aType, BitConverter.GetBytes(aFloat));
        }

        public void buildCreampacket(ePacketType aType, float aFloat1, float aFloat2)
        {
            buildFrame(aType, BitConverter.GetBytes(aFloat1), BitConverter.GetBytes(aFloat2));
        }

        public void buildCreampacket(ePacketType aType, byte aByte, float aFloat)
        {
            buildFrame(aType, new byte[] { aByte }, BitConverter.GetBytes(aFloat));
        }

        /// <summary>
        /// Payload of 13 bytes: the byte at offset 0, then the floats at 1, 5 and 9.
        /// </summary>
        public void buildCreampacket(ePacketType aType, byte aByte, float aFloat1, float aFloat2, float aFloat3)
        {
            buildFrame(aType, new byte[] { aByte }, BitConverter.GetBytes(aFloat1), BitConverter.GetBytes(aFloat2), BitConverter.GetBytes(aFloat3));
        }

        /// <summary>
        /// Payload of 15 bytes: the byte at 0, the floats at 1, 5 and 9, then the two bytes at 13
        /// and 14.
        /// </summary>
        public void buildCreampacket(ePacketType aType, byte aByte, float aFloat1, float aFloat2, float aFloat3, byte aByte1, byte aByte2)
        {
            buildFrame(aType, new byte[] { aByte }, BitConverter.GetBytes(aFloat1), BitConverter.GetBytes(aFloat2), BitConverter.GetBytes(aFloat3), new byte[] { aByte1, aByte2 });
        }

        public void buildCreampacket(ePacketType aType, UInt32 aVal1, UInt32 aVal2, UInt32 aVal3, UInt32 aVal4, UInt32 aVal5, UInt32 aVal6)
        {
            // Payload of 24 bytes: six four-byte values at offsets 0, 4, 8, 12, 16 and 20.
            buildFrame(aType, BitConverter.GetBytes(aVal1), BitConverter.GetBytes(aVal2), BitConverter.GetBytes(aVal3), BitConverter.GetBytes(aVal4), BitConverter.GetBytes(aVal5), BitConverter.GetBytes(aVal6));
        }

        public void buildCreampacket(ePacketType aType, UInt16 aYear, byte aMonth, byte aDay)
        {
            // Payload of 4 bytes: the year in two bytes, then the month and the day.
            buildFrame(aType, BitConverter.GetBytes(aYear), new byte[] { aMonth, aDay });
        }

        private void buildFrame(ePacketType aType, params byte[][] aFields)
        {
            int lPos = HEADER_SIZE;

            // Fields go back to back in argument order. A byte and then a float fill
            // sendData[3..8), a 5-byte payload.
            foreach (byte[] lField in aFields)
            {
                Array.Copy(lField, 0, sendData, lPos, lField.Length);
                lPos += lField.Length;
            }
            // The header is written after the payload because the length is known only once lPos
            // has passed every field.
            sendData[0] = START_CODE;
            sendData[1] = (byte)aType;
            sendData[2] = (byte)(lPos - HEADER_SIZE);

            // The CRC covers sendData[1..lPos), the type, length and payload, and skips the start
            // code.
            UInt16 lCrc = calculateCrc(sendData, lPos);
            // The CRC is stored low byte first, the order validateRawData uses to put it back
            // together.
            sendData[lPos] = (byte)(lCrc & 0xff);
            sendData[lPos + 1] = (byte)(lCrc >> 8);
            // One float gives 3 + 4 + 2 = 9 bytes.
            sendDataLength = lPos + 2;
        }

        // CRC-16/CCITT over aData[1 .. aEnd)
        private static UInt16 calculateCrc(byte[] aData, int aEnd)
        {
            UInt16 lCrc = 0xFFFF;

            for (int i = 1; i < aEnd; i++)
            {
                // Each byte goes into the high half, then eight shifts apply 0x1021 whenever the
                // top bit was set. For example, 0x8000 shifts out its top bit and becomes 0x1021.
                lCrc ^= (UInt16)(aData[i] << 8);
                for (int b = 0; b < 8; b++)
                {
                    lCrc = (UInt16)(((lCrc & 0x8000) != 0) ? ((lCrc << 1) ^ 0x1021) : (lCrc << 1));
                }
            }
            return lCrc;
        }

        /// <summary>
        /// Checks the received frame; until it passes, getPacketType gives no valid type
        /// </summary>
        public eErrorCode validateRawData()
        {
            // The payload end comes from the received length byte, and the CRC is read from lEnd
            // and lEnd + 1. A length of 255 puts the CRC at 258 and 259, the last two bytes of the
            // buffer.
            int lEnd = HEADER_SIZE + receiveData[2];

            if (receiveData[0] != START_CODE)
            {
                gError = eErrorCode.BAD_START_CODE;
            }
            else if (receiveData[1] >= (byte)ePacketType.PACKET_TYPE_COUNT)
            {
                gError = eErrorCode.INVALID_PACKET_TYPE;
            }
            else if (calculateCrc(receiveData, lEnd) != (receiveData[lEnd] | (receiveData[lEnd + 1] << 8)))
            {
                gError = eErrorCode.BAD_CRC;
            }
            else
            {
                gError = eErrorCode.SUCCESS;
            }
            return gError;
        }

        public ePacketType getPacketType()
        {
            // gError holds the outcome of the last validateRawData call, so a failed or missing
            // check returns the marker rather than the raw byte.
            if (gError != eErrorCode.SUCCESS)
            {
                return ePacketType.PACKET_TYPE_COUNT;
            }
            return (ePacketType)receiveData[1];
        }

        public byte getByte(int aOffset)
        {
            // Offsets count from the payload, so getByte(0) reads receiveData[3].
            return receiveData[HEADER_SIZE + aOffset];
        }

        public Int16 getInt16(int aOffset)
        {
            return BitConverter.ToInt16(receiveData, HEADER_SIZE + aOffset);
        }

        public UInt16 getUInt16(int aOffset)
        {
            return BitConverter.ToUInt16(receiveData, HEADER_SIZE + aOffset);
        }

        public UInt32 getUInt32(int aOffset)
        {
            return BitConverter.ToUInt32(receiveData, HEADER_SIZE + aOffset);
        }

        public float getFloat(int aOffset)
        {
            return BitConverter.ToSingle(receiveData, HEADER_SIZE + aOffset);
        }

        public string getString(int aOffset, int aLength)
        {
            return Encoding.ASCII.GetString(receiveData, HEADER_SIZE + aOffset, aLength);
        }
    }
}

/*
 * Reads and writes a 16-byte little-endian record: a 2-byte personal number, a 4-byte device time,
 * two 4-byte reserved words and a 2-byte CRC. ReadData parses the fields and also keeps the raw 16
 * bytes. CheckCrc uses those bytes to recompute the CRC over the first 14 and compare it with the
 * last two, so it must follow ReadData, which allocates the buffer. WriteData writes the fields
 * and a freshly computed CRC over the same 14 bytes.
 */
using System;
using System.IO;
using System.Linq;
using VoyageWPF.Helper;

namespace VoyageWPF.DataAccess
{
    public class InfoFileRecord
    {
        private const ushort START_CRC = 0x0000; //заполняем crc нулями, поскольку в Алгол это начальное значение
        public UInt32 Reserve0; // резервный 
        public UInt32 Reserve1; // резервный  
        public UInt16 CRC16;
        byte[] _bytes;
        private ushort _persNum;
        private UInt32 _deviceTime;
        
        public byte[] bytes
        {
            get
            {
                return _bytes;
            }
            set
            {
                _bytes = value;
            }
        }

        public UInt16 PersNum
        {
            get
            {
                return _persNum;
            }
            set
            {
                _persNum = value;
            }
        }

        public UInt32 DeviceTime
        {
            get
            {
                return _deviceTime;
            }
            set
            {
                _deviceTime = value;
            }
        }

        public byte CRC16l //пишется первым в файле
        {
            get 
            {
                // Offsets 14 and 15 hold the stored CRC, just after the 14 data bytes.
                return bytes[14];
            }
        }

        public byte CRC16r //втрой байт, записывается вторым в файле 
        {
            get 
            { 
                return bytes[15]; 
            }
        }

        public void ReadData(string fileName)
        {
            // If the file does not exist, the fields keep their previous values and the buffer
            // stays all zeros.
            bytes = new byte[16];
            if (File.Exists(fileName))
            {
                using (BinaryReader reader = new BinaryReader(File.Open(fileName, FileMode.Open, FileAccess.Read)))
                {
                    PersNum = reader.ReadUInt16();
                    DeviceTime = reader.ReadUInt32();
                    Reserve0 = reader.ReadUInt32();
                    Reserve1 = reader.ReadUInt32();
                    CRC16 = reader.ReadUInt16();
                    // Rewinds so the same 16 bytes are captured raw. A file shorter than 16 bytes
                    // makes the field reads above throw EndOfStreamException first.
                    reader.BaseStream.Seek(0, SeekOrigin.Begin);
                    reader.Read(bytes, 0, 16);
                }
            }
        }


        public void WriteData(string fileName)
        {
            // FileMode.Open requires an existing file; it is overwritten from the start. Neither
            // bytes nor the CRC16 field is updated here.
            using (BinaryWriter writer = new BinaryWriter(File.Open(fileName, FileMode.Open, FileAccess.Write)))
            {
                writer.Write(PersNum); // Записываем личный номер
                writer.Write(DeviceTime); // Записываем время уч. устройства в File_Name_Dosh_
                writer.Write(Reserve0); // Записываем 0  в File_Name_Dosh_
                writer.Write(Reserve1);
                // The checksum is taken over the 14 bytes written above and stored high byte
                // first, as CheckCrc reads it.
                var data = BitConverter.GetBytes(PersNum).Concat(BitConverter.GetBytes(DeviceTime))
                    .Concat(BitConverter.GetBytes(Reserve0)).Concat(BitConverter.GetBytes(Reserve1)).ToArray();
                writer.Write(CRCMaker.Crc16(data, START_CRC).Reverse().ToArray()); // Записываем до-считанную контрольную сумму
            }
        }

        public bool CheckCrc()
        {
            if (bytes.Any()) 
            {
                var crc = CRCMaker.Crc16(bytes.Take(14).ToArray(), START_CRC);
                // Compared crosswise because WriteData stores the CRC array reversed: crc[1] at
                // offset 14 and crc[0] at offset 15.
                if (crc[0] == CRC16r && crc[1] == CRC16l)
                    return true;
            }
            return false;
        }
    }
}

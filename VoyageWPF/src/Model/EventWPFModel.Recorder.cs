using System;
using System.IO;
using System.Linq;
using VoyageWPF.DataAccess;
using VoyageWPF.Helper;

namespace VoyageWPF.Model
{
    /// <summary>
    /// An event record of the recorder's *.BIN file: 16 bytes, little-endian: RecNum 4, the
    /// recorder's time in seconds 4, MarkId 6, then the CRC of those 14 bytes, high byte first as
    /// in Info.inf.
    /// </summary>
    public partial class EventWPFModel
    {
        private const ushort START_CRC = 0x0000;
        private const int REC_SIZE = 16;

        private byte[] _bytes;

        /// <summary>
        /// How long before the recorder time of Info.inf the event was recorded.
        /// </summary>
        private TimeSpan _ageAtInfoTime;

        /// <summary>
        /// The actual time of the recorder time in Info.inf, confirmed by the user after a read
        /// (CurrentTimeEditView); null keeps the times given by this computer's clock.
        /// </summary>
        public static DateTime? ActualCurrentTime { get; set; }

        /// <summary>
        /// Reads the record at the reader's position; its time is set against this computer's
        /// clock until ChangeEventDateToActual.
        /// </summary>
        public void ReadData(BinaryReader reader, FileInfoModel fileInfoModel, InfoFileRecord infoFile)
        {
            _bytes = reader.ReadBytes(REC_SIZE);
            if (_bytes.Length < REC_SIZE)
                return;

            RecNumber = BitConverter.ToUInt32(_bytes, 0);
            _ageAtInfoTime = TimeSpan.FromSeconds((long)infoFile.DeviceTime - BitConverter.ToUInt32(_bytes, 4));
            RecTime = DateTime.Now - _ageAtInfoTime;
            MarkId = BitConverter.ToString(_bytes, 8, 6).Replace("-", "");
            FileInfoId = fileInfoModel.Id;
            IsNew = true;
        }

        public bool CheckCrc()
        {
            if (_bytes == null || _bytes.Length < REC_SIZE)
                return false;

            var crc = CRCMaker.Crc16(_bytes.Take(14).ToArray(), START_CRC);
            return crc[0] == _bytes[15] && crc[1] == _bytes[14];
        }

        /// <summary>
        /// Sets RecTime from ActualCurrentTime: the same age before it as before the recorder time
        /// of Info.inf.
        /// </summary>
        public void ChangeEventDateToActual()
        {
            if (ActualCurrentTime.HasValue)
                RecTime = ActualCurrentTime.Value - _ageAtInfoTime;
        }
    }
}

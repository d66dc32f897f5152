using System.IO;

namespace VoyageWPF.Model
{
    /// <summary>
    /// The header of the recorder's *.BIN file: 16 bytes, little-endian, laid out like Info.inf:
    /// PersonalNumTM 2, VoyageTime 4, MassStoreTime 4, LastRecordNum 4, CRC 2.
    /// </summary>
    public partial class FileInfoModel
    {
        /// <summary>
        /// Reads the header at the reader's position and leaves the reader at the first record.
        /// </summary>
        public void ReadData(BinaryReader reader, string personalNumMR)
        {
            PersonalNumMR = personalNumMR;
            PersonalNumTM = reader.ReadUInt16().ToString();
            VoyageTime = reader.ReadUInt32();
            MassStoreTime = reader.ReadUInt32();
            LastRecordNum = reader.ReadUInt32();
            // The header's CRC; the records are checked one by one.
            reader.ReadUInt16();
        }
    }
}

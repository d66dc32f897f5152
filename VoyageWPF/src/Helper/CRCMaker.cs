namespace VoyageWPF.Helper
{
    /// <summary>
    /// CRC-16 of the recorder's records (polynomial 0x1021, most significant bit first, no final
    /// xor; with a zero start value this is CRC-16/XMODEM, "123456789" gives 0x31C3).
    /// </summary>
    public static class CRCMaker
    {
        private const ushort POLYNOMIAL = 0x1021;

        /// <summary>
        /// Returns the checksum low byte first; the recorder keeps it in its files high byte first.
        /// </summary>
        public static byte[] Crc16(byte[] data, ushort startCrc)
        {
            ushort crc = startCrc;
            foreach (byte b in data)
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ POLYNOMIAL) : (ushort)(crc << 1);
                }
            }
            return new[] { (byte)crc, (byte)(crc >> 8) };
        }
    }
}

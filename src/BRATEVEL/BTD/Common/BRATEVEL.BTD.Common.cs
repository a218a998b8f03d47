/*
 * Computes a 16-bit CRC over byte arrays and a Base64 password hash. BratevelCRC builds a
 * 256-entry lookup table once in its constructor, and MakeFcs then folds in one data byte per
 * table lookup. PasswordHash uses a fixed salt, so equal passwords give equal strings.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace BRATEVEL.BTD.Common
{
    /// <summary>
    /// Class to crccalculate
    /// </summary>
    public class BratevelCRC
    {
        private readonly ushort[] table;

        /// <summary>
        /// Constructor
        /// </summary>
        public BratevelCRC()
        {
            table = new ushort[256];
            {
                // Each entry is byte i, moved to the high byte and divided by polynomial 0x1021
                // most significant bit first; e.g. i = 1 reaches bit 15 on the eighth step, so
                // table[1] = 0x1021, while table[0] = 0.
                for (uint i = 0; i < 256; i++)  // for each normal byte
                {
                    uint Remainder = 0x0000;
                    const uint divisor = 0x1021;
                    uint shiftedInputValue = i << 8;

                    for (uint SignificantBit = 0; SignificantBit < 8; SignificantBit++)
                    {
                        if (((Remainder ^ shiftedInputValue) & 0x8000) != 0)
                        {
                            Remainder = (Remainder << 1) ^ divisor;
                        }
                        else
                        {
                            Remainder <<= 1;
                        }

                        shiftedInputValue <<= 1;
                    }

                    table[i] = (ushort)Remainder;
                }
            }
        }

        /// <summary>
        /// Make fcs for byte array
        /// </summary>
        /// <param name="data"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public ushort MakeFcs(byte[] data, uint count)
        {
            // Starts at 0xFFFF, so a count of zero returns 0xFFFF; count must not exceed
            // data.Length.
            uint fcs = 0xFFFF, tableLookUp;

            for (uint i = 0; i < count; i++)
            {
                tableLookUp = fcs;
                byte templookupchar;
                // The running value's high byte XOR the data byte picks the entry, then the low
                // byte, moved up, is XORed in.
                templookupchar = (byte)(((tableLookUp >> 8) ^ data[i]));
                fcs = table[templookupchar];
                tableLookUp <<= 8;
                tableLookUp &= 0xffff;
                fcs ^= tableLookUp;
            }

            return (ushort)fcs;
        }
    }

    internal class PasswordHash
    {
        public static string GenerateHash(string typedPass)
        {

            // Fixed salt
            byte[] salt = Encoding.ASCII.GetBytes("Bratevel BTD Server");

            // Create the Rfc2898DeriveBytes and get the hash value:
            var pwd = new Rfc2898DeriveBytes(typedPass, salt, 100000);
            // 20 bytes encode to a 28-character Base64 string.
            byte[] hash = pwd.GetBytes(20);

            // Turn the hash into something easier to store
            return Convert.ToBase64String(hash);
        }
    }
}

/*
 * Computes CRC-32 through the HashAlgorithm pipeline: one shared 256-entry table, built once,
 * drives the byte-at-a-time update in HashCore. Initialize resets the running register, and
 * HashFinal inverts it and emits the bytes big-endian.
 */
using System;
using System.Security.Cryptography;

namespace sydaNia.MobileLib
{
  /// <summary>
  /// CRC-32 (IEEE 802.3, reflected polynomial 0xEDB88320) as a HashAlgorithm; the hash is the
  /// four CRC bytes, most significant first.
  /// </summary>
  public class Crc32 : HashAlgorithm
  {
    private static readonly UInt32[] s_table = CreateTable();
    private UInt32 m_crc;

    public Crc32()
    {
      HashSizeValue = 32;
      Initialize();
    }

    public override void Initialize()
    {
      m_crc = 0xFFFFFFFF;
    }

    protected override void HashCore(byte[] array, int ibStart, int cbSize)
    {
      for (int i = ibStart; i < ibStart + cbSize; i++)
        m_crc = (m_crc >> 8) ^ s_table[(m_crc ^ array[i]) & 0xFF];
    }

    protected override byte[] HashFinal()
    {
      // The final inversion undoes the all-ones start. For example, the ASCII string "123456789"
      // yields 0xCBF43926, which is returned as CB F4 39 26.
      UInt32 crc = ~m_crc;
      return new byte[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc };
    }

    private static UInt32[] CreateTable()
    {
      UInt32[] table = new UInt32[256];
      for (UInt32 n = 0; n < 256; n++)
      {
        UInt32 c = n;
        for (int k = 0; k < 8; k++)
          c = ((c & 1) != 0) ? (0xEDB88320 ^ (c >> 1)) : (c >> 1);
        table[n] = c;
      }
      return table;
    }
  }
}

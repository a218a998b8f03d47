using System;

namespace BRATEVEL.Common
{
  /// <summary>
  /// Helpful class for dealing with integers and bitfields.
  /// </summary>
  public static class ExtensionMethods
  {
    #region Unit32 (uint)
    // Get value of Bit
    public static bool GetBit(this UInt32 x, int bitNo)
    {
      // unchecked keeps bit 31 from throwing under overflow checking: 1 << 31 is negative as an
      // int and is recast to 0x80000000. C# uses only the low five bits of a shift count, so bitNo
      // 32 acts as bit 0.
      unchecked
      {
        UInt32 Mask = (UInt32)(1 << bitNo);
        return ((x & Mask) != 0);
      }
    }

    // Set Bit
    public static UInt32 SetBit(this UInt32 x, int bitNo)
    {
      unchecked
      {
        UInt32 Mask = (UInt32)(1 << bitNo);
        return (x | Mask);
      }
    }

    // Clear Bit
    public static UInt32 ClearBit(this UInt32 x, int bitNo)
    {
      unchecked
      {
        UInt32 Mask = (UInt32)(1 << bitNo);
        return (x & (~Mask));
      }
    }

    // Set Bit value
    public static UInt32 SetBit(this UInt32 x, bool value, int bitNo)
    {
      unchecked
      {
        UInt32 Mask = (UInt32)(1 << bitNo);
        if (value)
        {
          return (x | Mask);
        }
        else
        {
          return (x & (~Mask));
        }
      }
    }

    // Get group of bits as value (shifted to bit 0)
    public static UInt32 GetBitsRaw(this UInt32 x, int bitNo, int nBits)
    {
      unchecked
      {
        // Builds nBits ones and moves them up to bitNo. Example: x 0xABCD, bitNo 4, nBits 8 gives
        // mask 0xFF0 and result 0xBC. Valid for nBits 0..31 with bitNo + nBits up to 32.
        uint Mask = (uint)((1 << nBits) - 1);
        Mask <<= bitNo;
        return (x & Mask) >> bitNo;
      }
    }

    // Get group of bits as value (shifted to bit 0)
    public static UInt32 GetBits(this UInt32 x, int bitNo, int nBits)
    {
      // Same mask and result as GetBitsRaw.
      unchecked
      {
        uint Mask = (uint)((1 << nBits) - 1);
        Mask <<= bitNo;
        return (x & Mask) >> bitNo;
      }
    }

    // Set group of bits to 1
    public static UInt32 SetBits(this UInt32 x, int bitNo, int nBits)
    {
      unchecked
      {
        uint Mask = (uint)((1 << nBits) - 1);
        Mask <<= bitNo;
        return (x | Mask);
      }
    }

    // Set group of bits to 0
    public static UInt32 ClearBits(this UInt32 x, int bitNo, int nBits)
    {
      unchecked
      {
        uint Mask = (uint)((1 << nBits) - 1);
        Mask <<= bitNo;
        return (x & (~Mask));
      }
    }

    // Set group of bits to value first using mask to clear bits
    public static UInt32 SetBitsRaw(this UInt32 x, UInt32 value, int bitNo, int nBits)
    {
      unchecked
      {
        // value is shifted into place and then masked, so its bits above nBits are dropped instead
        // of spilling into the next field. Example: x 0xFFFF, value 0x13, bitNo 4, nBits 4 gives
        // 0xFF3F.
        uint Mask = (uint)((1 << nBits) - 1);
        Mask <<= bitNo;
        // Clear bits in x
        x &= ~Mask;
        return (x | (((value << bitNo) & Mask)));
      }
    }

    // Set group of bits to value first using mask to clear bits
    public static UInt32 SetBits(this UInt32 x, UInt32 value, int bitNo, int nBits)
    {
      unchecked
      {
        // Same steps and result as SetBitsRaw.
        uint Mask = (uint)((1 << nBits) - 1);
        Mask <<= bitNo;
        // Clear bits in x
        x &= ~Mask;
        return (x | (((value << bitNo) & Mask)));
      }
    }
    #endregion

    #region Int32 (int)
    // Get value of Bit
    public static Boolean GetBit(this Int32 x, int bitNo)
    {
      // In the default unchecked context these casts keep the 32-bit pattern, so bit 31 is the
      // sign bit of the int.
      return (((UInt32)x).GetBit(bitNo));
    }


    // Set Bit
    public static Int32 SetBit(this Int32 x, int bitNo)
    {
      return (Int32)(((UInt32)x).SetBit(bitNo));
    }

    // Clear Bit
    public static Int32 ClearBit(this Int32 x, int bitNo)
    {
      return (Int32)(((UInt32)x).ClearBit(bitNo));
    }

    // Set Bit value
    public static Int32 SetBit(this Int32 x, bool value, int bitNo)
    {
      return (Int32)(((UInt32)x).SetBit(value, bitNo));
    }

    // Get group of bits as value (shifted to bit 0)
    public static Int32 GetBitsRaw(this Int32 x, int bitNo, int nBits)
    {
      return (Int32)(((UInt32)x).GetBitsRaw(bitNo, nBits));
    }

    // Get group of bits as value (shifted to bit 0)
    public static Int32 GetBits(this Int32 x, int bitNo, int nBits)
    {
      return (Int32)(((UInt32)x).GetBits(bitNo, nBits));
    }

    // Set group of bits to 1
    public static Int32 SetBits(this Int32 x, int bitNo, int nBits)
    {
      return (Int32)(((UInt32)x).SetBits(bitNo, nBits));
    }

    // Set group of bits to 0
    public static Int32 ClearBits(this Int32 x, int bitNo, int nBits)
    {
      return (Int32)(((UInt32)x).ClearBits(bitNo, nBits));
    }

    // Set group of bits to value first using mask to clear bits
    public static Int32 SetBitsRaw(this Int32 x, uint value, int bitNo, int nBits)
    {
      return (Int32)(((UInt32)x).SetBitsRaw(value, bitNo, nBits));
    }

    // Set group of bits to value first using mask to clear bits
    public static Int32 SetBits(this Int32 x, uint value, int bitNo, int nBits)
    {
      return (Int32)(((UInt32)x).SetBits(value, bitNo, nBits));
    }
    #endregion
  }
}

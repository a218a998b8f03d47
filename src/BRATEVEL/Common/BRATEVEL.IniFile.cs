using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace BRATEVEL.Common
{
  /// <summary>
  /// IniFile provides access to standard windows Ini files
  /// 
  /// Some operations auto initialise .ini file entries if
  /// an Init flag is true and the requested entry does not already exist
  /// Auto initialise using Init == true writes defaults to the file and therefore should be
  /// set to false for programs do not have permission to write the file, e.g. current user isn't administrator
  /// </summary>
  public class IniFile
  {
    #region windows API functions 
    // Windows API functions:
    // http://msdn2.microsoft.com/en-us/library/ms724353(VS.85).aspx
    // http://msdn2.microsoft.com/en-us/library/ms724345(VS.85).aspx 

    [DllImport("kernel32", SetLastError = true)]
    private static extern int WritePrivateProfileString(string pSection,
                                       string pKey, string pValue, string pFile);

    /// <summary>
    /// The byte[] overload is used for section and key lists, which come back as null-separated
    /// names; a StringBuilder would stop at the first null.
    /// </summary>
    [DllImport("kernel32", SetLastError = true)]
    private static extern int GetPrivateProfileString(string pSection,
                                       string pKey, string pDefault, byte[] pReturn, int pBufferLen, string pFile);

    // note that StringBuilder must be preallocated, API never reports needed size
    [DllImport("kernel32", SetLastError = true)]
    private static extern int GetPrivateProfileString(string pSection,
                                       string pKey, string pDefault, StringBuilder Value, int pBufferLen, string pFile);

    /// <summary>
    /// Wide entry point, with strings marshalled as UTF-16 instead of the ANSI code page.
    /// </summary>
    [DllImport("kernel32", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern int GetPrivateProfileStringW(string pSection,
                                       string pKey, string pDefault, StringBuilder Value, int pBufferLen, string pFile);
    #endregion

    #region variables and constants
    private readonly string iniFilePath;
    /// <summary>
    /// Buffer size for every read; the API truncates anything longer to fit.
    /// </summary>
    private const int maxReadLen = 65535;

    // Colours
    public const int vbRed = 0x0000FF;
    public const int vbGreen = 0x00FF00;
    public const int vbBlue = 0xFF0000;
    public const int vbCyan = 0xFFFF00;
    public const int vbMagenta = 0xFF00FF;
    public const int vbYellow = 0x00FFFF;
    public const int vbBlack = 0x000000;
    public const int vbWhite = 0xFFFFFF;
    public const int iniLightRed = 0x8080FF;
    public const int iniLightBlue = 0xFF8080;
    public const int iniLightGreen = 0x80FF80;
    public const int iniLightCyan = 0xFFFF80;
    public const int iniLightMagenta = 0xFF80FF;
    public const int iniLightYellow = 0x80FFFF;
    public const int iniDarkRed = 0x000080;
    public const int iniDarkBlue = 0x800000;
    public const int iniDarkGreen = 0x008000;
    public const int iniDarkCyan = 0x808000;
    public const int iniDarkMagenta = 0x800080;
    public const int iniDarkYellow = 0x008080;
    public const int iniGrey = 0x808080;
    public const int iniLightGrey = 0xC0C0C0;
    public const int iniDarkGrey = 0x404040;
    public const int iniGreenyRed = 0x0080FF;
    public const int iniGreenyBlue = 0xFF8000;
    public const int iniBlueyRed = 0x8000FF;
    public const int iniBlueyGreen = 0x80FF00;
    public const int iniReddyBlue = 0xFF0080;
    public const int iniReddyGreen = 0x00FF80;
    public const int iniOrange = 0x0080FF;
    public const int iniPinkyPurple = 0xC080FF;
    public const int iniBrown = 0x004080;

    private const int darkenMask = 0x808080;
    private const int lightenMask = 0x808080;
    #endregion
 
    /// <summary>
    /// Create new IniFile instance
    /// </summary>
    /// <param name="IniFilePath">The path to the .ini file, could be local or it may include the various directories to the file</param>
    public IniFile(string IniFilePath)
    {
      iniFilePath = IniFilePath;
    }
    
    /// <summary>
    /// Force an update to the .ini file.  WritePrivateProfileString flushes when all arguments are null
    /// See http://support.microsoft.com/kb/68827/EN-US/ 
    /// </summary>
    public void Flush()
    {
      WritePrivateProfileString(null, null, null, iniFilePath);
    }

   /// <summary>
   /// Remove the specified section from the .ini file
   /// </summary>
   /// <param name="Section">The section name to remove</param>
    public void RemoveSection(string Section)
    {
      // A null key deletes the whole section with all its keys.
      WritePrivateProfileString(Section, null, null, iniFilePath);
    }
    /// <summary>
    /// Read all the section names of the .ini file, e.g. [SettingsMaster]
    /// </summary>
    public string[] ReadSections()
    {
      byte[] result = new byte[maxReadLen];
      // With sections "A" and "BC" the buffer holds "A\0BC\0\0" and size is 5. Reading size - 1
      // bytes gives "A\0BC", so Split yields exactly two names, with no empty one at the end.
      int size = GetPrivateProfileString(null, null, null, result, maxReadLen, iniFilePath);
      if (0 == size)
      {
        // Returns null when there are no sections or no file, while ReadKeys returns an empty
        // array; callers must check for null.
        return null;
      }
      return new ASCIIEncoding().GetString(result, 0, size - 1).Split('\0');
    }

    /// <summary>
    /// Check to see if the supplied section is in the current .ini file
    /// </summary>
    /// <param name="Section">The name of the section to look for</param>
    /// <returns>True if section found</returns>
    public bool SectionExists(string Section)
    {
      byte[] result = new byte[maxReadLen];
      int size = GetPrivateProfileString(null, null, null, result, maxReadLen, iniFilePath);
      if (0 == size)
      {
        return false;
      }
      
      string[] existingSections = new ASCIIEncoding().GetString(result, 0, size - 1).Split('\0');
      
      for (int i = 0; i < existingSections.GetLength(0); i++)
      {
        // Case-insensitive, so "settings" finds [Settings].
        if (string.Compare(existingSections[i], Section, true) == 0)
        {
          return true;
        }
      }
      return false;
    }
    
    /// <summary>
    /// Remove a key from the ini file
    /// </summary>
    /// <param name="Section">The section name in which we are to remove the key</param>
    /// <param name="Key">The name of the key to remove</param>
    public void RemoveKey(string Section, string Key)
    {
      // A null value deletes just this key.
      WritePrivateProfileString(Section, Key, null, iniFilePath);
    }
    
    /// <summary>
    /// Read the key names for the supplied section
    /// </summary>
    /// <param name="Section">The section name for which we want to read the keys</param>
    /// <returns>A list of strings containing the keys</returns>
    public string[] ReadKeys(string Section)
    {
      byte[] result = new byte[maxReadLen];
      int size = GetPrivateProfileString(Section, null, null, result, maxReadLen, iniFilePath);
      if (0 == size)
      {
        return new string[] {};
      }
      return new ASCIIEncoding().GetString(result, 0, size - 1).Split('\0');
    }
    
    /// <summary>
    /// Check to see if a key exists in the ini file
    /// </summary>
    /// <param name="Section">Name of the section to search in</param>
    /// <param name="Key">Name of the key</param>
    /// <returns>True if the key exists</returns>
    public bool KeyExists(string Section, string Key)
    {
      byte[] result = new byte[maxReadLen];
      // Lists every key in the section and compares them case-insensitively, so this costs a full
      // section read.
      int size = GetPrivateProfileString(Section, null, null, result, maxReadLen, iniFilePath);
      if(0 == size)
      {
        return false;
      }
      
      string[] existingSections = new ASCIIEncoding().GetString(result, 0, size - 1).Split('\0');
      
      for(int i = 0; i < existingSections.GetLength(0); i++)
      {
        if(string.Compare(existingSections[i], Key, true) == 0)
        {
          return true;
        }
      }
      
      return false;
    }
    
    /// <summary>
    /// Read a string returns the default value if section or key is not present
    /// </summary>
    /// <param name="Init">If true and key is not found, write the default to the .ini file</param>
    public string ReadString(string Section, string Key, string Default, bool Init = false)
    {
      byte[] result = new byte[maxReadLen];
      ASCIIEncoding ASCII = new ASCIIEncoding();
      // The empty default makes size 0 both for a missing key and for an empty value. KeyExists
      // tells them apart, so an existing empty entry returns "" and is never overwritten by Init.
      int size = GetPrivateProfileString(Section, Key, "", result, maxReadLen, iniFilePath);
      if (0 == size)
      {
        if (KeyExists(Section, Key))
        {
          return "";
        }
        else
        {
          if (Init)
          {
            WriteString(Section, Key, Default);
          }
          return Default;
        }
      }
      else 
      {
        // ASCIIEncoding turns bytes above 0x7F into '?'.
        return ASCII.GetString(result, 0, size);
      }
    }

    public string ReadStringAnsi(string Section, string Key, string Default, bool Init = false)
    {
      StringBuilder output = new StringBuilder(maxReadLen);
      int size = GetPrivateProfileString(Section, Key, string.Empty, output, output.Capacity, iniFilePath);
      if (0 == size)
      {
        if (KeyExists(Section, Key))
        {
          return "";
        }
        else
        {
          if (Init)
          {
            WriteString(Section, Key, Default);
          }
          return Default;
        }
      }
      else
      {
        return output.ToString();
      }
    }
    /// <summary>
    /// Same missing and empty handling as ReadString.
    /// </summary>
    public string ReadStringUnicode(string Section, string Key, string Default, bool Init = false)
    {
      StringBuilder output = new StringBuilder(maxReadLen);
      int size = GetPrivateProfileStringW(Section, Key, string.Empty, output, output.Capacity, iniFilePath);
      if (0 == size)
      {
        if (KeyExists(Section, Key))
        {
          return "";
        }
        else
        {
          if (Init)
          {
            WriteString(Section, Key, Default);
          }
          return Default;
        }
      }
      else
      {
        return output.ToString();
      }
    }
    /// <summary>
    /// Write a simple string value 
    /// </summary>
    public void WriteString(string Section, string Key, string Value)
    {
      WritePrivateProfileString(Section, Key, Value, iniFilePath);
    }

    /// <summary>
    /// Read a bool, legal values are 
    /// true, on, yes or 1 for true
    /// false, off, no or 0 for false
    /// any other value returns the default
    /// </summary>
    public bool ReadBool(string Section, string Key, bool Default, bool Init = false)
    {
      string DefaultStr;
      if (Default == true)
      {
        DefaultStr = "True";
      }
      else
      {
        DefaultStr = "False";
      }

      // The comparison is case-insensitive. Init writes the default as "True" or "False".
      switch ((this.ReadString(Section, Key, DefaultStr, Init)).ToUpper())
      {
        case "TRUE":
        case "ON":
        case "YES":
        case "1":
          return true;
        case "NO":
        case "OFF":
        case "FALSE":
        case "0":
          return false;
        default:
          return Default;
      }
    }
    /// <summary>
    /// Write a bool as "True" or "False"
    /// </summary>
    public void WriteBool(string Section, string Key, bool Value)
    {
      string ValueStr;
      if (Value == true)
      {
        ValueStr = "True";
      }
      else
      {
        ValueStr = "False";
      }
      WritePrivateProfileString(Section, Key, ValueStr, iniFilePath);
    }

    /// <summary>
    /// Read an integer from the ini file.  Value will be in decimal normally, but if it has a leading &H or
    /// 0x, it will be converted from hex.
    /// Init tells us whether or not to write the key/section if not already present
    /// Default is returned if no existing value is present or if the value can't be parsed (e.g. negative decimal)
    /// </summary>
    public int ReadInt(string Section, string Key, int Default, bool Init = false)
    {
      string ReadStr;
      int Result;
      ReadStr = this.ReadString(Section, Key, Default.ToString(CultureInfo.InvariantCulture), Init);
      // The prefix needs at least one digit after it; "0x" on its own goes on to the decimal
      // parse, fails and gives Default. Example: "&H1F" gives 31.
      if (ReadStr.Length > 2)
      {
        string TestStr = ReadStr.Substring(0, 2).ToUpper();
        if ((TestStr == "&H") || (TestStr == "0X"))
        {
          // AllowHexSpecifier reads up to 8 digits as a bit pattern, so "0xFFFFFFFF" gives -1;
          // more digits give Default.
          if (int.TryParse(ReadStr.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out Result))
          {
            return Result;
          }
          else
          {
            return Default;
          }
        }
      }
      // NumberStyles.None allows no sign, whitespace or separators, so "-5", " 5" and "1,000" all
      // give Default.
      if (int.TryParse(ReadStr, NumberStyles.None, CultureInfo.InvariantCulture, out Result))
      {
        return Result;
      }
      else
      {
        return Default;
      }
    }

    /// <summary>
    /// write an int in decimal
    /// </summary>
    public void WriteInt(string Section, string Key, int Value)
    {
      this.WriteString(Section, Key, Value.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Read an integer from the ini file.  Value with a leading &H or 0x is converted from hex,
    /// otherwise it is read as decimal.
    /// Default (written as hex) is written to .ini (if requested) and returned if no existing value is present;
    /// it is also returned if the value can't be parsed
    /// </summary>
    public int ReadIntHex(string Section, string Key, int Default, bool Init)
    {
      string ReadStr;
      int Result;
      // The default goes through IntHexStr, so Init writes it as, for example, "0x0000001F".
      ReadStr = this.ReadString(Section, Key, this.IntHexStr(Default), Init);
      if (ReadStr.Length > 2)
      {
        string TestStr = ReadStr.Substring(0, 2).ToUpper();
        if ((TestStr == "&H") || (TestStr == "0X"))
        {
          if (int.TryParse(ReadStr.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out Result))
          {
            return Result;
          }
          else
          {
            return Default;
          }
        }
      }
      if (int.TryParse(ReadStr, NumberStyles.None, CultureInfo.InvariantCulture, out Result))
      {
        return Result;
      }
      else
      {
        return Default;
      }
    }

    /// <summary>
    /// write an integer value as hex to ini file, with a leading 0x
    /// </summary>
    public void WriteIntHex(string Section, string Key, int Value)
    {
      this.WriteString(Section, Key, this.IntHexStr(Value));
    }

    /// <summary>
    /// Read an long from the ini file.  Value will be in decimal normally, but if it has a leading &H or
    /// 0x, it will be converted from hex.
    /// Init tells us whether or not to write the key/section if not already present
    /// Default is returned if no existing value is present or if the value can't be parsed (e.g. negative decimal)
    /// </summary>
    public long ReadLong(string Section, string Key, long Default, bool Init)
    {
      // longs: Int64 -9,223,372,036,854,775,808 to 9,223,372,036,854,775,807.
      //   Plenty wide enough for 32 or 64 bit addresses

      string ReadStr;
      long L;
      ReadStr = this.ReadString(Section, Key, Default.ToString(CultureInfo.InvariantCulture), Init);
      if (ReadStr.Length > 2)
      {
        string TestStr = ReadStr.Substring(0, 2).ToUpper();
        if ((TestStr == "&H") || (TestStr == "0X"))
        {
          // Up to 16 hex digits, read as a 64-bit pattern.
          if (long.TryParse(ReadStr.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out L))
          {
            return L;
          }
          else
          {
            return Default;
          }
        }
      }
      if (long.TryParse(ReadStr, NumberStyles.None, CultureInfo.InvariantCulture, out L))
      {
        return L;
      }
      else
      {
        return Default;
      }
    }
  
    /// <summary>
    /// write an long value to ini file
    /// </summary>
    public void WriteLong(string Section, string Key, long Value)
    {
      this.WriteString(Section, Key, Value.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Read a double in invariant culture, with decimal separator
    /// </summary>
    public double ReadDouble(string Section, string Key, double Default, bool Init)
    {
      string ReadStr;
      ReadStr = this.ReadString(Section, Key, Default.ToString(CultureInfo.InvariantCulture), Init);
      try
      {
        // Any parse failure, including empty text or overflow, gives Default. Only "." is accepted
        // as the decimal separator.
        return (double.Parse(ReadStr, CultureInfo.InvariantCulture));
      }
      catch
      {
        return Default;
      }
    }

    /// <summary>
    /// write a float to a string in CultureInfo.InvariantCulture format
    /// </summary>
    public void WriteDouble(string Section, string Key, double Value)
    {
      this.WriteString(Section, Key, Value.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Reads an Int32 as stored by WriteColour, that is a decimal, "0x 00 BB GG RR" or a colour name
    /// Returns the default if no legal match found
    /// </summary>
    public int ReadColour(string Section, string Key, int Default, bool Init, string[] ColNames, int[] ColValues)
    {
      string DefaultStr;
      int ThisVal;
      int i;

      // Look for default's name if it exists else write it in hex
      DefaultStr = this.IntHexStr(Default);
      // ColNames and ColValues are parallel arrays, and ColValues must be at least as long as
      // ColNames. The first matching value wins.
      for (i = ColNames.GetLowerBound(0); i <= ColNames.GetUpperBound(0); i++)
      {
        if (Default == ColValues[i])
        {
          // A default found in the table is written by name, for example "Light Red", instead of
          // as hex.
          DefaultStr = ColNames[i].Trim();
          break;
        }
      }

      string ReadStr = this.ReadString(Section, Key, DefaultStr, Init).Trim();

      // try as decimal
      if (int.TryParse(ReadStr, NumberStyles.None, CultureInfo.InvariantCulture, out ThisVal))
      {
        // Decimal is tried first, so a name made only of digits is never looked up as a name.
        return ThisVal;
      }

      // try as hex (needs a leading 0x or &H)
      string TestStr = ReadStr.Length > 2 ? ReadStr.Substring(0, 2).ToUpper() : "";
      // Colours are stored as 0x00BBGGRR, so "0x000000FF" gives 255, which is vbRed.
      if (((TestStr == "&H") || (TestStr == "0X")) && int.TryParse(ReadStr.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out ThisVal))
      {
       return ThisVal;
      }

      // else look it up in our particular list
      return this.ColourFromName(ref ColNames, ref ColValues, ReadStr, Default);
    }

    /// <summary>
    /// Reads a colour as stored by WriteColour, see the int overload
    /// </summary>
    public Color ReadColour(string Section, string Key, Color Default, bool Init, string[] ColNames, int[] ColValues)
    {
      // Color.ToArgb and Color.FromArgb use 0xAARRGGBB order, with alpha in the top byte. A value
      // with no alpha, such as a colour from the name table, is in the stored 0x00BBGGRR order.
      int colour = this.ReadColour(Section, Key, Default.ToArgb(), Init, ColNames, ColValues);
      return (colour & 0xFF000000) == 0 ? ColorTranslator.FromWin32(colour) : Color.FromArgb(colour);
    }


    /// <summary>
    /// Writes a colour by its name if in the list, else as hex
    /// </summary>
    public void WriteColour(string SectName, string KeyName, int NewValue, ref string[] ColNames, ref int[] ColValues)
    {
      // The value is written by name if it is in the table, otherwise as hex, which ReadColour
      // parses through its 0x path.
      this.WriteString(SectName, KeyName, NameFromColour(ref ColNames, ref ColValues, NewValue));
    }

  /// <summary>
  /// Formats a value as hex with a leading 0x
  /// </summary>
    private string IntHexStr(int ALong)
    {
      // X8 pads to eight digits and shows negative values as their bit pattern: 255 gives
      // "0x000000FF" and -1 gives "0xFFFFFFFF".
      return string.Format("0x{0:X8}", ALong);
    }
    #region Color Tables and lookups

    /// <summary>
    /// These include a space character in names just to make more readable in ini files
    /// </summary>
    public void SetDefaultColourNames(out string[] ColNames, out int[] ColVals)
    {
      // Both arrays get 25 entries, and each index pairs a name with its value, so add entries to
      // both at the same index.
      ColNames = new string[25];
      ColVals = new int[25];

      ColNames[0] = "Black"; ColVals[0] = vbBlack;
      ColNames[1] = "White"; ColVals[1] = vbWhite;
      ColNames[2] = "Red"; ColVals[2] = vbRed;
      ColNames[3] = "Blue"; ColVals[3] = vbBlue;
      ColNames[4] = "Green"; ColVals[4] = vbGreen;
      ColNames[5] = "Cyan"; ColVals[5] = vbCyan;
      ColNames[6] = "Magenta"; ColVals[6] = vbMagenta;
      ColNames[7] = "Yellow"; ColVals[7] = vbYellow;
      ColNames[8] = "Grey"; ColVals[8] = iniGrey;
      ColNames[9] = "Light Red"; ColVals[9] = iniLightRed;
      ColNames[10] = "Light Blue"; ColVals[10] = iniLightBlue;
      ColNames[11] = "Light Green"; ColVals[11] = iniLightGreen;
      ColNames[12] = "Light Cyan"; ColVals[12] = iniLightCyan;
      ColNames[13] = "Light Magenta"; ColVals[13] = iniLightMagenta;
      ColNames[14] = "Light Yellow"; ColVals[14] = iniLightYellow;
      ColNames[15] = "Light Grey"; ColVals[15] = iniLightGrey;
      ColNames[16] = "Dark Red"; ColVals[16] = iniDarkRed;
      ColNames[17] = "Dark Blue"; ColVals[17] = iniDarkBlue;
      ColNames[18] = "Dark Green"; ColVals[18] = iniDarkGreen;
      ColNames[19] = "Dark Cyan"; ColVals[19] = iniDarkCyan;
      ColNames[20] = "Dark Magenta"; ColVals[20] = iniDarkMagenta;
      ColNames[21] = "Dark Yellow"; ColVals[21] = iniDarkYellow;
      ColNames[22] = "Dark Grey"; ColVals[22] = iniDarkGrey;
      ColNames[23] = "Orange"; ColVals[23] = iniOrange;
      ColNames[24] = "Brown"; ColVals[24] = iniBrown;
    }

    public int ColourFromName(ref string[] ColNames, ref int[] ColValues, string FindName, int Default)
    {
      string ThisName;

      // Both sides are trimmed and upper-cased, so "light red", "LIGHT RED" and "LightRed" all
      // match "Light Red".
      FindName = FindName.Trim().ToUpper();
      for (int i = ColNames.GetLowerBound(0); i <= ColNames.GetUpperBound(0); i++)
      {
        ThisName = ColNames[i].Trim().ToUpper();
        // try to match name with and without space chars (which are just for human readability
        if (FindName == ThisName)
        {
          return (ColValues[i]);
        }
        // Only the table name loses its spaces, so a FindName with spaces matches only through the
        // first comparison.
        ThisName = ThisName.Replace(" ", "");
        if (FindName == ThisName)
        {
          return (ColValues[i]);
        }
      }
      return (Default);
    }

    public string NameFromColour(ref string[] ColNames, ref int[] ColValues, int FindCol)
    {
      for (int i = ColNames.GetLowerBound(0); i <= ColNames.GetUpperBound(0); i++)
      {
        if (ColValues[i] == FindCol)
        {
          return (ColNames[i]);
        }
      }
      // X6 is a minimum width: 0x123 gives "0x000123", but a value with the top byte set prints
      // all eight digits.
      return string.Format("0x{0:X6}", FindCol); // if not found return its explicit hex (beware that hex is always written with 0x in front)
    }

    #endregion
  }
}

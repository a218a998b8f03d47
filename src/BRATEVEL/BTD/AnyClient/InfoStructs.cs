using System;

namespace BRATEVEL.BTD.AnyClient
{
    /// <summary>
    /// One flash of an FDATA message. Distance is in decametres; direction is in degrees, or 999
    /// when there is none.
    /// </summary>
    public struct FlashInfoStruct
    {
        public DateTime flashTime;
        public int flashMillisec;
        public int flashDistance;
        public int flashDirection;
    }

    /// <summary>
    /// Base station, direction finder and time status of the sensor.
    /// </summary>
    public struct StatusInfoStruct
    {
        public int bsStatus;
        public int dfStatus;
        public int timeStatus;
    }

    /// <summary>
    /// The results of the last SELFTEST300 message.
    /// </summary>
    public struct SelftestInfoStruct
    {
        public int VoltageRail2Point5mv;
        public int VoltageRail1Point2mv;
        public int VoltageRailPlus5mv;
        public int VoltageRailMinus5mv;
        public int PrimaryLeakageCurrent;
        public int SecondaryLeakageCurrent;
        public int TertiaryLeakageCurrent;
        public int PrimarySaturationCount;
        public int SecondarySaturationCount;
        public int TertiarySaturationCount;
        public int FPGAStatus;
        public int StatusFlags1;
        public string SelfTestFlags;
        public int StatusFlags2;
        public int DFCalibrationStatus;
        public int PrimaryFailureCount;
        public int SecondaryFailureCount;
        public int TertiaryFailureCount;
    }

    /// <summary>
    /// Index 0 is kilometres, 1 is miles and 2 is nautical miles, the order of the units combo box.
    /// </summary>
    public enum DistanceUnits
    {
        km = 0,
        Miles = 1,
        NM = 2
    }

    /// <summary>
    /// Bits of the FDATA warning flags.
    /// </summary>
    public enum FlashTypeMasks
    {
        StrongElectricFieldFlashMask = 1,
        PrecipitationFlashMask = 2,
        BothWarningFlashMask = 4
    }

    /// <summary>
    /// Operating mode codes of the sensor; 0 is not sampling.
    /// </summary>
    public static class BTDOperatingModeCodes
    {
        public const int SAMPLING = 1;
    }
}

/*
 * Converts whole-number distances between decametres, metres, statute miles, kilometres and
 * nautical miles, rounding each result to an int; the Clip variants also clamp the decametre
 * result to BTDModel's range limits.
 */
using System;

namespace BRATEVEL.BTD.AnyClient
{
    internal class Units
    {
        /// <summary>
        /// Each damPer* factor equals its mPer* partner divided by mPerDam.
        /// </summary>
        const double damPerMile = 160.9344;
        const double mPerMile = 1609.344;
        const double damPerKm = 100;
        const double mPerKm = 1000;
        const double damPerNM = 185.2;
        const double mPerNM = 1852;
        const double mPerDam = 10;

        public static int DamToMilesInt(int dam)
        {
            // Math.Round without a mode rounds halves to even, so DamToKmInt(250) gives 2.5
            // rounded to 2, while 350 gives 4.
            return (int) Math.Round(dam / damPerMile,0);
        }
        public static int DamToKmInt(int dam)
        {
            return (int) Math.Round(dam / damPerKm,0);
        }
        public static int DamToNMInt(int dam)
        {
            return (int) Math.Round(dam / damPerNM,0);
        }
        public static int MToMilesInt(int metres)
        {
            return (int) Math.Round(metres / mPerMile,0);
        }
        public static int MToKmInt(int metres)
        {
            return (int)Math.Round(metres / mPerKm, 0);
        }
        public static int MToNMInt(int metres)
        {
            return (int)Math.Round(metres / mPerNM, 0);
        }
        public static int MilesToDamIntClip(int miles)
        {
            int dam = MilesToDamInt(miles);
            // Clamping comes after rounding, so the limits apply to the decametre value, not the
            // miles input; 10 miles becomes 1609 dam before this check.
            if (dam < BTDModel.RangeMinDam)
            {
                return BTDModel.RangeMinDam;
            }
            if (dam > BTDModel.RangeMaxDam)
            {
                return BTDModel.RangeMaxDam;
            }
            return dam;
        }
        public static int MilesToDamInt(int miles)
        {
            return (int) Math.Round(miles * damPerMile,0);
        }
        public static int NMToDamIntClip(int NM)
        {
            int dam = NMToDamInt(NM);
            if (dam < BTDModel.RangeMinDam)
            {
                return BTDModel.RangeMinDam;
            }
            if (dam > BTDModel.RangeMaxDam)
            {
                return BTDModel.RangeMaxDam;
            }
            return dam;
        }
        public static int NMToDamInt(int NM)
        {
            return (int) Math.Round(NM * damPerNM,0);
        }
        public static int KmToDamIntClip(int km)
        {
            int dam = KmToDamInt(km);
            if (dam < BTDModel.RangeMinDam)
            {
                return BTDModel.RangeMinDam;
            }
            if (dam > BTDModel.RangeMaxDam)
            {
                return BTDModel.RangeMaxDam;
            }
            return dam;
        }
        public static int KmToDamInt(int km)
        {
            // Exact integer multiplication, so unlike the other conversions no rounding is needed.
            return km * 100;
        }
        public static int DamToMInt(int dam)
        {
            // dam * 10 is already whole, so the rounding never changes the result.
            return (int)Math.Round(dam * mPerDam, 0);
        }
    }
}

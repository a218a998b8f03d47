/*
 * Holds the sensor model for the whole process as static fields, which SetBTDModel fills from a
 * per-model set of names, range limits, range defaults and ports. Other code reads these fields
 * after that call; BTDInfoStruct.OuterRange, for instance, returns dRange when Model is BTD200 and
 * fdRange for any other value, including NotSet.
 */
using System.Windows.Forms;

namespace BRATEVEL.BTD.AnyClient
{
    internal class BTDModel
    {
        public static SensorModels Model = SensorModels.NotSet;
        public static string ModelName = "";
        public static string MessagePrefix = "";
        public static int RangeMinDam;
        public static int RangeMaxDam;
        public static int NoOfRanges;
        public static int RangeDefaultOverheadDam;
        public static int RangeDefaultVicinityDam;
        public static int RangeDefaultDistantDam;
        public static int RangeDefaultNearDistantDam;
        public static int RangeDefaultFarDistantDam;
        public static int DefaultBroadcastPort = 0;
        public static int DefaultConnectionPort = 0;
        public static bool AllowNM;
        internal enum SensorModels
        {
            NotSet,
            BTD200,
            BTD300
        }
        /// <summary>
        /// Model is set first, then only the fields named in the matching case are overwritten;
        /// NotSet matches no case, so every other field keeps its prior value.
        /// </summary>
        public static void SetBTDModel(SensorModels model)
        {
            Model = model;
            switch (model)
            {
                // This case sets three range defaults and leaves the near and far distant defaults
                // untouched, so they keep whatever an earlier call set, or zero.
                case SensorModels.BTD200:
                    ModelName = "BTD-200";
                    MessagePrefix = "BTD-200";
                    RangeMinDam = 100;
                    RangeMaxDam = 3500;
                    NoOfRanges = 3;
                    RangeDefaultOverheadDam = 800;
                    RangeDefaultVicinityDam = 1600;
                    RangeDefaultDistantDam = 3500;
                    AllowNM = false;
                    DefaultBroadcastPort = 25267;
                    DefaultConnectionPort = 25267;
                    break;
                case SensorModels.BTD300:
                    ModelName = "BTD-300";
                    MessagePrefix = "BTD-300";
                    RangeMinDam = 370;
                    RangeMaxDam = 8334;
                    NoOfRanges = 4;
                    RangeDefaultOverheadDam = 926;
                    RangeDefaultVicinityDam = 1852;
                    RangeDefaultNearDistantDam = 3704;
                    RangeDefaultFarDistantDam = 5556;
                    AllowNM = true;
                    DefaultBroadcastPort = 25367;
                    DefaultConnectionPort = 25367;
                    break;
            }
        }
    }
}

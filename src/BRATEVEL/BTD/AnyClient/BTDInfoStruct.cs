using System;
using System.Windows.Forms;

namespace BRATEVEL.BTD.AnyClient
{
    /// <summary>
    /// Settings of one sensor. As a struct, assignment copies every field, so edits to a copy don't
    /// reach the original.
    /// </summary>
    public struct BTDInfoStruct
    {
        public int configFlags;                          // bit mask field of configuration flags
        public int ohRange;                              // outer limit range in dam for overhead events
        public int vRange;                               // outer limit range in dam for vicinity events
        public int dRange;                               // outer limit range in dam for distant events 
        /// <summary>
        /// ndRange and fdRange belong to the four-range BTD-300; BTD-200 uses dRange as its
        /// outermost range.
        /// </summary>
        public int ndRange;                              // outer limit range in dam for near distant events
        public int fdRange;                              // outer limit range in dam for far distant events

        public double latitude;                          // latitude or sensor location
        public double longitude;                         // longitude or sensor location
        public int SNRSensitivityLevel;                  // SNR level configuration adjustment
        public int BothRatiosSensitivityLevel;           // both ratio level configuration adjustment
        public int chargedRainSens;                      // charged rain level configuration adjustment
        public int elecFieldSens;                        // electric field ratio level configuration adjustment
        public int dfSens;                               // magnetic direction finding ratio level configuration adjustment
        public int vicinFlashPerWarning;                 // required warning level vicinity stroke configuration adjustment
        public int distFlashPerWarning;                  // required warning level distant stroke configuration adjustment
        public int warningDelayPeriodSecs;
        public int selfTestRelayOnTimeSecs;              // 5 second loop time on relay if self test fails
        public int selfTestRelayOffTimeSecs;             // short time off for relay
        public int relayMode;                            // adjustment of relay operation parameters
        public int mode1WarningActiveOn;
        public int mode1WarningActiveOff;
        public int mode1WarningPersPeriodSecs;
        public int mode1AlertActiveOn;
        public int mode1AlertActiveOff;
        public int mode1AlertPersPeriodSecs;
        public int mode2CautionPersPeriodSecs;
        public int mode2WarningPersPeriodSecs;
        public int mode2AlertPersPeriodSecs;
        public int cancellationOpLimit;                 // overide warning on/off transitions for the given number of strokes within 1 minute limit
        public int relayOptions;                        // options bit field
        public TimeSpan relayInactiveStartTime;         // Start time of inactive period
        public TimeSpan relayInactiveStopTime;          // Stop time of inactive period

        public int sensorID;
        public string adminPasswordHash;

        public int operatingMode;                       // Z to operating state
        public float siteCorrection;                     // x1000

        /// <summary>
        /// Returns the outermost range for the model in BTDModel.Model: dRange for BTD-200, fdRange
        /// for any other value, including NotSet. If fdRange holds the BTD-300 default, this gives
        /// 5556 dam.
        /// </summary>
        public int OuterRange
        {
            get
            {
                if (BTDModel.Model == BTDModel.SensorModels.BTD200)
                {
                    return dRange;
                }
                return fdRange;
            }
        }
        public bool DfFitted
        {
           get
           {
              // Tests bit 7 (value 128) of configFlags; the other bits don't affect the result.
              return ((configFlags & 128) != 0);
           }
        }
    
    }
}

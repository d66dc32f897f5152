using System.Configuration;

namespace VoyageWPF.Properties
{
    /// <summary>
    /// The program's settings, read from App.config (userSettings); the defaults stand below.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        /// <summary>On: the schedule editor opens; off: the comparison window.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool EditMode
        {
            get { return (bool)this["EditMode"]; }
            set { this["EditMode"] = value; }
        }

        /// <summary>Seconds a point stays on a new schedule's timeline.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("60")]
        public int DefaultCrossPointRange
        {
            get { return (int)this["DefaultCrossPointRange"]; }
            set { this["DefaultCrossPointRange"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsShowMarkId
        {
            get { return (bool)this["IsShowMarkId"]; }
            set { this["IsShowMarkId"] = value; }
        }

        /// <summary>The share of a facility's marks among recorded events above which they are taken as its.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("0.5")]
        public double PrababilityCoef
        {
            get { return (double)this["PrababilityCoef"]; }
            set { this["PrababilityCoef"] = value; }
        }
    }
}

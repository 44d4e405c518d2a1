/*
 * Exposes typed application settings stored as name/value rows in a single config table. Every
 * property getter reads through GetSettingValue, which can keep the raw result in a per-instance
 * dictionary and substitutes the property's default when the result is null or DBNull. The getter
 * then converts that value with Convert. Every setter writes through a SaveSettingValue overload
 * that upserts the row and then refreshes the dictionary. A property's getter and setter must pass
 * the same cachable flag, because a cached read never goes back to the table. Default() hands out
 * one shared instance until RemoveDefaultInstance disposes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using com.ralletro.sw.elmelin.data.exceptions;

namespace com.ralletro.sw.elmelin.data
{
    public class SettingsData : SettingsAccessBase
    {
        public const string DEFAULT_CULTURE = "en-GB";

        private static SettingsData _defaultInstance;

        /// <summary>
        /// Keys are setting names. Each value is whatever was last read or saved for a cachable
        /// setting: a query result (possibly null or DBNull), a string, or a boxed double from the
        /// double overload. The cache lives only as long as this instance, so writes made through
        /// another instance are not seen here.
        /// </summary>
        Dictionary<string, object> _cache = new Dictionary<string, object>();

        public SettingsData(){}

        #region configurable attributes

        /// <summary>
        /// Static flag shared by all instances. EnsureSettings creates the config table only when
        /// it is true.
        /// </summary>
        public static bool IsRuntime { get; set; }

        #region core mobile application config

        /// <summary>
        /// Booleans are written as "True" or "False" by ToString and read back by
        /// Convert.ToBoolean, which accepts either case. An absent row yields the default, false
        /// here.
        /// </summary>
        public bool IsRegistered
        {
            get
            {
                return Convert.ToBoolean(GetSettingValue("IsRegistered", false, false));
            }
            set
            {
                SaveSettingValue("IsRegistered", value.ToString(), false);
            }
        }

        public bool DoesLocationIDForAssetExist
        {
            get
            {
                 return Convert.ToBoolean(GetSettingValue("DoesLocationIDForAssetExist", false, false));
            }
            set
            {
                 SaveSettingValue("DoesLocationIDForAssetExist", value.ToString(), false);
            }
        }

        public bool DoesLocationIDForNewLocationExist
        {
            get
            {
                return Convert.ToBoolean(GetSettingValue("DoesLocationIDForNewLocationExist", false, false));
            }
            set
            {
                SaveSettingValue("DoesLocationIDForNewLocationExist", value.ToString(), false);
            }
        }

        public bool DoesAssetTypeExist
        {
            get
            {
                return Convert.ToBoolean(GetSettingValue("DoesAssetTypeExist", false, false));
            }
            set
            {
                SaveSettingValue("DoesAssetTypeExist", value.ToString(), false);
            }
        }

        /// <summary>
        /// There is no long overload of SaveSettingValue, so value widens to double and takes the
        /// invariant-culture path. The getter returns long.MaxValue when the row is absent. The
        /// catch also returns it when the stored value cannot be converted, e.g. non-numeric text
        /// or a number beyond the long range.
        /// </summary>
        public long LastLocationIDForNewLocation
        {
            get
            {
                try
                {
                    return Convert.ToInt64(GetSettingValue("LastLocationIDForNewLocation", true, long.MaxValue));
                }
                catch (Exception)
                {
                    return long.MaxValue;
                }
            }
            set
            {
                SaveSettingValue("LastLocationIDForNewLocation", value, true);
            }
        }

        public long LastLocationIDForAsset
        {
            get
            {
                try
                {
                    return Convert.ToInt64(GetSettingValue("LastLocationIDForAsset", true, long.MaxValue));
                }
                catch (Exception)
                {
                    return long.MaxValue;
                }
            }
            set
            {
                SaveSettingValue("LastLocationIDForAsset", value, true);
            }
        }

        public long LastAssetTypeID
        {
            get
            {
                try
                {
                    return Convert.ToInt64(GetSettingValue("LastAssetTypeID", true, long.MaxValue));
                }
                catch (Exception)
                {
                    return long.MaxValue;
                }
            }
            set
            {
                SaveSettingValue("LastAssetTypeID", value, true);
            }
        }

        /// <summary>
        /// Reads as true when absent, and both the read and the write use the cache.
        /// </summary>
        public bool assetAdditionAllowed
        {
            get
            {
                return Convert.ToBoolean(GetSettingValue("assetAdditionAllowed", true, true));
            }
            set
            {
                SaveSettingValue("assetAdditionAllowed", value.ToString(), true);
            }
        }

        public string lastLoggedInUser
        {
            get { return GetSettingValue("lastLoggedInUser", true, string.Empty).ToString(); }
            set { SaveSettingValue("lastLoggedInUser", value, true); }
        }

        public bool documentUploadAllowed
        {
            get
            {
                return Convert.ToBoolean(GetSettingValue("documentUploadAllowed", true, true));
            }
            set
            {
                SaveSettingValue("documentUploadAllowed", value.ToString(), true);
            }
        }

        /// <summary>
        /// Unlike the flags above it, an absent row reads as true here. Neither the read nor the
        /// write is cached.
        /// </summary>
        public bool UseSSL
        {
            get
            {
                return Convert.ToBoolean(GetSettingValue("UseSSL", false, true));
            }
            set
            {
                SaveSettingValue("UseSSL", value.ToString(), false);
            }
        }
      
        /// <summary>
        /// With no stored row the default is the current CultureInfo, whose ToString gives its
        /// name, e.g. "en-GB".
        /// </summary>
        public string Culture
        {
            get
            { return GetSettingValue("Culture", true, CultureInfo.CurrentCulture).ToString(); }
            set { SaveSettingValue("Culture", value, true); }
        }

        #endregion

        #region merlin communication config

        public bool IsLocationUser
        {
            get { return Convert.ToBoolean(GetSettingValue("IsLocationUser", true, false)); }
            set { SaveSettingValue("IsLocationUser", value.ToString(), true); }
        }

        public string ProbePort
        {
            get { return GetSettingValue("ProbePort", true, "n/a").ToString(); }
            set { SaveSettingValue("ProbePort", value, true); }
           
        }
        
        public long TORLANORProbeAddress
        {
            get
            {
                try
                {
                    return Convert.ToInt64(GetSettingValue("TORLANORProbeAddress", true, long.MaxValue));
                }
                catch (Exception)
                {
                    return long.MaxValue;
                }
            }
            set
            {
                SaveSettingValue("TORLANORProbeAddress", value, true);
            }
        }

        /// <summary>
        /// Unlike the long properties, this getter has no try/catch, so an unconvertible stored
        /// value throws. An absent row reads as double.MaxValue.
        /// </summary>
        public double ProbeOffset
        {
            get { return Convert.ToDouble(GetSettingValue("ProbeOffset", true, double.MaxValue)); }
            set { SaveSettingValue("ProbeOffset", value, true); }
        }

        public string TaskDisplayMode
        {
            // The int default 2 comes back as the string "2".
            get { return GetSettingValue("TaskDisplayMode", true, 2).ToString(); }
            set { SaveSettingValue("TaskDisplayMode", value, true); }
        }

        public string IgnoreVersion
        {
            get
            {
                return GetSettingValue("IgnoreVersion", false, "0.0.0.0").ToString();
            }
            set
            {
                SaveSettingValue("IgnoreVersion", value, false);
            }
        }

        #endregion

        #region schedule config

        public string UploadFolderPath
        {
            get
            {
                return GetSettingValue("UploadFolderPath", false, string.Empty).ToString();
            }
            set
            {
                SaveSettingValue("UploadFolderPath", value, false);

            }
        }

        public string FindAssetAssetType
        {
            get
            {
                return GetSettingValue("FindAssetAssetType", false, "0").ToString();
            }
            set
            {
                SaveSettingValue("FindAssetAssetType", value, false);
            }
        }

        public string FindAssetLocations
        {
            get
            {
                return GetSettingValue("FindAssetLocations", false, string.Empty).ToString();
            }
            set
            {
                SaveSettingValue("FindAssetLocations", value, false);
            }
        }

        public DateTime ScheduleStart
        {
            get
            {
                // DateTime values are written with the current culture's ToString and parsed by
                // Convert.ToDateTime under the current culture, so a round trip needs the same
                // culture both times. An absent row gives today at midnight.
                return Convert.ToDateTime(GetSettingValue("ScheduleStart", false, DateTime.Today.ToString()).ToString());
            }
            set
            {
                SaveSettingValue("ScheduleStart", value.ToString(), false);
            }
        }

        public DateTime ScheduleEnd
        {
            get
            {
                return Convert.ToDateTime(GetSettingValue("ScheduleEnd", false, DateTime.Today.ToString()).ToString());
            }
            set
            {
                SaveSettingValue("ScheduleEnd", value.ToString(), false);
            }
        }

        /// <summary>
        /// The row key is IncTol, not the property name.
        /// </summary>
        public bool IncludeInToleranceSchedule
        {
            get
            {
                return Convert.ToBoolean(GetSettingValue("IncTol", false, false));
            }
            set
            {
                SaveSettingValue("IncTol", value.ToString(), false);
            }
        }

        #endregion

        #region overlay task schedule navigation config

        public DateTime ScheduleListDate
        {
            get
            {
                return Convert.ToDateTime(GetSettingValue("scheduleDate", false, DateTime.Today.ToString()).ToString());
            }
            set
            {
                SaveSettingValue("scheduleDate", value.ToString(), false);
            }
        }

        public bool ScheduleInUse
        {
            get
            {
                return Convert.ToBoolean(GetSettingValue("scheduleInUse", false, false));
            }
            set
            {
                SaveSettingValue("scheduleInUse", value.ToString(), false);
            }
        }

        public string FullLastNodePath
        {
            // An absent row reads as the literal text "NULL", not a null reference.
            get { return Convert.ToString(GetSettingValue("fullLastNodePath", false , "NULL").ToString()); }
            set { SaveSettingValue("fullLastNodePath", value.ToString(), false); }
        }

        public long LastScheduleLocationViewed
        {
            get
            {
                try
                {
                    // Kept under the key lastLocationId, with the same long handling as
                    // LastAssetTypeID.
                    return Convert.ToInt64(GetSettingValue("lastLocationId", true, long.MaxValue));
                }
                catch (Exception)
                {
                    return long.MaxValue;
                }
            }
            set
            {
                SaveSettingValue("lastLocationId", value, true);
            }
        }
        #endregion

        #endregion setup

        #region override

        protected override void EnsureSettings()
        {
            base.EnsureSettings();

            // The base checks run first. The table is created only at runtime and only when it is
            // missing, so repeated calls do not try to create it twice.
            if (IsRuntime && !TableExists("config"))
            {
                CreateConfigTable();
            }
        }

        private void CreateConfigTable()
        {
            // Making configName the PRIMARY KEY is what lets the REPLACE INTO in SaveSettingValue
            // overwrite a setting instead of adding a duplicate row.
            ExecuteNonQuery("CREATE TABLE 'config' ('configName' VARCHAR, configValue VARCHAR, PRIMARY KEY('configName'))");
        }

        #endregion

        #region private methods

        private object GetSettingValue(string settingName)
        {
            return GetSettingValue(settingName, false);
        }

        /// <summary>
        /// Reads a setting's raw value. A cachable name is queried only on its first read. That
        /// first result is stored even when it is null or DBNull, so a setting missing at first
        /// read keeps reading as missing until it is saved through this instance.
        /// </summary>
        private object GetSettingValue(string settingName, bool cachable)
        {
            object theValue = null;

            if (cachable && _cache.ContainsKey(settingName))
            {
                theValue = _cache[settingName];
            }
            else
            {
                theValue = ExecuteScalar(string.Format("SELECT configValue FROM config WHERE configName = '{0}'", settingName));
                if (cachable)
                {
                    // Add cannot meet a duplicate key here, because this branch runs only when the
                    // key was absent or caching is off.
                    _cache.Add(settingName, theValue);
                }
            }

            return theValue;
        }

        private object GetSettingValue(string settingName, object defaultValue)
        {
            return GetSettingValue(settingName, false, defaultValue);
        }

        /// <summary>
        /// Every property getter uses this overload. Null and DBNull both count as absent, so
        /// callers see their default: LastAssetTypeID, for example, gets long.MaxValue when no row
        /// exists.
        /// </summary>
        private object GetSettingValue(string settingName, bool cachable, object defaultValue)
        {
            object theValue = GetSettingValue(settingName, cachable);

            if (theValue is DBNull || theValue == null)
            {
                theValue = defaultValue;
            }

            return theValue;
        }

        private void SaveSettingValue(string settingName, string settingValue)
        {
            SaveSettingValue(settingName, settingValue, false);
        }

        /// <summary>
        /// Saves a string value, passing both the name and the value as command parameters.
        /// </summary>
        private void SaveSettingValue(string settingName, string settingValue, bool cachable)
        {
            IDbCommand command =
                GetCommand("REPLACE INTO config (configName, configValue) VALUES(@cName, @cValue)");

            command.Parameters.Add(GetParameter("@cName", settingName));
            command.Parameters.Add(GetParameter("@cValue", settingValue));

            // The cache is updated only after this write returns, so a write that throws leaves
            // the cached value unchanged.
            ExecuteNonQuery(command);

            if (cachable)
            {
                if (_cache.ContainsKey(settingName))
                {
                    // Overwriting the entry keeps later cachable reads in step with the value just
                    // saved.
                    _cache[settingName] = settingValue;
                }
                else
                {
                    _cache.Add(settingName, settingValue);
                }
            }
        }

        /// <summary>
        /// The value is formatted into the SQL literal with the invariant culture, so 1.5 is
        /// stored as '1.5' whatever the device culture. The long setters also arrive here.
        /// </summary>
        private void SaveSettingValue(string settingName, double settingValue, bool cachable)
        {
            //double needs to be saved using the double format as using the parameter will
            //result in saving the double as a string which meand it is not always
            //called as a double

            IDbCommand command =
                GetCommand(string.Format(System.Globalization.CultureInfo.InvariantCulture, "REPLACE INTO config (configName, configValue) VALUES(@cName, '{0}')", settingValue));

            // Only the name is a parameter. The number is already embedded in the command text.
            command.Parameters.Add(GetParameter("@cName", settingName));

            ExecuteNonQuery(command);

            if (cachable)
            {
                if (_cache.ContainsKey(settingName))
                {
                    // The cache holds the double itself, not its text, so a cached long property
                    // is later converted from a double by Convert.ToInt64. For example, saving 42L
                    // caches 42.0, which reads back as 42.
                    _cache[settingName] = settingValue;
                }
                else
                {
                    _cache.Add(settingName, settingValue);
                }
            }
        }

        #endregion

        /// <summary>
        /// Creates the shared instance on the first call and returns that same object until
        /// RemoveDefaultInstance clears it.
        /// </summary>
        public static SettingsData Default()
        {
            if (_defaultInstance == null)
            {
                _defaultInstance = new SettingsData();
            }

            return _defaultInstance;
        }

        /// <summary>
        /// Requires the shared instance to exist, because Dispose is called on it directly. The
        /// next Default() call then builds a fresh instance with an empty cache.
        /// </summary>
        public static void RemoveDefaultInstance()
        {
            _defaultInstance.Dispose();
            _defaultInstance = null;
        }
    }
}

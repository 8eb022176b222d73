/*
 * Builds the device identifiers for IDeviceIdentification: a stored UDID, the IMEI, the Android id
 * and the build serial. The UDID is made once and kept in app settings. It takes its source from
 * the serial number, else the Android id, else a stored GUID, scrambles the hex digits, and
 * prefixes one character naming the source. The IMEI is cached in a field after the first
 * successful read.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Telephony;
using SF.Common.Env;
using Core.Utils;
using BRITEVEX.Contracts.Settings;

namespace BRITEVEX.XA.Common
{
    public class AndroidIdService : IIdService
    {
        protected static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("IdService");

        /// <summary>
        /// Source values equal to these constants are rejected as UDID sources.
        /// </summary>
        private const string BLACK_LIST_SERIAL_NUMBER = "0123456789abcdef";
        private const string BLACK_LIST_ANDRID_ID = "9774d56d682e549c";
        private const string SERIAL_NO = "1";
        private const string ANDROID_ID = "2";
        private const string GENERATED_ID = "3";

        private readonly IDeviceInfo _deviceInfo;
        protected readonly Context Context;
        private readonly IAppSettings _appSettings;
        private string _imei;

        public AndroidIdService(Context context, IDeviceInfo deviceInfo, IAppSettings appSettings)
        {
            _appSettings = appSettings;
            Context = context;
            _deviceInfo = deviceInfo;
        }

        /// <summary>
        /// All work is synchronous; the returned task is already complete.
        /// </summary>
        public virtual Task FillIdentificationAsync(IDeviceIdentification identification)
        {
            identification.Udid = GetUdid();
            // OUid and IMEI receive the same value, which is null when the IMEI cannot be read.
            identification.OUid = identification.IMEI = GetImei();
            identification.AndroidId = _deviceInfo.DeviceUniqueIdentifier;
            identification.SerialNumber = Build.Serial;

            return TaskUtils.CompletedTask;
        }

        public string GetImei()
        {
            // Only a non-null IMEI is cached, so a denied or missing read is retried on the next
            // call.
            if (_imei == null)
                if (Context.GetSystemService(Context.TelephonyService) is TelephonyManager manager)
                    try
                    {
                        _imei = manager.DeviceId;
                    }
                    catch (Java.Lang.SecurityException ex)
                    {
                        Log.Warn("Could not get device id, access denied", ex);
                    }

            return _imei;
        }

        private string GetUdid()
        {
            // Once a UDID is stored, later calls return it unchanged, even if the serial or
            // Android id changes.
            if (_appSettings.Udid.Value == null)
            {
                string uuid;
                string newUdid;
                string androidId = Settings.Secure.GetString(Context.ContentResolver, Settings.Secure.AndroidId);
                var serialNumber = Build.Serial;
                // The serial is compared to the rejected constant after lowercasing; the Android
                // id below is compared as is. Each source must be at least 10 characters long.
                if (!string.IsNullOrEmpty(serialNumber) && serialNumber.Length >= 10 &&
                    serialNumber.ToLower() != BLACK_LIST_SERIAL_NUMBER)
                {
                    newUdid = EncryptUDID(serialNumber);
                    uuid = SERIAL_NO + newUdid;
                }
                else if (!string.IsNullOrEmpty(androidId) && androidId.Length >= 10 &&
                         androidId != BLACK_LIST_ANDRID_ID)
                {
                    newUdid = EncryptUDID(androidId);
                    uuid = ANDROID_ID + newUdid;
                }
                else
                {
                    newUdid = EncryptUDID(_appSettings.Guid);
                    uuid = GENERATED_ID + newUdid;
                }

                _appSettings.Udid.Value = uuid;
            }

            return _appSettings.Udid;
        }

        /// <summary>
        /// Each hex digit is shifted by its position, masked to four bits and has its bit pairs
        /// rearranged, so each input digit yields exactly one output hex digit; other characters
        /// pass through uppercased. For example '0' at index 0 becomes 6, and 'A' at index 1
        /// becomes 11, then 8.
        /// </summary>
        private string EncryptUDID(string value)
        {
            StringBuilder newValue = new StringBuilder();
            value = value.ToUpper();
            for (int i = 0; i < value.Length; i++)
            {
                char ch = value[i];
                if ((ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'F'))
                {
                    int val = int.Parse(ch.ToString(), System.Globalization.NumberStyles.HexNumber);

                    // Addition binds tighter than &, so this is (val + i) & 15, keeping the result
                    // in 0 to 15.
                    val = val + i & 15;
                    val = (val >> 2 ^ 2) | ((val & 3 ^ 1) << 2);
                    string s2 = val.ToString("X");
                    newValue.Append(s2.ToUpper());
                    continue;
                }

                newValue.Append(char.ToUpper(ch));
            }

            return newValue.ToString();
        }

        /// <summary>
        /// The footprint is the UDID in the form "udid=&lt;value&gt;", which creates and stores the
        /// UDID if none exists yet.
        /// </summary>
        public string CalculateFootprint()
        {
            return "udid=" + GetUdid();
        }
    }
}

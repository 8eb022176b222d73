/*
 * Base for IDFA services that turns the feature on for a percentage of devices, using a value from
 * dynamic config and a hash of the stored device guid.
 */
using System;
using DynamicConfig;
using BRITEVEX.Contracts.Settings;
using XLog;

namespace BRITEVEX.Idfa.Service
{
    public abstract class IdfaServiceBase : IIdfaService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(IdfaServiceBase));
        protected readonly bool IdfaRequestEnabledConfig;

        public abstract bool IdfaDialogAvailabel { get; }

        public abstract Model.IdfaStatus Status { get; }

        public abstract System.Threading.Tasks.Task ShowIdfaRequestDialog();

        /// <summary>
        /// The decision is made once, at construction, so a config change takes effect only for
        /// instances created later.
        /// </summary>
        public IdfaServiceBase(IDynamicConfig dynamicConfig, IAppSettings appSettings)
        {
            var configEnableThreshold = dynamicConfig.Get<int>("idfa:request_enabled_percentage");
            var deviceIdHash = appSettings.Guid.Value.GetHashCode();
            IdfaRequestEnabledConfig = CheckAvailability(configEnableThreshold, deviceIdHash);
            Log.Info($"Idfa functionality enabled - {IdfaRequestEnabledConfig}");
        }

        /// <summary>
        /// Maps the hash to a bucket from 0 to 99 and enables the feature when the bucket is below
        /// the percentage. For example, hash -1234 gives -34, which becomes bucket 34; it is
        /// enabled at 50 and disabled at 30. A percentage of 0 or below disables every device, and
        /// 100 enables all. Taking the remainder before Math.Abs keeps the value within ±99, so
        /// int.MinValue cannot reach Math.Abs.
        /// </summary>
        private bool CheckAvailability(int percentage, int deviceHash)
        {
            var deviceHashPercentage = Math.Abs(deviceHash % 100);
            return percentage > 0 && deviceHashPercentage < percentage;
        }

        public virtual bool IdfaRequestEnabled => IdfaRequestEnabledConfig;
    }
}

using SF.Common.Env;

namespace BRITEVEX.Machines.Contracts.Operations
{
    /// <summary>Sharing is available when the device can share to other apps.</summary>
    public class SharingAvailabilityProvider : ISharingAvailabilityProvider
    {
        private readonly IShareCommunicator _shareCommunicator;

        public SharingAvailabilityProvider(IShareCommunicator shareCommunicator)
        {
            _shareCommunicator = shareCommunicator;
        }

        public bool IsSharingAvailable => _shareCommunicator.CanShare;
    }
}

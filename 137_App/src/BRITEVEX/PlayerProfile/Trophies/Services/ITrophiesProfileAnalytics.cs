namespace BRITEVEX.PlayerProfile.Trophies.Services
{
    /// <summary>The analytics events of the trophies page's taps.</summary>
    public interface ITrophiesProfileAnalytics
    {
        void SendMachineClicked(int machineId);
        void SendInfoClicked();
        void SendSpinNowClicked();
    }
}

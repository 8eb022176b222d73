/*
 * Stores push notification state as an enabled flag, the opposite sense of the DTO's disabled
 * flag.
 */
namespace BRITEVEX.CasinoGuard.Model
{
    public class CasinoGuardUserSettingsModel
    {
        public readonly bool PushNotificationsEnabled;

        public CasinoGuardUserSettingsModel(bool pushNotificationsEnabled)
        {
            PushNotificationsEnabled = pushNotificationsEnabled;
        }
    }
}

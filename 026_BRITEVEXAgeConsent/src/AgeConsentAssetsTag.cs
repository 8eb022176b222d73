/*
 * Holds the asset tag string that the age consent controller passes to the remote assets handler.
 */
namespace BRITEVEX.AgeConsent
{
    public class AgeConsentAssetsTag
    {
        public static string AgeConsentPopup = "age_consent_popup";
    }
}

/*
 * Holds the server's answer on whether the user must give consent.
 */
namespace BRITEVEX.GeneralDataProtectionRegulation.Dto
{
    public class ConsentStatusDto
    {
        public bool consentRequired;
    }
}

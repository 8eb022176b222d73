/*
 * Server display options for a chase, with the scroll direction sent as a string.
 */
namespace BRITEVEX.XHunt.Common.Service.Dto
{
    public class XHuntClientInfoDto
    {
        public bool showTriggerScreen;
        public bool hidePaymentScreen;
        public string scrollDir;
    }
}

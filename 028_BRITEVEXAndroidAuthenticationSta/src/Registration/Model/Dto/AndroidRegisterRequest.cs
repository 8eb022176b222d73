/*
 * Carries the device identifiers and client type name that are serialized as the JSON body of
 * Android registration and connect calls.
 */
namespace BRITEVEX.Android.Authentication.Standalone.Registration.Model.Dto
{
    public class AndroidRegisterRequest
    {
        public string clientTypeName;
        public string udid;
        public string odid;
        public string guid;
        public string androidId;
        public string serialNumber;
        public string idForAdvertiser;
    }
}

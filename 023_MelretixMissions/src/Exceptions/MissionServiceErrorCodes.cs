/*
 * Integer error-code constants for the missions service, with Unspecified at zero.
 */
namespace Melretix.Missions.Exceptions
{
    public static class MissionServiceErrorCodes
    {
        public const int Unspecified        = 0;
        public const int InvalidResponseData = 10;
    }
}

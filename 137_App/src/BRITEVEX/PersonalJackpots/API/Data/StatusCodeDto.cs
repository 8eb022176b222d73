/*
 * Reasons a personal jackpot component key failed, as ErrorInfoDto.StatusCode reports them.
 */
namespace BRITEVEX.PersonalJackpots.API.Data
{
    public enum StatusCodeDto
    {
        ReceivedDataError,
        KeyAlreadyExist,
        KeyNotExist,
        ServiceNotAvailable,
        ServiceWrongResponce,
        WrongWonData
    }
}

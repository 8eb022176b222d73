/*
 * Two request states: Processing (0) and Declined (1).
 */
namespace Vkontakte.DTOs.Output
{
    public enum RequestStatus
    {
        Processing = 0,
        Declined = 1
    }
}

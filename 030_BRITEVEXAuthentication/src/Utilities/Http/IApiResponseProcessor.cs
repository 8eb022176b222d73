/*
 * Declares unwrapping an ApiResponse into its response DTO type.
 */
using ApiCommunication.Network;

namespace BRITEVEX.Authentication.Utilities.Http
{
    public interface IApiResponseProcessor<TResponseDto>
    {
        TResponseDto ProcessResponse(ApiResponse<TResponseDto> response);
    }
}

/*
 * Processes me responses with the inherited response processors, reading the server code from the
 * reply's code field.
 */
using BRITEVEX.Authentication.Login.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Login
{
    public class MeResponseProcessor : BaseLoginAndRefreshResponseProcessor<MeResponse>, IMeResponseProcessor
    {
        protected override IHttpResponseProcessor<MeResponse>[] ResponseProcessors => _responseProcessors;

        /// <summary>
        /// Returns 0 when the DTO is null, when its code is empty, or when the code is not an
        /// integer, since TryParse leaves 0 on failure; for example "403" gives 403.
        /// </summary>
        protected override int GetServerCodeFromResponse(MeResponse dto)
        {
            var serverCode = 0;
            if (dto != null && !string.IsNullOrEmpty(dto.code))
            {
                int.TryParse(dto.code, out serverCode);
            }

            return serverCode;
        }
    }
}

/*
 * Processes refresh responses with the inherited response processors, reading the server code from
 * the reply's code field.
 */
using BRITEVEX.Authentication.Login.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Login
{
    public class RefreshResponseProcessor : BaseLoginAndRefreshResponseProcessor<RefreshResponse>, IRefreshResponseProcessor
    {
        protected override IHttpResponseProcessor<RefreshResponse>[] ResponseProcessors => _responseProcessors;

        /// <summary>
        /// A missing or unparsable code gives 0; for example "abc" gives 0 and "500" gives 500.
        /// </summary>
        protected override int GetServerCodeFromResponse(RefreshResponse dto)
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

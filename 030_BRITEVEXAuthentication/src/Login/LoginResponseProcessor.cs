/*
 * Reads the login server code from the string code field and dispatches on the shared table.
 */
using BRITEVEX.Authentication.Login.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Login
{
  public class LoginResponseProcessor : BaseLoginAndRefreshResponseProcessor<LoginResponse>, ILoginResponseProcessor
  {
    protected override IHttpResponseProcessor<LoginResponse>[] ResponseProcessors => _responseProcessors;

    /// <summary>
    /// A null DTO, an empty code or non-numeric text all give 0, the Ok code.
    /// </summary>
    protected override int GetServerCodeFromResponse(LoginResponse dto)
    {
      var result = 0;
      if (dto != null && !string.IsNullOrEmpty(dto.code))
      {
        int.TryParse(dto.code, out result);
      }

      return result;
    }
  }
}

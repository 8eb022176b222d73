/*
 * Turns the HTTP response of the Apple Sign In registration call into a RegisterResponse or an
 * exception. It gives the base ApiResponseProcessor a server code read from the response body and
 * an array of handlers. Each handler pairs a test on the HTTP status and server code with either
 * returning the body data or throwing a typed exception. The array ends with a
 * MismatchingContractResponseProcessor.
 */
using System.Net;
using BRITEVEX.Authentication.AppleSignIn.Registration.Model.Dto;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.AppleSignIn.Registration
{
	public class AppleSignInRegisterResponseProcessor : ApiResponseProcessor<RegisterResponse>, IAppleSignInRegisterResponseProcessor
	{
		/// <summary>
		/// Server codes are tested together with an HTTP status: 10100, 10101 and 10106 only with
		/// 400, 10102 only with 403, 10999 only with 500, and 0 only with 200.
		/// </summary>
		public static readonly int Ok = 0;
		public static readonly int InvalidRequestParams = 10100;
		public static readonly int TokenHasExpired = 10101;
		public static readonly int UserDoesNotExist = 10106;
		public static readonly int UserIsBlocked = 10102;
		public static readonly int InternalError = 10999;

		private readonly IHttpResponseProcessor<RegisterResponse>[] _responseProcessors;

		protected override IHttpResponseProcessor<RegisterResponse>[] ResponseProcessors
		{
			get { return _responseProcessors; }
		}

		/// <summary>
		/// A null body, an empty code or a non-numeric code all give 0, which equals Ok. For
		/// example, "10101" gives 10101, but "abc" gives 0, so a 200 response with such a body
		/// passes the success test.
		/// </summary>
		protected override int GetServerCodeFromResponse(RegisterResponse dto)
		{
			int serverCode = 0;

			if (dto != null && !string.IsNullOrEmpty(dto.code))
			{
				int.TryParse(dto.code, out serverCode);
			}

			return serverCode;
		}

		public AppleSignInRegisterResponseProcessor()
		{
			// The array is built once per instance. A pair such as 400 with 10102 fails every
			// specific test listed here.
			_responseProcessors = new IHttpResponseProcessor<RegisterResponse>[]
			{
				new SimpleHttpResponseProcessor<RegisterResponse>((statusCode, serverCode) => statusCode == HttpStatusCode.OK && serverCode == Ok,
					httpResponse => httpResponse.GetResultSafe().Data),
				new SimpleHttpResponseProcessor<RegisterResponse>((statusCode, serverCode) =>
								statusCode == HttpStatusCode.BadRequest && serverCode == InvalidRequestParams,
					httpResponse => { throw new ClientErrorException("Invalid request parameters."); }),
				new SimpleHttpResponseProcessor<RegisterResponse>((statusCode, serverCode) =>
								statusCode == HttpStatusCode.BadRequest && serverCode == TokenHasExpired,
					httpResponse => { throw new ClientErrorException("Token has expired."); }),
				new SimpleHttpResponseProcessor<RegisterResponse>((statusCode, serverCode) =>
								statusCode == HttpStatusCode.BadRequest && serverCode == UserDoesNotExist,
					httpResponse => { throw new ClientErrorException("User does not exist."); }),
				new SimpleHttpResponseProcessor<RegisterResponse>((statusCode, serverCode) =>
								statusCode == HttpStatusCode.Forbidden && serverCode == UserIsBlocked,
					httpResponse => { throw new UserIsBlockedException("User is blocked."); }),
				new SimpleHttpResponseProcessor<RegisterResponse>((statusCode, serverCode) =>
								statusCode == HttpStatusCode.InternalServerError && serverCode == InternalError,
					httpResponse => { throw new ServerErrorException("Internal server error."); }),
				new MismatchingContractResponseProcessor<RegisterResponse>()
			};
		}
	}
}

/*
 * Exposes two login host strings, named V1 and V2.
 */
namespace BRITEVEX.Authentication.Login.Api
{
    public interface ILoginHostResolver
    {
        string LoginV1 { get; }

        string LoginV2 { get; }
    }
}

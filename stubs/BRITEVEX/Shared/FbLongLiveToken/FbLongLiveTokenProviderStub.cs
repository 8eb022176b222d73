// Stand-in for BRITEVEX.Shared.FbLongLiveToken (maker's framework, not in the tree): the long-lived token provider contract
// and the stub that 133's AndroidBasicModule registers for it; no caller in the program uses a member of it.
namespace BRITEVEX.Shared.FbLongLiveToken
{
    public interface IFbLongLiveTokenProvider
    {
    }

    public class FbLongLiveTokenProviderStub : IFbLongLiveTokenProvider
    {
    }
}

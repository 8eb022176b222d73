/*
 * Serves IMegaBonusApi with fixed in-memory responses instead of network calls. Each public method
 * builds its payload through a protected virtual factory, which a subclass can override.
 * FakeApiResponse then wraps the payload in an already completed ApiResponse task. Every response
 * carries the same RpcAddress, created once in the constructor.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Core.Functional.LinqExtentions;
using Core.Http;
using BRITEVEX.Bonuses.API.Contracts;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.MegaBonus;
using BRITEVEX.Contracts.Balance;


namespace BRITEVEX.MegaBonus.Api
{
    public class FakeMegaBonusApi : IMegaBonusApi
    {
        private readonly IBalanceProvider _balanceProvider;
        private readonly RpcAddress _fakeRpc;

        public FakeMegaBonusApi(IBalanceProvider balanceProvider)
        {
            _balanceProvider = balanceProvider;
            // The RpcAddress is shared by every response and feeds the HttpRequest built in
            // FakeApiResponse.
            _fakeRpc = new RpcAddress(null, "DummyRpcMethod");
        }

        public Task<ApiResponse<CollectMegaBonusResponse>> CollectMegaBonus(bool isPageLiked, long bonusId, BonusTypeId bonusType)
        {
            return FakeApiResponse(_fakeRpc, CreateCollectMegaBonusResponse(isPageLiked, bonusId, bonusType));
        }


        public Task<ApiResponse<SpinMegaBonusResponse>> SpinMegaBonus(BonusTypeId bonusType)
        {
            return FakeApiResponse(_fakeRpc, CreateSpinMegaBonusResponse(bonusType));
        }

        public Task<ApiResponse<MegaBonusValuesResponse>> GetMegaBonus(BonusTypeId bonusType)
        {
            return FakeApiResponse(_fakeRpc, CreateMegaBonusValuesResponse(bonusType));
        }

        protected virtual CollectMegaBonusResponse CreateCollectMegaBonusResponse(bool isPageLiked, long bonusId, BonusTypeId bonusType)
        {
            // Returns the current display balance with a bonusValue of 0, so collecting leaves the
            // balance as it was. The bonus type is echoed back as its enum name.
            return new CollectMegaBonusResponse() { balance = _balanceProvider.Balance.DisplayBalance, bonusValue = 0, bonusType = bonusType.ToString() };
        }

        protected virtual SpinMegaBonusResponse CreateSpinMegaBonusResponse(BonusTypeId bonusType)
        {
            // totalAmount equals megaBonusAmount plus likeBonusAmount, that is 100 + 50 = 150. The
            // response is the same for every bonusType.
            return new SpinMegaBonusResponse() { megaBonusAmount = 100, likeBonusAmount = 50, totalAmount = 150, winId = 12 };
        }

        protected virtual MegaBonusValuesResponse CreateMegaBonusValuesResponse(BonusTypeId bonusType)
        {
            // Returns 15 segments keyed "0" to "14" with a multiplier of 3. With these values,
            // MegaBonusExtensions.MaxValue in non-real mode would give 5000.
            return new MegaBonusValuesResponse()
            {
                bonusMultiplier = 3,
                segments = new System.Collections.Generic.Dictionary<string, double>
                {
                    { "0",250 }, { "1", 400 }, { "2",600 }, { "3", 5000 }, { "4",5000 }, { "5",400 }, { "6",600 }, { "7",1500 }, { "8",300 }, { "9",500 }, { "10",700 }, { "11",5000 }, { "12",300 }, { "13",500 },{ "14",800 }
                }
            };
        }

        /// <summary>
        /// Task.FromResult returns a completed task, so awaiting callers continue synchronously.
        /// The HttpResponse wraps a request built from the address's HttpMethod and RpcMethod, and
        /// UniformResponse carries the payload.
        /// </summary>
        private Task<ApiResponse<T>> FakeApiResponse<T>(RpcAddress rpcAddress, T response)
        {
            return Task.FromResult(new ApiResponse<T>(
                    rpcAddress, new HttpResponse<string>(
                        new HttpRequest(rpcAddress.HttpMethod, rpcAddress.RpcMethod)),
                    new UniformResponse<T>(response)
                ));
        }
    }
}

using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.MfeSlot.API;
using BRITEVEX.MfeSlot.API.Models;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 005's slot status: the status the server answers (read through the program's IRequestConveyor, as 065's
    /// MfeSlotApi reads it) becomes typed data in MfeStatusModel.
    /// </summary>
    [Collection("App")]
    public sealed class MfeSlotApiTests
    {
        [Fact]
        public async Task The_servers_status_text_becomes_the_slot_status()
        {
            using (var server = GameServerStandIn.Start())
            using (var app = TestApp.Start())
            {
                server.Store("mfe/status", "{\"BetValue\":500,\"SlotStatus\":\"RESTORE_ALREADY_OPEN\"}");

                var statusRpc = new RpcAddress(new MfeCommunicator(server.BaseUrl), "mfe/status");
                var dto = await app.Resolve<IRequestConveyor>().MakeRequest<MfeStatusDtoModel>(statusRpc, () => new { guid = "g-1" }, new RequestExecutionParams());
                var status = new MfeStatusModel(dto);

                Assert.Equal(500, status.BetValue);
                Assert.Equal(MfeSlotStatus.RESTORE_ALREADY_OPEN, status.SlotStatus);
            }
        }

        [Theory]
        [InlineData("restore")]
        [InlineData("OPENED")]
        [InlineData("")]
        [InlineData(null)]
        public void Status_text_it_does_not_know_reads_as_NOK(string text)
        {
            Assert.Equal(MfeSlotStatus.NOK, new MfeStatusModel(new MfeStatusDtoModel { BetValue = 1, SlotStatus = text }).SlotStatus);
        }

        /// <summary>The slot status service at the given address, whose answers are the data itself.</summary>
        private class MfeCommunicator : IServerCommunicator
        {
            public MfeCommunicator(string baseUrl)
            {
                BaseUrl = baseUrl;
            }

            public bool SupportsErrorResponse => false;
            public string Name => "Mfe";
            public string BaseUrl { get; }

            public UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate) =>
                new UniformResponse<T>((T)responseDataDelegate(typeof(T)));

            public UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate) =>
                ProcessResponse<T>(responseDataDelegate);
        }
    }
}

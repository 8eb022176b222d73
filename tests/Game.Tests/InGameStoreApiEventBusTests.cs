using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using Xunit;
using PetBookAnswer = BRITEVEX.PetBook.API.Dto.AvailablePageServerIdsDto;
using StoreQuestion = BRITEVEX.InGameStore.Api.EventBus.AvailablePages.AvailablePageServerIdsDto;

namespace Game.Tests
{
    /// <summary>
    /// The store asks the pet book which pages are available ("BRITEVEX.PetBook"/"GetAvailablePageServerIds"): 087's
    /// answer, as the pet book serves it, reaches the store as 058's DTO over the program's bus.
    /// </summary>
    [Collection("App")]
    public sealed class InGameStoreApiEventBusTests
    {
        [Fact]
        public async Task The_pet_books_available_pages_reach_the_store()
        {
            using (var app = TestApp.Start())
            {
                var bus = app.Resolve<IEventBusService>();
                using (bus.SubscribeRequest<UnitSerializable, PetBookAnswer>("BRITEVEX.PetBook", "GetAvailablePageServerIds",
                           (_, token) => Task.FromResult(new PetBookAnswer { AvailablePageServerIds = new[] { "p2" }, PageServerIds = new[] { "p1", "p2", "p3" } })))
                {
                using (var request = bus.PublishRequest<StoreQuestion>("BRITEVEX.PetBook", "GetAvailablePageServerIds"))
                {
                    var answer = await request.Task;

                    Assert.Equal(new[] { "p2" }, answer.AvailablePageServerIds);
                    Assert.Equal(new[] { "p1", "p2", "p3" }, answer.PageServerIds);
                }
                }
            }
        }
    }
}

/*
 * Mirrors page state onto the event bus. Each time the pages controller raises PagesDataUpdated,
 * the current pages and their items are flattened into a PagesDataDto and published as
 * PagesDataUpdated on the BRITEVEX.PetBook channel. The handler is attached in the constructor, so
 * it fires from construction until OnDispose detaches it, whatever the initialize or start state.
 */
using EventBus;
using EventBus.Serializable;
using SF.Common.Controllers.Infra;
using BRITEVEX.PetBook.Contracts;
using BRITEVEX.PetBook.Controllers;
using BRITEVEX.PetBook.Models;
using BRITEVEX.PetBook.Models.BookComponentConfigs;

namespace BRITEVEX.PetBook.BookComponents
{
    public class NotificatorController : BookComponentBase<NotificatorConfig>, IOptionalBookComponent
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        private readonly IPagesController _pagesController;

        public NotificatorController(
            IEventBusPublisher eventBusPublisher,
            IPagesController pagesController)
        {
            _eventBusPublisher = eventBusPublisher;
            _pagesController = pagesController;
            _pagesController.PagesDataUpdated += PagesDataUpdated;
        }

        protected override void OnDispose()
        {
            _pagesController.PagesDataUpdated -= PagesDataUpdated;
        }
        
        /// <summary>
        /// The arrays are sized from the page and item counts up front and filled by index, so the
        /// published order matches the GetPages order. A page with no items publishes an empty
        /// Items array.
        /// </summary>
        void PagesDataUpdated()
        {
            var pageModels = _pagesController.GetPages();
            var pagesDataDto = new PagesDataDto
            {
                PagesData = new PageDataDto[pageModels.Count]
            };
            
            for (var i = 0; i < pageModels.Count; i++)
            {
                var pageModel = pageModels[i];
                var pageData = new PageDataDto
                {
                    PageName = pageModel.PageItemsKey
                };
                
                var pageItemModels = pageModel.GetItems();
                pageData.Items = new PageItemDto[pageItemModels.Count];
                
                for (var j = 0; j < pageItemModels.Count; j++)
                {
                    var itemModel = pageItemModels[j];
                    // State is sent as text taken from its ToString.
                    var itemDto = new PageItemDto
                    {
                        Id = itemModel.ItemServerId,
                        State = itemModel.State.ToString()
                    };
                    pageData.Items[j] = itemDto;
                }
                pagesDataDto.PagesData[i] = pageData;
            }
            
            _eventBusPublisher.SerializeAndPublish("BRITEVEX.PetBook", "PagesDataUpdated",
                pagesDataDto);
        }

    }
}

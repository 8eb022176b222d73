using SF.Common.Controllers.Infra;
using BRITEVEX.PetBook.API.Dto;
using BRITEVEX.PetBook.Contracts;
using BRITEVEX.PetBook.Models;
using BRITEVEX.PetBook.View;
using System;
using System.Collections.Generic;

namespace BRITEVEX.PetBook.Controllers
{
    /// <summary>
    /// Holds the pet book pages and their server data.
    /// </summary>
    public interface IPagesController : IControllerBase, IDisposable
    {
        List<PageModel> GetPages();

        /// <summary>
        /// This event will be called every time (with exceptions below) after the PetBook plays the open animation and cards are recalculated.
        /// Exceptions:
        ///     1) OpenStore
        ///     2) OpenVariantPage
        ///     3) Click on Cover Left Page
        /// 
        /// What updates cause PagesDataUpdated invocation:
        ///     - Initial the PetBook popup opening
        ///     - Success button clicked
        ///     - After selecting a card in Wild case
        ///     
        /// What updates are done in each place
        ///     - Init:
        ///         SetCollectionKeys
        ///         SetPageCompleteCount
        ///         UpdatePagesData
        ///
        ///     - SetCollectionKeys
        ///         When given collections are empty (dirty check)
        ///             isRestoring (ProcessStepOnRestore):
        ///                 SetCollectionsDataRestorable -> OnSetCollectionDataDirty -> UpdateCollectionsSilent<-PageBookPopup
        ///             init:
        ///                 OnSetCollectionDataDirty -> UpdateCollections<-PageBookPopup
        ///         when given collection is not empty
        ///             ApplyCollectionItemAction -> OnApplyCollectionItemActionDone ->
        ///                 _pagesController.SetPageCompleteCount
        ///                     UpdatePagesData -> INVOKE PagesDataUpdated
        ///                 _pagesController.SetCollectionKeys
        ///                     UpdatePagesData -> INVOKE PagesDataUpdated
        ///         -> CastAndProcessStep<-IntegrationController.ProcessOnRestoreAction<-Presentation
        ///     - UpdateCollectionsOnOverride (_collectionService override) (dirty check)
        ///         -> OnSetCollectionDataDirty -> UpdateCollections<-PageBookPopup(init)
        ///                 - SetCollectionKeys
        ///     - SetPageCompleteCount (_petBookCollectionService override) 
        ///         SetCollectionKeys
        ///     - OnPagesDataUpdated
        ///         _pagesController.SetCollectionKeys
        ///         _pagesController.SetPageCompleteCount
        ///         _pagesController.UpdatePagesData
        ///             -> INVOKE PagesDataUpdated 
        ///                 UpdatePagePresenters
        ///     - Success button clicked<-PetBookPopup.CollectClicked
        ///         _pagesController.SetPageCompleteCount
        ///             UpdatePagesData -> INVOKE PagesDataUpdated
        ///         _pagesController.SetCollectionKeys
        ///             UpdatePagesData -> INVOKE PagesDataUpdated
        ///     - After selecting a card in Wild case
        ///             OnApplyCollectionItemActionDone
        ///                 _pagesController.SetPageCompleteCount
        ///                     UpdatePagesData -> INVOKE PagesDataUpdated
        ///                 _pagesController.SetCollectionKeys
        ///                     UpdatePagesData -> INVOKE PagesDataUpdated
        /// </summary>
        event Action PagesDataUpdated;

        /// <summary>
        /// Triggers a pages update, as the event notes above describe.
        /// </summary>
        void SetPageCompleteCount(PageCompleteCountDto[] pageCompleteCount);
        List<string> GetCollectionKeys();
        int GetMinPagesCount();
        int GetEnabledPagesCount();
        /// <summary>
        /// Settable index of the shown page.
        /// </summary>
        int CurrentPageIndex { get; set; }
        List<string> GetEnabledPageServerIds();
        List<string> GetCompletedPagesGuids();
        List<string> GetServerIds();
        /// <summary>
        /// Looks up a page by guid.
        /// </summary>
        PageModel GetPageByGuid(string guid);
        List<DuplicateInfoDto> GetDuplicates();
        /// <summary>
        /// Reloads pages from the popup and raises PagesDataUpdated.
        /// </summary>
        void UpdatePagesData(PetBookPopup popup);
        /// <summary>
        /// Labels grouped by key, each with loot box items.
        /// </summary>
        void SetAdditionalLabels(Dictionary<string, List<LootBoxItemDto>> labelsData);
    }
}

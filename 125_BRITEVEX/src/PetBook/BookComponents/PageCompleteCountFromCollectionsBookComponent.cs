/*
 * Feeds per-page completion counts from one collections set into the pages controller. SetConfig
 * records the set key and registers it with the collection service. On each data update the set
 * with that name is found, and each of its collections becomes a PageCompleteCountDto, with the
 * collection name as PageId and its count as Count, passed to SetPageCompleteCount.
 */
using System.Collections.Generic;
using BRITEVEX.Collections.Api;
using BRITEVEX.Collections.Api.Dto;
using BRITEVEX.PetBook.API.Dto;
using BRITEVEX.PetBook.Controllers;
using BRITEVEX.PetBook.Models.BookComponentConfigs;

namespace BRITEVEX.PetBook.BookComponents
{
	public class PageCompleteCountFromCollectionsBookComponent : BookComponentBase<PageCompleteCountFromCollectionsConfig>, IOptionalBookComponent
	{
		private readonly IPagesController _pagesController;
		private readonly IPetBookCollectionService _collectionService;

		private string _collectionSetKey;

		public PageCompleteCountFromCollectionsBookComponent(IPagesController pagesController, 
															IPetBookCollectionService collectionService)
		{
			_pagesController = pagesController;
			_collectionService = collectionService;
			_collectionService.OnDataUpdated += CollectionsDataUpdated;
		}

		public override void SetConfig(PageCompleteCountFromCollectionsConfig config)
		{
			_collectionSetKey = config.PageCompleteCountKey;
			_collectionService.AddCollectionKey(_collectionSetKey);
			base.SetConfig(config);
		}

		void CollectionsDataUpdated(CollectionsSetDto[] dtos, bool immediately)
		{
			// The handler is attached in the constructor, so an update that arrives before
			// SetConfig, with no key yet, is ignored, as is null data.
			if (dtos == null || string.IsNullOrEmpty(_collectionSetKey))
			{
				return;
			}

			CollectionsSetDto collectionsSet = null;
			foreach (var set in dtos)
			{
				if (set.name == _collectionSetKey)
				{
					collectionsSet = set;
					break;
				}
			}

			// With no set matching the key, nothing is sent, so the counts already set on the
			// pages stay as they are.
			if (collectionsSet == null)
			{
				return;
			}

			var completeCounts = new List<PageCompleteCountDto>();
			foreach (var collection in collectionsSet.collections)
			{
				var pageCompleteCount = new PageCompleteCountDto
				{
					Count = collection.count,
					PageId = collection.name
				};
				completeCounts.Add(pageCompleteCount);
			}
			_pagesController.SetPageCompleteCount(completeCounts.ToArray());
		}

		protected override void OnDispose()
		{
			_collectionService.OnDataUpdated -= CollectionsDataUpdated;
		}
	}
}

/*
 * Holds the page layout settings for the "Pages" component: min and max page counts, items per
 * page, server page ids, key formats for page items, free spins and duplicate counts, and whether
 * pages refresh when the store closes. FromDto copies all of them from the init DTO, and FromMap
 * reads the same names from a raw map.
 */
using System.Collections.Generic;
using BRITEVEX.PetBook.API.Dto;

namespace BRITEVEX.PetBook.Models.BookComponentConfigs
{
	using Registration;

	public class PagesConfig : IBookComponentConfig, IConfig
	{
		public int MinPageCount;
		public int MaxPageCount;
		public int ItemsPerPageCount;
		public string PageItemsKeyFormat;
		public string[] ServerPageIds;
		public string FreeSpinCountKeyFormat;
		public string DuplicateCountKeyFormat;
		public bool IsNeedToUpdatePagesOnStoreClose;

		public string GetComponentName()
		{
			return "Pages";
		}

		public IBookComponentConfig FromDto(PetBookInitDataDto initDataDto)
		{
			MinPageCount = initDataDto.MinPageCount;
			MaxPageCount = initDataDto.MaxPageCount;
			ItemsPerPageCount = initDataDto.ItemsPerPageCount;
			PageItemsKeyFormat = initDataDto.PageItemsKeyFormat;
			ServerPageIds = initDataDto.ServerPageIds;
			FreeSpinCountKeyFormat = initDataDto.FreeSpinCountKeyFormat;
			DuplicateCountKeyFormat = initDataDto.DuplicateCountKeyFormat;
			IsNeedToUpdatePagesOnStoreClose = initDataDto.IsNeedToUpdatePagesOnStoreClose;
			return this;
		}

		public IBookComponentConfig FromMap(IDictionary<string, object> rawData)
		{
			// Every key must be present, ints must be boxed Int32 and bools boxed Boolean, and
			// ServerPageIds must be a real string[] rather than an object[], or the casts throw.
			MinPageCount = (int) rawData["MinPageCount"];
			MaxPageCount = (int) rawData["MaxPageCount"];
			ItemsPerPageCount = (int) rawData["ItemsPerPageCount"];
			PageItemsKeyFormat = (string) rawData["PageItemsKeyFormat"];
			ServerPageIds = (string[]) rawData["ServerPageIds"];
			FreeSpinCountKeyFormat = (string) rawData["FreeSpinCountKeyFormat"];
			DuplicateCountKeyFormat = (string) rawData["DuplicateCountKeyFormat"];
			IsNeedToUpdatePagesOnStoreClose = (bool) rawData["IsNeedToUpdatePagesOnStoreClose"];
			return this;
		}
	}
}

/*
 * Converts asset pack DTOs into pack models and keeps only the items that pass the injected
 * validator. Build maps each DTO through CreatePackModel in order. Each item is dispatched by its
 * numeric type code to a per-type factory, which builds the matching model from the DTO's name and
 * data, validates it, and either adds it to a shared list or logs an error. Invalid and
 * unsupported items are dropped without failing the pack, so a pack can end up with fewer items
 * than its DTO, or with none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utils;
using JetBrains.Annotations;
using Monosyne.Ext;
using BRITEVEX.DynamicAssets.API.Dto;
using XLog;

namespace BRITEVEX.DynamicAssets.Model
{
	[UsedImplicitly]
	public class DynamicAssetsModelBuilder
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DynamicAssetsModelBuilder));
		private readonly DynamicAssetsContentValidator _validator;

		public DynamicAssetsModelBuilder(DynamicAssetsContentValidator validator)
		{
			_validator = validator;
		}

		public DynamicAssetsPackModel[] Build(AssetPackDto[] dtos)
		{
			if (dtos.Length == 0)
			{
				return Array<DynamicAssetsPackModel>.Empty;
			}
			return dtos.Select(CreatePackModel).ToArray();
		}

		public DynamicAssetsPackModel CreatePackModel(AssetPackDto dto)
		{
			// A null or empty data array still yields a pack with this id, holding no items.
			var items = dto.data == null || dto.data.Length == 0
				? Array<DynamicAssetItemModelBase>.Empty
				: CreateItemModels(dto.data);
			return new DynamicAssetsPackModel(dto.id, items);
		}

		private DynamicAssetItemModelBase[] CreateItemModels(IEnumerable<AssetItemDto> dtos)
		{
			var modelList = new List<DynamicAssetItemModelBase>();
			foreach (var dto in dtos)
			{
				// The integer type from the DTO is cast to DynamicAssetsType; any value outside
				// the five handled cases is logged and skipped.
				switch ((DynamicAssetsType)dto.type)
				{
					case DynamicAssetsType.Text:
						CreateTextModel(dto, modelList);
						break;
					case DynamicAssetsType.Image:
						CreateImageModel(dto, modelList);
						break;
					case DynamicAssetsType.Object:
						CreateObjectModel(dto, modelList);
						break;
					case DynamicAssetsType.Video:
						CreateVideoModel(dto, modelList);
						break;
					case DynamicAssetsType.Audio:
						CreateAudioModel(dto, modelList);
						break;
					default:
						Log.Error($"Asset of type {dto.type} doesn't supported");
						break;
				}
			}
			return modelList.ToArray();
		}

		/// <summary>
		/// Every factory follows one pattern: build, validate, add on success, or log with the item
		/// name on failure. The list is the caller's accumulator.
		/// </summary>
		private void CreateObjectModel(AssetItemDto dto, List<DynamicAssetItemModelBase> list)
		{
			var model = new DynamicAssetObjectItemModel(dto.name, dto.data);
			if (_validator.Validate(model))
			{
				list.Add(model);
			}
			else
			{
				Log.Error("Object JSON is not correct for '" + dto.name + "'");
			}
		}

		private void CreateTextModel(AssetItemDto dto, List<DynamicAssetItemModelBase> list)
		{
			var model = new DynamicAssetTextItemModel(dto.name, dto.data);
			if (_validator.Validate(model))
			{
				list.Add(model);
			}
			else
			{
				Log.Error("Text not correct for '" + dto.name + "'");
			}
		}

		private void CreateImageModel(AssetItemDto dto, List<DynamicAssetItemModelBase> list)
		{
			var model = new DynamicAssetImageItemModel(dto.name, dto.data);
			if (_validator.Validate(model))
			{
				list.Add(model);
			}
			else
			{
				Log.Error("Url invalid for '" + dto.name + "'");
			}
		}

		private void CreateVideoModel(AssetItemDto dto, List<DynamicAssetItemModelBase> list)
		{
			var model = new DynamicAssetVideoItemModel(dto.name, dto.data);
			if (_validator.Validate(model))
			{
				list.Add(model);
			}
			else
			{
				Log.Error("Url invalid for '" + dto.name + "'");
			}
		}

		private void CreateAudioModel(AssetItemDto dto, List<DynamicAssetItemModelBase> list)
		{
			var model = new DynamicAssetAudioItemModel(dto.name, dto.data);
			if (_validator.Validate(model))
			{
				list.Add(model);
			}
			else
			{
				Log.Error("Url invalid for '" + dto.name + "'");
			}
		}
	}
}

/*
 * Converts a clan's mascot info DTO into a ClansMascotInfoModel, checks each level, and returns
 * ClansMascotInfoModel.Empty when a required part cannot be used. The DTO needs a non-empty
 * tutorial prefix, a non-null items array and a valid challenge. Single items, states and item
 * configs that fail their checks are skipped with a log entry instead of failing the whole build.
 * Tutorial names are made by appending fixed strings to the DTO's prefix, and state type strings
 * are mapped to accessory types through the injected converter.
 */
using System;
using System.Linq;
using Monosyne.Ext;
using SF.Common.Dto;
using BRITEVEX.ClansMascot.Common.Dto;
using BRITEVEX.ClansMascot.Common.Model;
using XLog;

namespace BRITEVEX.ClansMascot.Common.ModelBuilder
{
	internal class ClansMascotInfoModelBuilder: IClansMascotInfoModelBuilder
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotInfoModelBuilder));

		/// <summary>
		/// Both constants are appended to the DTO's tutorialTypePrefix, so a prefix "abc" gives
		/// "abcclanLobby" and "abcitemPage".
		/// </summary>
		public const  string IntroTutorialNamePrefix   = "clanLobby";
		public const  string ItemPageTutorialNamePrefix = "itemPage";
		private readonly  IClansMascotDtoEnumConverter _converter;

		public ClansMascotInfoModelBuilder (IClansMascotDtoEnumConverter converter)
		{
			_converter = converter;
		}

		public ClansMascotInfoModel BuildModel (ClansMascotInfoDto infoDto,
		                                        string clanId)
		{
			if (!IsMascotInfoDtoValid (infoDto))
			{
				Log.Error ($"Can not build {nameof (ClansMascotInfoModel)} because {nameof (ClansMascotInfoDto)} is invalid");
				return ClansMascotInfoModel.Empty;
			}

			// Null comes back only when infoDto.items is null; an array whose items were all
			// skipped comes back empty and is still accepted.
			var mascotItemsModels = BuildItemsModels (infoDto.items);
			if (mascotItemsModels == null)
			{
				Log.Error ($"Can not build {nameof (ClansMascotInfoModel)} because {nameof (mascotItemsModels)}" +
				           " is null");
				return ClansMascotInfoModel.Empty;
			}

			// The challenge is required, unlike the items: any failure inside
			// BuildMascotChallengeModel comes out as Empty and stops the build.
			var mascotChallengeModel = BuildMascotChallengeModel (infoDto.mascotChallenge);
			if (mascotChallengeModel == ClansMascotChallengeModel.Empty)
			{
				Log.Error ($"Can not build {nameof (ClansMascotInfoModel)} because {nameof (mascotChallengeModel)}" +
				           " is empty");
				return ClansMascotInfoModel.Empty;
			}

			// A missing asset id only logs a warning, and it becomes an empty string so the model
			// never holds null here.
			if (string.IsNullOrEmpty (infoDto.assetId))
				Log.Warn ($"Asset id is empty in {nameof (ClansMascotInfoDto)}.");
			var assetId = infoDto.assetId ?? string.Empty;

			// IsMascotInfoDtoValid already checked that the prefix is non-empty, so both names
			// start with it.
			var introTutorialName    = infoDto.tutorialTypePrefix + IntroTutorialNamePrefix;
			var itemPageTutorialName = infoDto.tutorialTypePrefix + ItemPageTutorialNamePrefix;
			Log.Info ($@"introTutorialName = '{introTutorialName}', itemPageTutorialName = '{itemPageTutorialName}'");

			// The clanId is passed into the model without any check.
			return new ClansMascotInfoModel (introTutorialName, itemPageTutorialName,
			                                 assetId,
			                                 mascotItemsModels, mascotChallengeModel,
			                                 clanId);
		}

		private  bool IsMascotInfoDtoValid (ClansMascotInfoDto infoDto)
		{
			if (infoDto == null)
			{
				Log.Error ($"IsMascotInfoDtoValid == false, because {nameof (infoDto)} == null");
				return false;
			}

			// Only the DTO itself and its prefix are checked here; the items and the challenge are
			// checked while they are built.
			if (string.IsNullOrEmpty (infoDto.tutorialTypePrefix))
			{
				Log.Error ($"IsMascotInfoDtoValid == false, because {nameof (infoDto)}.{nameof (infoDto.tutorialTypePrefix)} IsNullOrEmpty");
				return false;
			}

			return true;
		}

		private  ClansMascotItemsModel[] BuildItemsModels (ClansMascotItemsDto[] mascotItemsDtos)
		{
			if (mascotItemsDtos == null)
			{
				Log.Error ($"Return null because {nameof (mascotItemsDtos)} is null");
				return null;
			}

			// The capacity is the DTO count, which is an upper bound because invalid items are
			// dropped.
			var items = new System.Collections.Generic.List<ClansMascotItemsModel> (mascotItemsDtos.Length);

			foreach (var mascotItemsDto in mascotItemsDtos)
			{
				if (!IsMascotItemsDtoValid (mascotItemsDto))
				{
					Log.Error ("Skipping one mascotItems dto. It is invalid");
					continue;
				}

				// States are built first, because the checks below work on converted types and not
				// on raw strings.
				var statesModels = BuildMascotItemStatesModel (mascotItemsDto.states);
				// An item is kept only if at least one valid state converts to Basic, so an item
				// whose states were all invalid is skipped.
				if (!statesModels.Any(itemStates => itemStates.Type == MascotAccessoryType.Basic))
				{
					Log.Error ("Return null because incorrect itemStates.Type");
					continue;
				}

				// The activeId must match the id of a valid state; for example, activeId "b" with
				// states "a" and "c" drops the item.
				var itemStatesModel = statesModels.FirstOrDefault (itemStates => itemStates.Id == mascotItemsDto.activeId);
				if (itemStatesModel == null)
				{
					Log.Error ($"Return null because {nameof (itemStatesModel)} is null");
					continue;
				}

				// The model keeps every converted state, not just the active one.
				var itemsModel = new ClansMascotItemsModel (mascotItemsDto.activeId, statesModels);
				items.Add (itemsModel);
			}

			return items.ToArray ();
		}

		private  bool IsMascotItemsDtoValid (ClansMascotItemsDto mascotItemsDto)
		{
			if (mascotItemsDto == null)
				return false;

			if (string.IsNullOrEmpty (mascotItemsDto.activeId))
				return false;

			// An empty states array fails here, before any conversion is done.
			if (mascotItemsDto.states.IsNullOrEmpty ())
				return false;

			return true;
		}

		private  ClansMascotItemStatesModel[] BuildMascotItemStatesModel (ClansMascotItemStatesDto[] itemStatesDtos)
		{
			if (itemStatesDtos == null)
			{
				Log.Error ($"Can not build {nameof (ClansMascotItemStatesModel)} because {nameof (itemStatesDtos)}" +
				           " is null");
				// Returns an empty array instead of null, so callers can run LINQ over the result.
				return Array.Empty <ClansMascotItemStatesModel> ();
			}

			var itemsModels = new System.Collections.Generic.List <ClansMascotItemStatesModel> ();

			foreach (var itemStatesDto in itemStatesDtos)
			{
				if (!IsMascotStatesDtoValid (itemStatesDto))
				{
					Log.Error ("Skipping one itemStatesDto dto. It is invalid");
					continue;
				}

				// The type string is non-empty at this point; what an unknown string maps to is
				// decided by the converter.
				var type             = _converter.ConvertToClanMascotAccessoryType (itemStatesDto.type);
				var itemStatesModels = new ClansMascotItemStatesModel (itemStatesDto.id, type);

				itemsModels.Add (itemStatesModels);
			}

			return itemsModels.ToArray ();
		}

		private  bool IsMascotStatesDtoValid (ClansMascotItemStatesDto itemStatesDto)
		{
			if (itemStatesDto == null)
				return false;

			if (string.IsNullOrEmpty (itemStatesDto.id))
				return false;

			if (string.IsNullOrEmpty (itemStatesDto.type))
				return false;

			return true;
		}

		private  ClansMascotChallengeModel BuildMascotChallengeModel (ClansMascotChallengeDto mascotChallengeDto)
		{
			if (mascotChallengeDto == null)
			{
				Log.Error ($"Can not build {nameof (ClansMascotChallengeModel)} because {nameof (mascotChallengeDto)}" +
				           " is null");
				return ClansMascotChallengeModel.Empty;
			}

			if (string.IsNullOrEmpty (mascotChallengeDto.challengeId))
			{
				Log.Error ($"Can not build {nameof (ClansMascotChallengeModel)} because {nameof (mascotChallengeDto)}.{nameof (mascotChallengeDto.challengeId)}" +
				           " is nullOrEmpty");
				return ClansMascotChallengeModel.Empty;
			}

			var itemConfigsModel = BuildItemConfigsModel (mascotChallengeDto.itemConfigs);
			// Fails both when the DTO array was null and when every config was skipped as invalid.
			if (itemConfigsModel.IsNullOrEmpty ())
			{
				Log.Error ($"Can not build {nameof (ClansMascotChallengeModel)} because {nameof (itemConfigsModel)}" +
				           " is nullOrEmpty");
				return ClansMascotChallengeModel.Empty;
			}

			var clansMascotChallengeModel = new ClansMascotChallengeModel (mascotChallengeDto.challengeId, itemConfigsModel);
			return clansMascotChallengeModel;
		}


		private  ClansMascotItemConfigsModel[] BuildItemConfigsModel (ClansMascotItemConfigsDto[] itemConfigsDtos)
		{
			if (itemConfigsDtos == null)
			{
				Log.Error ($"Can not build {nameof (ClansMascotItemConfigsModel)} because {nameof (itemConfigsDtos)}" +
				           " is null");
				// Returns an empty array instead of null, which BuildMascotChallengeModel treats
				// as a failure.
				return Array.Empty <ClansMascotItemConfigsModel> ();
			}

			var itemsModels = new System.Collections.Generic.List <ClansMascotItemConfigsModel> (itemConfigsDtos.Length);
			foreach (var itemConfigDto in itemConfigsDtos)
			{
				if (!IsItemConfigDtoValid (itemConfigDto))
				{
					Log.Error ("Skipping one itemConfigs dto. It is invalid");
					continue;
				}

				var model = new ClansMascotItemConfigsModel (itemConfigDto.milestoneId, itemConfigDto.itemId);
				itemsModels.Add (model);
			}

			return itemsModels.ToArray ();
		}

		private  bool IsItemConfigDtoValid (ClansMascotItemConfigsDto itemConfig)
		{
			if (itemConfig == null)
				return false;

			if (string.IsNullOrEmpty (itemConfig.itemId))
				return false;

			// Milestone ids must be positive, so a config with 0 or a negative id is skipped.
			if (itemConfig.milestoneId <= 0)
				return false;

			return true;
		}
	}
}

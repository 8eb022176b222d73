/*
 * Builds the roaming-wild model from a spin response. It keeps only "MOVING_ICON" feature triggers
 * with the configured trigger id and the RoamingWild win type, and reads their move values. Each
 * move's linear from and to positions are converted into reel locations by matching them against
 * the response icons, and the icon id is mapped to a multiplier. A move whose start position has
 * no matching icon is dropped. The same model object is returned as the view DTO.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.RoamingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.RoamingWild
{
	public class RoamingWildDataBuilder : FeatureDataBuilderBase
	{
		/// <summary>
		/// Maps an icon id to its multiplier. The indexer lookup throws KeyNotFoundException for an
		/// id that is not in the map.
		/// </summary>
		protected readonly Dictionary<int, int> WildMultipliersMap;
		protected readonly int MovingIconTriggerId;

		public RoamingWildDataBuilder(Dictionary<int, int> wildMultipliersMap, int movingIconTriggerId)
		{
			WildMultipliersMap = wildMultipliersMap;
			MovingIconTriggerId = movingIconTriggerId;
		}

		public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
		{
			var nreMovingIcons = featureContext.CurrentResponse
				.FeaturesTrigger.ByTriggerType("MOVING_ICON")
				.ByTriggerIds(MovingIconTriggerId)
				.ByWinType(FeaturesType.RoamingWild)
				.GetMoveIconValues().ToArray();
			var model = new RoamingWildModelDto(GetMovingIcons(featureContext.CurrentResponse, nreMovingIcons, featureContext.CurrentResponse.ViewReels.Count));
			return model;
		}

		public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
		{
			// The model DTO itself is returned cast as the view DTO, so the model type must
			// implement IFeatureViewDto.
			return (IFeatureViewDto) featureModelDto;
		}

		private List<MoveIconInfo> GetMovingIcons(SpinResponseEx response, NreMoveIconInfo[] nreMovingIcons, int coulumnsCount)
		{
			if (nreMovingIcons != null)
			{
				var result = new List<MoveIconInfo>();

				for (int i = 0; i < nreMovingIcons.Length; i++)
				{
					var fromIconLocation = GetConvertedIconLocation(response.Icons, nreMovingIcons[i].fromPosition);
					if (fromIconLocation != null)
					{
						IIconLocation toIconLocation;
						// A toPosition of -1 means the wild leaves the reels. The target keeps the
						// start's game field and line but gets reel -1, which the multipliers
						// action source turns into an off-reel point.
						if (nreMovingIcons[i].toPosition != -1)
						{
							// This can be null when no response icon has that position.
							toIconLocation = GetConvertedIconLocation(response.Icons, nreMovingIcons[i].toPosition);
						}
						else
						{
							toIconLocation = new IconLocation(fromIconLocation.GameFieldIndex, -1, fromIconLocation.LineIndex);
						}

						MoveIconInfo moveIconInfo = new MoveIconInfo(fromIconLocation, toIconLocation, WildMultipliersMap[nreMovingIcons[i].iconId]);
						result.Add(moveIconInfo);
					}
				}
				return result;
			}
			// Returns null only when no array is passed; CustomCalculateModelDto always passes a
			// ToArray result.
			return null;
		}
		
		private static IIconLocation GetConvertedIconLocation(IReadOnlyList<ReelLinePositionIconInfo> icons, int linearPosition)
		{
			// Picks the first icon whose linear position matches, or null if none does.
			var icon = icons.Where(x => x.Position == linearPosition).FirstOrDefault();

			return icon;
		}
	}
}

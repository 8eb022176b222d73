/*
 * Builds wheel models from DTOs. BuildWheel builds the wedges and price, parses the wheel type
 * text into WheelTypeEnum, and marks the winning wedge as -1 for none. BuildWheelSpin rebuilds
 * that model with the DTO's winning wedge. Build rejects an empty array and sorts the result.
 */
using System;
using System.Linq;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models.Spin;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Spin;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders
{
    internal class WheelsModelBuilder : IWheelsModelBuilder
	{
		private readonly IWedgesModelBuilder _wedgesModelBuilder;
		private readonly IPriceModelBuilder _priceModelBuilder;

		public WheelsModelBuilder(IWedgesModelBuilder wedgesModelBuilder,
			IPriceModelBuilder priceModelBuilder)
		{
			_wedgesModelBuilder = wedgesModelBuilder;
			_priceModelBuilder = priceModelBuilder;
		}

		public WheelModel[] Build(WheelDto[] wheels)
		{
			if (wheels.Length == 0) { throw new Exception("Wheels is empty"); }

			var wheelModels = wheels.Select(x => BuildWheel(x)).ToList();
			// Wheels of the same type are ordered by ascending price amount. A REGULAR wheel sorts
			// before a wheel of another type, so a REGULAR wheel costing 50 comes before a
			// non-regular wheel costing 10.
			wheelModels.Sort((x, y) => WheelsComparison(x, y));

			return wheelModels.ToArray();
		}

		public WheelModel BuildWheelSpin(WheelSpinDto wheelDto)
		{
			var wheel = BuildWheel(wheelDto);

			return new WheelModel(wheel.Id,
				wheel.WheelType,
				wheel.Price,
				wheel.Wedges,
				winningWedge: wheelDto.winningWedge,
				index: wheelDto.index);
		}

		private WheelModel BuildWheel(WheelDto wheelDto)
		{
			if (wheelDto == null) return null;

			var wedges = _wedgesModelBuilder.Build(wheelDto.wedges);
			var price = _priceModelBuilder.Build(wheelDto.price, wheelDto.priceType);

			// Enum.Parse throws when the type text names no WheelTypeEnum member, so an unknown
			// type fails the whole build.
			return new WheelModel(wheelDto.id, (WheelTypeEnum)Enum.Parse(typeof(WheelTypeEnum), wheelDto.wheelType), price, wedges, winningWedge: -1, index: wheelDto.index);
		}

		private static int WheelsComparison(WheelModel x, WheelModel y)
		{
			if (x.WheelType == y.WheelType)
			{
				return x.Price.Amount.CompareTo(y.Price.Amount);
			}

			// With unequal types, a non-regular x goes after y; a regular x goes before y.
			if (x.WheelType != WheelTypeEnum.REGULAR) { return +1; }

			return -1;
		}
	}
}

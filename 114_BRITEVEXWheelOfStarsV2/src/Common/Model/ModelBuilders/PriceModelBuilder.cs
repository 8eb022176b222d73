/*
 * Makes a PriceModel from a price DTO, a balance DTO, or a raw amount with a type. Each overload
 * converts the type through IPriceTypeConverter.ConvertToCardType and pairs it with the amount.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders
{
    internal class PriceModelBuilder : IPriceModelBuilder
	{
		private readonly IPriceTypeConverter _converter;

		public PriceModelBuilder(IPriceTypeConverter converter)
		{
			_converter = converter;
		}

		public PriceModel Build(PriceDto dto)
		{
			return new PriceModel(_converter.ConvertToCardType(dto.priceType), dto.price);
		}

		public PriceModel Build(BalanceDto dto)
		{
			return new PriceModel(_converter.ConvertToCardType(dto.amountType), dto.amount);
		}

        public PriceModel Build(int price, string priceType)
        {
            return new PriceModel(_converter.ConvertToCardType(priceType), price);
        }
    }
}

/*
 * Builds a BalanceModel from balance DTOs by handing each DTO to the injected price model builder
 * in input order, so the model holds exactly one PriceModel per DTO.
 */
using System.Collections.Generic;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders
{
    internal class BalanceModelBuilder : IBalanceModelBuilder
    {
        private readonly IPriceModelBuilder _priceModelBuilder;

        public BalanceModelBuilder(IPriceModelBuilder priceModelBuilder)
        {
            _priceModelBuilder = priceModelBuilder;
        }

        public BalanceModel Build(BalanceDto[] balanceDtos)
        {
            // A null input is treated as empty, which gives a model with an empty price array
            // instead of failing on Length.
            if (balanceDtos == null) balanceDtos = new BalanceDto[] { };

            var prices = new List<PriceModel>(balanceDtos.Length);
            foreach (var canDto in balanceDtos)
            {
                prices.Add(_priceModelBuilder.Build(canDto));
            }

            var model = new BalanceModel(prices.ToArray());
            return model;
        }
    }
}

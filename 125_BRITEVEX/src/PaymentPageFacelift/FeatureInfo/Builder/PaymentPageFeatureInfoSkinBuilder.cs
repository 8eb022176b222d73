/*
 * Registers the payment page feature info popup for the skin id with Autofac. One registration
 * creates the view and exposes it as four view interfaces, so each of them resolves to the same
 * registration within the given scope.
 */
using System;
using Autofac;
using BRITEVEX.FeatureInfo.API;
using BRITEVEX.FeatureInfo.FeatureInfoMain.SkinBuilder;
using BRITEVEX.PaymentPageFacelift.FeatureInfo.View;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.PaymentPageFacelift.FeatureInfo.Builder
{
	public class PaymentPageFeatureInfoSkinBuilder : IFeatureInfoSkinBuilder
	{
		public string SkinId => PaymentPageFeatureInfoConstants.SkinId;

		public void Register(ContainerBuilder builder, Type scope)
		{
			builder.Register(c => c.CreateView<PaymentPageFeatureInfoView>())
				.As<IFeatureInfoView>()
				.As<IPaginatorView>()
				.As<IFeatureInfoContentView>()
				.As<IFeatureInfoVideoContentView>()
				.InScopeOf(scope);
		}
	}
}

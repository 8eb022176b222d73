/*
 * Read-only access to payment data: the page template option model, a background URL and the
 * reward view models, whose setters sit on IXHuntPaymentStorageMutator.
 */
using PaymentPageTemplate.API.Model;
using BRITEVEX.XHunt.Payments.Model;
using System.Collections.Generic;

namespace BRITEVEX.XHunt.Payments.Storage
{
public interface IXHuntPaymentStorage
{
PaymentPageTemplateOptionModel PageTemplateModel { get; }

string BackgroundUrl { get; }

List<XHuntPaymentRewardViewModel> RewardViewModels { get; }

}
}

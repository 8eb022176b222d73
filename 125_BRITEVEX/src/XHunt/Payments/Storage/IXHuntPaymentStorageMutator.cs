/*
 * Write side matching IXHuntPaymentStorage with one setter per stored value; unlike the widget
 * storage mutator, it does not extend the read interface.
 */
using PaymentPageTemplate.API.Model;
using BRITEVEX.XHunt.Payments.Model;
using System.Collections.Generic;

namespace BRITEVEX.XHunt.Payments.Storage
{
public interface IXHuntPaymentStorageMutator
{
void SetPageTemplateModel(PaymentPageTemplateOptionModel model);

void SetBackgroundUrl(string url);

void SetRewards(List<XHuntPaymentRewardViewModel> rewards);
}
}

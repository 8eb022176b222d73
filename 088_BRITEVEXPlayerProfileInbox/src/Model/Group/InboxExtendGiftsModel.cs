/*
 * Wraps a single payment page option, which InboxModelProvider builds from the first payment
 * option of a fetched payment page template.
 */
using PaymentPageTemplate.API.Model;

namespace BRITEVEX.PlayerProfile.Inbox.Model.Group
{
  public class InboxExtendGiftsModel
  {
    public PaymentPageTemplateOptionModel PaymentPageTemplateOptionModel { get; }

    public InboxExtendGiftsModel(PaymentPageTemplateOptionModel model)
    {
      this.PaymentPageTemplateOptionModel = model;
    }
  }
}

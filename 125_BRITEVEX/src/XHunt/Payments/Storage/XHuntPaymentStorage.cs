/*
 * Holds payment state as plain references. It implements both the read interface used by the
 * purchase and rewards interactors and the mutator interface used by the loading interactor. Each
 * getter returns null until its setter runs, and a later set replaces the earlier value.
 */
using System.Collections.Generic;
using PaymentPageTemplate.API.Model;
using BRITEVEX.XHunt.Payments.Model;

namespace BRITEVEX.XHunt.Payments.Storage
{
    public class XHuntPaymentStorage : IXHuntPaymentStorage, IXHuntPaymentStorageMutator
    {        
        public PaymentPageTemplateOptionModel PageTemplateModel => _pageTemplateModel;
        public string BackgroundUrl => _backgroundUrl;
        public List<XHuntPaymentRewardViewModel> RewardViewModels => _rewardViewModels;
        
        private PaymentPageTemplateOptionModel _pageTemplateModel;
        private string _backgroundUrl;
        private List<XHuntPaymentRewardViewModel> _rewardViewModels;
        
        public void SetPageTemplateModel(PaymentPageTemplateOptionModel model)
        {
            _pageTemplateModel = model;
        }

        public void SetBackgroundUrl(string url)
        {
            _backgroundUrl = url;
        }

        public void SetRewards(List<XHuntPaymentRewardViewModel> rewards)
        {
            _rewardViewModels = rewards;
        }
    }
}

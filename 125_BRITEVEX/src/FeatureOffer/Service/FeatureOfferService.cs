/*
 * Checks, fetches and assembles feature offers. Trigger broadcasts an offer request to the
 * subscribers of TriggerFired, and PrepareData turns a FeatureOfferData into a FeatureOfferModel.
 * PrepareData first checks that the game feature behind the offer type is enabled, then fetches
 * the matching payment page template, then has the injected builder combine the data and the
 * template. Each rejection along that path is thrown as InvalidOperationException, so a caller
 * gets a model only when all three steps succeed.
 */
namespace BRITEVEX.FeatureOffer.Service {
  using System;
  using System.Collections.Generic;
  using System.Threading;
  using System.Threading.Tasks;
  using JetBrains.Annotations;
  using Model.Builder;
  using PaymentPageTemplate.API;
  using PaymentPageTemplate.API.Model;
  using BRITEVEX.FeatureOffer.API;
  using BRITEVEX.Payments.API.Model;
  using BRITEVEX.Segmentation.API;
  using XLog;

  public class FeatureOfferService : IFeatureOfferService {
    private readonly Core.Utils.AsyncEvent<FeatureOfferData> _triggerFired;
    private readonly IFeatureProvider _featureProvider;
    private readonly IPaymentPageTemplateService _paymentPageTemplateService;
    private readonly FeatureOfferModelBuilder _builder;

    private static readonly Logger Log = LogManager.Default.GetLogger("FeatureOfferService");

    /// <summary>
    /// Offer types gated by a segment feature flag, and several types share one flag. For example,
    /// DecoyOffer, Upsell1toManyPop and ShinyDecoyOffer all depend on SegmentUpsell1toManyPop, so
    /// turning that flag off blocks all three.
    /// </summary>
    private readonly Dictionary<FeatureOfferType, GameFeature> _offerToFeatureMap = new Dictionary<FeatureOfferType, GameFeature> {
      { FeatureOfferType.AdventureSale, GameFeature.RerolledPersonalAdventureSale },
      { FeatureOfferType.DenOffer, GameFeature.DenSale },
      { FeatureOfferType.DenSale, GameFeature.DenSale },
      { FeatureOfferType.RollingOffer, GameFeature.RollingOffer },
      { FeatureOfferType.DecoyOffer, GameFeature.SegmentUpsell1toManyPop },
      { FeatureOfferType.ZeroDollarOffer, GameFeature.SegmentUpsell2toManyPop },
      { FeatureOfferType.Upsell1toManyPop, GameFeature.SegmentUpsell1toManyPop },
      { FeatureOfferType.ShinyDecoyOffer, GameFeature.SegmentUpsell1toManyPop },
      { FeatureOfferType.ResourcesOffer, GameFeature.DenSale },
      { FeatureOfferType.FeatureOfferDoors, GameFeature.DoorsGame }
    };

    /// <summary>
    /// Offer types gated by a string-identified feature. This map is consulted only when the type
    /// is absent from the enum map above.
    /// </summary>
    private readonly Dictionary<FeatureOfferType, GameFeatureString> _offerToStringFeatureMap = new Dictionary<FeatureOfferType, GameFeatureString> {
      { FeatureOfferType.HintOffer, GameFeatureString.HiddenObjectsHintOffer }
    };

    public FeatureOfferService(
      [NotNull] IFeatureProvider featureProvider,
      [NotNull] IPaymentPageTemplateService paymentPageTemplateService,
      [NotNull] FeatureOfferModelBuilder builder) {
      _featureProvider = featureProvider;
      _paymentPageTemplateService = paymentPageTemplateService;
      _builder = builder;

      _triggerFired = new Core.Utils.AsyncEvent<FeatureOfferData>();
    }

    /// <summary>
    /// Subscriptions go straight to the shared async event, whose handlers are invoked through
    /// _triggerFired.Fire in Trigger.
    /// </summary>
    public event Func<FeatureOfferData, Task> TriggerFired {
      add => _triggerFired.Fired += value;
      remove => _triggerFired.Fired -= value;
    }

    public async Task Trigger(FeatureOfferData data, CancellationToken stopToken) {
      Log.Info($"Trigger offer {data.Type} from trigger {data.Trigger}");

      try {
        // Any exception raised while firing is logged by its message only and not rethrown, so the
        // returned task completes normally even when popup creation fails.
        await _triggerFired.Fire(data);
      } catch (Exception ex) {
        Log.Error("Failed to create offer popup. Reason: " + ex.Message);
      }
    }

    public async Task<Model.FeatureOfferModel> PrepareData(FeatureOfferData offerData, CancellationToken stopToken) {
      if (!CheckFeatureByOfferType(offerData.Type)) {
        throw new InvalidOperationException("Feature is not available.");
      }

      var pptModel = await GetOfferPaymentPage(offerData);

      // This check comes after the template fetch, so a stop requested during that await aborts
      // before the builder runs.
      if (stopToken.IsCancellationRequested) {
        throw new OperationCanceledException();
      }

      // The template service's Empty sentinel ends the flow here. GetOfferPaymentPage also returns
      // it for unsupported types.
      if (pptModel == PaymentPageTemplateModel.Empty) {
        var message = "Skip offer - no Payment Page Template Model.";
        Log.Warn(message);

        throw new InvalidOperationException(message);
      }

      var offerModel = _builder.Build(offerData, pptModel);

      // The builder reports an invalid combination of data and template with its own Empty
      // sentinel instead of throwing.
      if (offerModel == Model.FeatureOfferModel.Empty) {
        var message = "Skip offer - data is invalid.";
        Log.Warn(message);

        throw new InvalidOperationException(message);
      }

      return offerModel;
    }

    /// <summary>
    /// Returns true only when the offer type has a mapping and that feature is enabled. For
    /// example, HintOffer misses the enum map, is found in the string map, and passes only if
    /// HiddenObjectsHintOffer is enabled. Unmapped types return false, which PrepareData turns into
    /// an exception.
    /// </summary>
    private bool CheckFeatureByOfferType(FeatureOfferType offerType) {
      if (_offerToFeatureMap.ContainsKey(offerType)) {
        var feature = _offerToFeatureMap[offerType];

        if (_featureProvider.IsSegmentIdEnabled(feature)) {
          return true;
        }

        Log.Warn($"Skip offer - {feature} disabled.");

        return false;
      }

      if (_offerToStringFeatureMap.ContainsKey(offerType)) {
        var stringFeature = _offerToStringFeatureMap[offerType];
        if (_featureProvider.IsFeatureIdEnabled(stringFeature)) {
          return true;
        }

        Log.Warn("Skip offer - " + stringFeature.Id + " disabled.");

        return false;
      }

      Log.Warn("Skip offer - unknown feature offer type.");
      return false;
    }

    /// <summary>
    /// Chooses the template source by offer type. Most types map to a fixed PaymentPageType, which
    /// is requested as a one-element array with NONE as the second argument. DecoyOffer and
    /// Upsell1toManyPop instead load a specific page by the id carried in the data.
    /// </summary>
    private Task<PaymentPageTemplateModel> GetOfferPaymentPage(FeatureOfferData data) {
      PaymentPageType paymentPageType;
      switch (data.Type) {
        case FeatureOfferType.AdventureSale:
          paymentPageType = PaymentPageType.ADVENTURE_SALE;

          break;

        case FeatureOfferType.HintOffer:
          paymentPageType = PaymentPageType.HINT;

          break;

        case FeatureOfferType.DenOffer:
          paymentPageType = PaymentPageType.SALE;

          break;

        case FeatureOfferType.DenSale:
          paymentPageType = PaymentPageType.DEN_SALE;

          break;
          
        case FeatureOfferType.ResourcesOffer:
          paymentPageType = PaymentPageType.RESOURCES_OFFER;

          break;

        case FeatureOfferType.RollingOffer:
          paymentPageType = PaymentPageType.ROLLING_OFFER;

          break;

        case FeatureOfferType.DecoyOffer:
        case FeatureOfferType.Upsell1toManyPop:
          return _paymentPageTemplateService.GetPaymentPageById(data.PaymentPageId);

        case FeatureOfferType.ZeroDollarOffer:
          paymentPageType = PaymentPageType.ZERO_DOLLAR_OFFER;

          break;

        case FeatureOfferType.ShinyDecoyOffer:
          paymentPageType = PaymentPageType.SHINY_DECOY_OFFER;

          break;

        case FeatureOfferType.FeatureOfferDoors:
          paymentPageType = PaymentPageType.Local_Doors;

          break;

        // An unlisted type yields an already-completed Empty result instead of throwing, and
        // PrepareData's Empty check then rejects it.
        default:
          Log.Error($"Unsupported offer type {data.Type}");

          return Task.FromResult(PaymentPageTemplateModel.Empty);
      }

      return _paymentPageTemplateService.GetPaymentPage(new [] { paymentPageType }, PaymentPageType.NONE);
    }
  }
}

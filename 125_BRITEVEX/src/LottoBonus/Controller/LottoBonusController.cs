/*
 * Runs the lotto bonus in two stages. It builds a free-round controller and waits for its result.
 * Only if that result succeeded and the premium feature is enabled does it swap in a premium-round
 * controller, seeded with the free round's balls and bonus value. Both children get this
 * controller's view context and canvas. In either path the last child is removed before this
 * controller completes with no value.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Segmentation.API;
using Monosyne;

namespace BRITEVEX.LottoBonus.Controller
{
    public class LottoBonusController : ControllerWithResultBase
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IFeatureProvider _featureProvider;

        /// <summary>
        /// Must be set before start, because it is copied into the free controller only when that
        /// controller is built.
        /// </summary>
        public bool IsRestoreBonus;

        public LottoBonusController(IControllerFactory controllerFactory, IFeatureProvider featureProvider)
        {
            _controllerFactory = controllerFactory;
            _featureProvider = featureProvider;
        }

        public override bool HasFastInitialization
        {
            get { return true; }
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            LottoBonusFreeController lottoFreeController = _controllerFactory.CreateEx<LottoBonusFreeController>()
                .Set(lbf =>
                    {
                        // The premium flag is read once here, when the free controller is built.
                        lbf.IsLottoPremiumEnabled = _featureProvider.IsSegmentIdEnabled(GameFeature.LottoBonusPremium);
                        lbf.IsRestoreBonus = IsRestoreBonus;
                    }
                ).WithContext(ViewContext)
                .WithCanvas(Canvas)
                .Build();

            AddController(lottoFreeController);
            LottoBonusResult lottoFreeResult = await lottoFreeController.Result;

            // The feature is queried again after the free round, so a premium round also needs the
            // flag to be enabled at this point.
            if (!lottoFreeResult.IsSuccess || !_featureProvider.IsSegmentIdEnabled(GameFeature.LottoBonusPremium))
            {
                RemoveController(lottoFreeController);
                Complete(Unit.Nothing);

                return;
            }

            LottoBonusPremiumController lottoPremiumController = _controllerFactory.CreateEx<LottoBonusPremiumController>()
                .Set(lbp =>
                    {
                        lbp.LottoBonusFreeBallModels = lottoFreeResult.BallModels;
                        lbp.SpecialBonusValue = lottoFreeResult.BonusValue;
                    }
                ).WithContext(ViewContext)
                .WithCanvas(Canvas)
                .Build();

            // The free controller is replaced rather than kept, so only the premium controller is
            // attached while the premium round runs.
            RemoveAndAdd(lottoFreeController, lottoPremiumController);

            await lottoPremiumController.Result;

            RemoveController(lottoPremiumController);
            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}

/*
 * A snapshot of power-up state that the controller builds with chained With calls. The constructor
 * leaves IsEmpty true. Each With call sets one part, returns the same instance and sets IsEmpty to
 * false, even WithInnerCircle(false).
 */
using PaymentPageTemplate.API.Model;
using BRITEVEX.PowerUp.API.Contract;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.PowerUp.Model
{
    public class PowerUpData : IPowerUpData
    {
        /// <summary>
        /// Every caller shares this instance, and With methods change the instance they are called
        /// on, so a With call on Empty would affect all its users.
        /// </summary>
        public static readonly PowerUpData Empty = new PowerUpData();
        public bool IsFeatureEnabled { get; }

        /// <summary>
        /// The defaults give an enabled, empty snapshot; passing false for the feature flag reports
        /// a disabled feature.
        /// </summary>
        public PowerUpData(bool isFeatureEnabled = true, bool isInnerCircle = false)
        {
            IsFeatureEnabled = isFeatureEnabled;
            IsEmpty = true;
            IsInnerCircle = isInnerCircle;
        }

        public bool IsInnerCircle { get; private set; }
        public bool IsEmpty { get; private set; }
        public IPowerUpProgress ProgressModel { get; private set; }
        public UserBonus BonusPageModel { get; private set; }
        public PaymentPageTemplateModel PaymentPageModel { get; private set; }

        public PowerUpData WithProgress(IPowerUpProgress data)
        {
            IsEmpty = false;
            ProgressModel = data;
            return this;
        }

        public PowerUpData WithInnerCircle(bool data)
        {
            IsEmpty = false;
            IsInnerCircle = data;
            return this;
        }

        public PowerUpData WithBonusPage(UserBonus data)
        {
            IsEmpty = false;
            BonusPageModel = data;
            return this;
        }

        public PowerUpData WithPaymentPage(PaymentPageTemplateModel data)
        {
            IsEmpty = false;
            PaymentPageModel = data;
            return this;
        }
    }
}

/*
 * Routes social-lift service events to the on-screen character they concern. Each handler looks up
 * a character presenter by the event's user id in a read-only repository. If one is found, the
 * handler asks it to show an emoji, an on-fire level or a big/mega win animation, or to start or
 * hide an inactivity counter. All five service events are subscribed in OnStart and detached in
 * OnStop, so events are handled only between those two calls. Events for users with no presenter
 * are dropped; only the big/mega win handler logs a warning for them.
 */
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.SocialLift.Api.Models.BigMegaWin;
using BRITEVEX.SocialLift.Api.Models.Emoji;
using BRITEVEX.SocialLift.Api.Models.Inactive;
using BRITEVEX.SocialLift.Api.Models.OnFire;
using BRITEVEX.SocialLift.Character.Repository;
using BRITEVEX.SocialLift.Service;
using XLog;

namespace BRITEVEX.SocialLift.Character.Controller
{
    public class CharacterBubbleController : ControllerBase
    {
        /// <summary>
        /// The logger is fetched from the default log manager on every access rather than kept in a
        /// field.
        /// </summary>
        private Logger Log => XLog.LogManager.Default.GetLogger(nameof(CharacterBubbleController));
        private readonly ISocialLiftInactiveStateService _inactiveStateService;
        private readonly ICharacterPresenterReadOnlyRepository _characterRepository;
        
        /// <summary>
        /// These three are assigned only in the constructor, like the readonly fields above. The
        /// controller reads presenters from the repository but never adds or removes them.
        /// </summary>
        private ISocialLiftEmojiService _emojiService;
        private ISocialLiftOnFireService _onFireService;
        private ISocialLiftBigMegaWinService _bigMegaWinService;
        
        /// <summary>
        /// All dependencies come from the parameter object; nothing is subscribed until OnStart
        /// runs.
        /// </summary>
        public CharacterBubbleController(CharacterBubbleControllerParameter parameter)
        {
            _inactiveStateService = parameter.InactiveStateService;
            _characterRepository = parameter.CharacterRepository;
            _emojiService = parameter.EmojiService;
            _onFireService = parameter.OnFireService;
            _bigMegaWinService = parameter.BigMegaWinService;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // Another user going inactive starts that user's countdown, and an activity
            // confirmation hides it; both events carry the same inactive model type.
            _inactiveStateService.OtherUserInactive += OnStartInactiveCounter;
            _inactiveStateService.UserActiveConfirmation += OnStopInactiveCounter;
            _emojiService.ReceivedEmoji += OnReceivedEmoji;
            _onFireService.ChangedOnFireLevel += OnChangedOnFireLevel;
            _bigMegaWinService.BigMegaWinOccurredOverall += OnBigMegaWinOccurredOverall;
        }

        private void OnBigMegaWinOccurredOverall(SocialLiftBigMegaWinOccurredModel model)
        {
            if (_characterRepository.TryGet(model.UserId, out var presenter))
            {
                presenter.ShowBigMegaWinAnimation(model.Type);
            }
            else
            {
                Log.Warn(LogCategory.Feature | LogCategory.Api,
                    $"Could not show bigMegaWin of user: {model.UserId}, there are no character with this id");
            }
        }

        /// <summary>
        /// This must detach exactly the handlers attached in OnStart, otherwise the services would
        /// keep calling into a stopped controller.
        /// </summary>
        protected override void OnStop()
        {
            _inactiveStateService.OtherUserInactive -= OnStartInactiveCounter;
            _inactiveStateService.UserActiveConfirmation -= OnStopInactiveCounter;
            _emojiService.ReceivedEmoji -= OnReceivedEmoji;
            _onFireService.ChangedOnFireLevel -= OnChangedOnFireLevel;
            _bigMegaWinService.BigMegaWinOccurredOverall -= OnBigMegaWinOccurredOverall;
        }
        
        private void OnReceivedEmoji(SocialLiftReceivedEmojiModel model)
        {
            if (_characterRepository.TryGet(model.UserId, out var presenter))
            {
                // The display time is not carried by the event; it is read from the emoji
                // service's current config at the moment the emoji is shown.
                presenter.ShowEmoji(model.Url, _emojiService.ConfigModel.DisplayPeriodMs);
            }
        }

        private void OnChangedOnFireLevel(SocialLiftOnFireLevelChangedModel model)
        {
            if (_characterRepository.TryGet(model.UserId, out var presenter))
            {
                // Only the user id is passed; the presenter is left to resolve the level itself.
                presenter.ShowOnFireLevel(model.UserId);
            }
        }

        private void OnStopInactiveCounter(SocialLiftUserInactiveModel model)
        {
            if (_characterRepository.TryGet(model.UserId, out var presenter))
            {
                presenter.HideInactiveCounter();
            }
        }

        private void OnStartInactiveCounter(SocialLiftUserInactiveModel model)
        {
            if (_characterRepository.TryGet(model.UserId, out var presenter))
            {
                // The kick-out time in seconds from the event drives the countdown.
                presenter.StartInactiveCounter(model.KickOutTimeInSec);
            }
        }

        protected override void OnDispose()
        {
        }
    }
}

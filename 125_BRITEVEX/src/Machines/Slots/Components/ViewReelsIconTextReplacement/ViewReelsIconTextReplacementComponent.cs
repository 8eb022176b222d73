/*
 * On each spin response, builds text labels for the reel icons of one id and applies them through
 * an icon-text aggregator command. The component subscribes to the request state's ParamedEntered
 * event on start and unsubscribes on stop. Each response creates a source command from that
 * response's icons and feature triggers, wraps it with the game's icon model and executes the
 * wrapper. The source command finds every icon equal to IconId, reads the first jackpot prize
 * value triggered at that icon's position, and formats it. It then emits the same text twice: once
 * for the icon and once for a copy carrying ReplaceIconId.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.GameNRE.Model;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine.BaseGame.StateMachine.States;

namespace BRITEVEX.Machines.Slots.Components.ViewReelsIconTextReplacement
{
    public class ViewReelsIconTextReplacementComponent : SlotComponentBase
    {
        public int IconId;
        public int ReplaceIconId;
        public string FormatTemplate;

        protected override void OnStart()
        {
            base.OnStart();
            this.StateMachine.MakeRequest.ParamedEntered += OnResponse;
        }

        protected override void OnStop()
        {
            this.StateMachine.MakeRequest.ParamedEntered -= OnResponse;
            base.OnStop();
        }

        private void OnResponse(SpinResponseEx current, SpinResponseEx previous)
        {
            var viewCommand = new ViewReelsIconTextSourceCommand(
                current.Icons, 
                current.FeaturesTrigger,
                IconId,
                ReplaceIconId,
                FormatTemplate);
            
            var command = new ChangeIconTextAggregatorCommand(viewCommand, this.GameEnvironment.IconModel);

            command.Execute();
        }
    }

    public class ViewReelsIconTextSourceCommand : ICommandWithResult<IReadOnlyList<IconTextDto>>
    {
        private readonly IReadOnlyList<ReelLinePositionIconInfo> _icons;

        private readonly string _formatTemplate;

        private readonly RangeFormatContainer _rangeFormatContainer;

        private IReadOnlyList<IconTextDto> _result;

        private readonly GameNRE.Model.NreFeaturesTrigger[] _featuresTrigger;

        private readonly int _iconId;

        private readonly int _replaceIconId;

        public ViewReelsIconTextSourceCommand(
            IReadOnlyList<ReelLinePositionIconInfo> icons, 
            GameNRE.Model.NreFeaturesTrigger[] featuresTrigger,
            int iconId,
            int replaceIconId,
            string formatTemplate)
        {
            _icons = icons;
            _featuresTrigger = featuresTrigger;
            _formatTemplate = formatTemplate;

            _rangeFormatContainer = new DoubleRangeFormatContainer();

            _iconId = iconId;
            _replaceIconId = replaceIconId;
        }

        public void Execute()
        {
            var list = new List<IconTextDto>();

            foreach (var icon in _icons)
            {
                if (icon.IconId == _iconId)
                {
                    // The chain keeps progressive-feature triggers of the jackpot win type whose
                    // ICON trigger sits at this icon's position. With no match, FirstOrDefault
                    // yields the type's default, which is still formatted.
                    var reward = _featuresTrigger
                        .ByTargetType("PROGRESSIVE_FEATURE")
                        .ByWinType(FeaturesType.JackpotDin)
                        .ByTrigger("ICON", icon.Position)
                        .GetPrizePoolValues()
                        .FirstOrDefault();

                    // FormatTemplate needs a {0} placeholder for the formatted reward, and a null
                    // template makes string.Format throw.
                    var text = string.Format(_formatTemplate, _rangeFormatContainer.Format(reward));

                    list.Add(new IconTextDto(icon, text));
                    // The second entry keeps the reel, line and position but uses ReplaceIconId
                    // with a trailing 0, so the replacement icon gets the same text.
                    list.Add(new IconTextDto(new ReelLinePositionIconInfo(icon.ReelIndex, icon.LineIndex, icon.Position, _replaceIconId, 0), text));
                }
            }

            _result = list;
        }


        /// <summary>
        /// Stays null until Execute has run.
        /// </summary>
        public IReadOnlyList<IconTextDto> Result
        {
            get { return _result; }
        }
    }
}

/*
 * Displays each scatter-bucks icon's value as text on its icon models, and turns scatter-bucks
 * icons on the visible reels into their replaced variants once the reels stop. The shown value is
 * the first multiplier of each ScatterBucksReelInfo from StartGameResponse times the composite
 * base total bet, run through the NumberFormatter. Icon ids come in three families, each found by
 * adding one offset to the scatter IconId. OnInitialize fills in all three families. Entering
 * BeginMakeRequest refreshes the fake and view families, and SlotsStopped refreshes the replaced
 * family before swapping icons.
 */
using ReelsEngine;
using SF.Common.Utils;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.EntityReplacement;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.TextValueFormatter.Implementation;
using Monosyne.Ext.Utils;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Icons
{
    public class ScatterBucksIconValueComponent : SlotComponentBase
    {
        private readonly ICompositeTotalBet _compositeTotalBet;
        private readonly MultiEngineIconModelComponent _iconModelComponent;
        private readonly MultiEngineReelEngineComponent _reelEngineComponent;
        private NumberFormatter _formatter;

        /// <summary>
        /// Each offset is added to a ScatterBucksReelInfo IconId to address one family of icon ids;
        /// these public fields are read on every refresh, so they must be set before OnInitialize
        /// runs.
        /// </summary>
        public int ViewReelsIconOffset;
        public int FakeReelsIconOffset;
        public int ReplacedIconOffset;
        public FormatterType FormatterType = FormatterType.SpinWinFormatter;

        public ScatterBucksIconValueComponent(
            ICompositeTotalBet compositeTotalBet,
            MultiEngineIconModelComponent iconModelComponent,
            MultiEngineReelEngineComponent reelEngineComponent)
        {
            // Runs before any object initializer, so a FormatterType set on construction does not
            // affect this formatter until OnInitialize rebuilds it.
            _formatter = new NumberFormatter(FormatterType);
            _compositeTotalBet = compositeTotalBet;
            _iconModelComponent = iconModelComponent;
            _reelEngineComponent = reelEngineComponent;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // These two handlers drive every refresh after initialization; OnStop detaches the
            // same pair.
            _reelEngineComponent.SlotsStopped += OnSlotStopped;
            StateMachine.BeginMakeRequest.ParamedEntering += OnBeginMakeRequest;
        }

        protected override void OnStop()
        {
            _reelEngineComponent.SlotsStopped -= OnSlotStopped;
            StateMachine.BeginMakeRequest.ParamedEntering -= OnBeginMakeRequest;
            base.OnStop();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _formatter = new NumberFormatter(FormatterType);
            // All three families get their text here, so icons show a value before the first spin
            // request.
            UpdateIconsByScatterBucksInfo(FakeReelsIconOffset);
            UpdateIconsByScatterBucksInfo(ViewReelsIconOffset);
            UpdateIconsByScatterBucksInfo(ReplacedIconOffset);
        }

        private void OnSlotStopped(EngineInfo engineInfo)
        {
            // The replaced family is refreshed first so the icons swapped in below already carry
            // the current value.
            UpdateIconsByScatterBucksInfo(ReplacedIconOffset);
            ReplaceScatterBucksIconsOnViewReels();
        }

        private void OnBeginMakeRequest(SpinResponseEx current, SpinResponseEx previous)
        {
            UpdateIconsByScatterBucksInfo(FakeReelsIconOffset);
            UpdateIconsByScatterBucksInfo(ViewReelsIconOffset);
        }

        private void ReplaceScatterBucksIconsOnViewReels()
        {
            CurrentResponse.Icons
                .Where(IsScatterBucksIcon)
                .Each(ReplaceViewReelsIcon);
        }

        private void ReplaceViewReelsIcon(ReelLinePositionIconInfo iconInfo)
        {
            var reelEngine = _reelEngineComponent.ReelEngines[iconInfo.GameFieldIndex];
            // Moves the id from the view family to the replaced family, keeping the scatter id:
            // with IconId 112, ViewReelsIconOffset 100 and ReplacedIconOffset 200, replaceTo is
            // 212.
            var replaceTo = iconInfo.IconId - ViewReelsIconOffset + ReplacedIconOffset;
            new ReplaceIconEntitiesByPositionsCommand(reelEngine, replaceTo, new[] { iconInfo.Position }).Execute();
        }

        private bool IsScatterBucksIcon(ReelLinePositionIconInfo iconInfo)
        {
            // An icon counts only if its id equals some scatter IconId plus ViewReelsIconOffset,
            // so icons already in the replaced family are never matched again.
            return StartGameResponse.ScatterBucksReelInfos
                .Any(scatterIcon => scatterIcon.IconId + ViewReelsIconOffset == iconInfo.IconId);
        }

        private void UpdateIconsByScatterBucksInfo(int iconOffset)
        {
            StartGameResponse.ScatterBucksReelInfos.Each(scatterIcon =>
            {
                _iconModelComponent.IconModels.Each(iconModel =>
                {
                    UpdateIconText(iconModel, scatterIcon, iconOffset, true);
                    UpdateIconText(iconModel, scatterIcon, iconOffset, false);
                });
            });
        }

        private void UpdateIconText(IIconModel iconModel, ScatterBucksReelInfo scatterIcon, int iconOffset, bool animated)
        {
            // With a first multiplier of 5 and a base total bet of 2, the formatted value is 10;
            // the bet is read at refresh time, so the text tracks bet changes only when a refresh
            // runs.
            var value = _formatter.Format(scatterIcon.Multipliers.First() * _compositeTotalBet.GetBaseTotalBet());
            var icon = iconModel.Icon(scatterIcon.ReelId, scatterIcon.IconId + iconOffset, animated);
            
            // A model may have no icon for this reel and id, in which case it is skipped.
            if (icon == null)
            {
                return;
            }
            
            icon.ChangeText(value);
        }
    }
}

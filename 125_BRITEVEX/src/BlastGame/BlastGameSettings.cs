/*
 * Reads the extra-picks trigger amount from dynamic config once at construction and falls back to
 * 0 when the key is missing. It also keeps an in-memory tutorial-shown flag that can only go from
 * false to true.
 */
using DynamicConfig;

namespace BRITEVEX.BlastGame
{
    public class BlastGameSettings
    {
        private readonly int _triggerExtraPicksAmount;
        private bool _wasTutorialShown;

        public BlastGameSettings(IDynamicConfig dynamicConfig)
        {
            if (!dynamicConfig.TryGet("blast_game:blast_offer_extra_picks_trigger_amount", out _triggerExtraPicksAmount))
            {
                _triggerExtraPicksAmount = 0;
            }
        }

        public void SetTutorialWasShown() => _wasTutorialShown = true;
        public bool WasTutorialShown => _wasTutorialShown;
        public int TriggerExtraPicksAmount => _triggerExtraPicksAmount;
    }
}

/*
 * Wraps the parsed Config DTO in the engine's config interfaces, building each wrapper once in the
 * constructor.
 */
using ReelsEngine.BaseGame.Config;
using XLog;

namespace BRITEVEX.Machines.Slots.Config
{
    public class GameConfig : IGameConfig
    {
        public GameConfig(Dto.Config config, int heightResolution)
        {
            StaticConfig = new StaticConfig(config.staticConfig);
            // Uses anticipationParameters when present and anticipationParametersOld otherwise;
            // every wrapper takes the static block's spinFramerate as fps, so config.staticConfig
            // must not be null.
            AnticipationConfig = new AnticipationConfig(config.anticipationParameters ?? config.anticipationParametersOld, config.staticConfig.spinFramerate, heightResolution);
            // Regular, free and gift spins each get their own wrapper over their own DTO block,
            // with the same fps and height.
            RegularSpinConfig = new SpinConfig(config.regularSpin, config.staticConfig.spinFramerate, heightResolution);
            FreeSpinConfig = new SpinConfig(config.freeSpin, config.staticConfig.spinFramerate, heightResolution);
            GiftSpinConfig = new SpinConfig(config.giftSpin, config.staticConfig.spinFramerate, heightResolution);
        }

        public IStaticConfig StaticConfig { get; private set; }

        public IAnticipationConfig AnticipationConfig { get; private set; }

        public ISpinConfig RegularSpinConfig { get; private set; }

        public ISpinConfig FreeSpinConfig { get; private set; }

        public ISpinConfig GiftSpinConfig { get; private set; }
    }
}

/*
 * Lower-case fields mirror the server payload for a hero's power: activation data holding the game
 * uid and client settings, plus a configuration with game type and asset key. The model builder
 * null-checks each level before copying it into API models.
 */
namespace BRITEVEX.HeroGameCore.Common.Service.Dto
{
    public class HeroPowerDto
    {
        public HeroPowerUpActivationData powerUpActivationData;
        public Configuration configuration;
    }

    public class HeroPowerUpActivationData
    {
        public string gameUid;
        public HeroPowerUpClientInfo clientInfo;
    }

    public class Configuration
    {
        public string gameType;
        public string assetKey;
    }

    public class HeroPowerUpClientInfo
    {
        public string configLabel;
        public double maxCoinsReward;
        public int premiumLevelMaxId;
        public int freemiumLevelMaxId;
        public HeroPowerUpSpecialLevel[] specialLevels;
    }

    public class HeroPowerUpSpecialLevel
    {
        public int level;
        public string type;
    }
}

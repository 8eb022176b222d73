using System;
using System.Threading.Tasks;
using BRITEVEX.Baccarat.Model;

namespace BRITEVEX.Baccarat.Service
{
    /// <summary>
    /// 百家乐服务接口
    /// </summary>
    public interface IBaccaratService
    {
        /// <summary>
        /// 使用 featureId 获取游戏状态
        /// </summary>
        Task<BaccaratGameModel> GetBaccaratGameModelByFeatureId(String featureId);

        /// <summary>
        /// 使用 guid 获取游戏状态
        /// </summary>
        Task<BaccaratGameModel> GetBaccaratGameModelByGuid(String guid);

        /// <summary>
        /// 开始游戏
        /// </summary>
        Task<BaccaratGameModel> StartGame(String guid);

        /// <summary>
        /// 忽略游戏
        /// </summary>
        Task<BaccaratGameModel> IgnoreGame(String guid);

        /// <summary>
        /// 玩游戏
        /// </summary>
        /// <param name="bets">玩家下注</param>
        Task<BaccaratGameRoundModel> PlayGame(String guid, Int32[] bets, Int32 round);
    }
}

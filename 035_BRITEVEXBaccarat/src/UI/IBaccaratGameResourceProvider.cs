using System;
using System.Threading.Tasks;

namespace BRITEVEX.Baccarat.UI
{
    /// <summary>
    /// Baccarat 资源提供器
    /// </summary>
    public interface IBaccaratGameResourceProvider
    {
        /// <summary>
        /// 请求资源
        /// </summary>
        void RequestAssets();

        /// <summary>
        /// 创建百家乐游戏
        /// </summary>
        Task<View.BaccaratGameView> CreateBaccaratGame();

        /// <summary>
        /// 创建百家乐游戏说明
        /// </summary>
        Task<View.BaccaratInfoView> CreateBaccaratInfo();

        /// <summary>
        /// 创建百家乐牌
        /// </summary>
        Task<View.BaccaratCardView> CreateBaccaratCard(String cardSuit);

        /// <summary>
        /// 创建百家乐游戏规则
        /// </summary>
        Task<View.BaccaratRulesView> CreateBaccaratRules();

        /// <summary>
        /// 创建胜利弹出框
        /// </summary>
        Task<SF.Common.UI.PopupV3<Monosyne.Unit>> CreateWinPopup(Double winAmount);

        /// <summary>
        /// 创建失败弹出框
        /// </summary>
        Task<SF.Common.UI.PopupV3<Monosyne.Unit>> CreateLosePopup();
    }
}

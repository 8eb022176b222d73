/*
 * Animates the bonus progress panel of this slot for its mini-game: a brick flies from an icon on
 * the last reel into one of 15 panel slots, optionally followed by a hero turning wild, and the
 * total-win text is kept up to date. The constructor looks up every scene node once; the
 * CreateAnimation overloads and CreateFinalAnimation return interval actions for the caller to
 * run, while Reset and Restore set panel states directly. Panel slots, heroes and icons are stored
 * in dictionaries keyed from 1.
 */
using EF.Client.Common.GameTime;

using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

using ReelsEngine;

using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Standard;

using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ReelsEngine.Components;
using ReelsEngine.BaseGame;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
    /// <summary>
    /// Аниматор, используемый игрой, и потребляемый MiniGame-ом, относящимся к ней
    /// Аниматор предоставляет возможность через сцену GameScene, анимировать брик и заполнение панели
    /// </summary>
    internal class GoldenBrickAnimator
    {
        private const int ProgressiveCount = 15;
        private const int HeroesCount = 5;
        private const int IconsCount = 4;
        private const int FlyDuration = 1000;
        /// <summary>
        /// Added to a hero id to get its icon id on the reels, e.g. hero 2 uses icon 15.
        /// </summary>
        private const int IconOffset = 13;

        private const string FlyingBrickName = "brick_fly";
        private const string BrickStepFormat = "brick_{0}";
        private const string HeroesPattern = "item_{0}";
        private const string IconsHolderName = "icons_holder";
        private const string TotalWinTextName = "totalbonuswin_txt";
        private const string TransformToWildSoundName = "turn_wild";
        private const string FlyingBrickSoundName = "brick";
        private const string WildTransformer = "magic_mc";
        /// <summary>
        /// Key of the icon action whose length sets the delay before the brick flies.
        /// </summary>
        private const string DefaultAnimationName = "";
        private const string FlyingBrickDefaultStateName = "invis";
        private const string FlyingBrickEnabledStateName = "fly";
        private const string DefaultStateName = "default";
        private const string PanelBrickEnabledStateName = "down";
        private const string HeroTransformStateName = "anim";
        private const string PanelBrickDisabledStateName = "up";
        private const string StaticNotTransformedStateName = "start";
        private const string IconDefaultStateName = "static";
        /// <summary>
        /// Two-decimal grouped format used when the balance has a fraction; with invariant culture,
        /// 1234.5 shows as "1,234.50".
        /// </summary>
        private const string DefaultTextFormat = "#,0.00";

        #region Fields
        /// <summary>
        /// Ссылка на движок
        /// </summary>
        private readonly ReelEngine _engine;

        /// <summary>
        /// Анимируемый брик
        /// </summary>
        private readonly AbstractNode _flyingBrick;
        /// <summary>
        /// Уровни панели для бриков
        /// </summary>
        private readonly Dictionary<int, ControlNode> _destPlaceholders;
        /// <summary>
        /// Герои, которые трансформируются в дикоганов
        /// </summary>
        private readonly Dictionary<int, ControlNode> _heroes;
        /// <summary>
        /// Иконки в центре целевой иконки, по которым герои бьются и трансформируются
        /// </summary>
        private readonly Dictionary<int, ControlNode> _icons;

        /// <summary>
        /// Смещение координатной сетки иконок относительно первой иконки первого барабана
        /// </summary>
        private readonly Vector2D _offset;
        /// <summary>
        /// Индекс последнего барабана
        /// </summary>
        private readonly int _lastReelIdx;
        /// <summary>
        /// Индекс иконки, в которую прилетает брик
        /// </summary>
        private readonly int _brickIconId;

        /// <summary>
        /// Текста баланса
        /// </summary>
        private readonly BitmapTextNode _balanceText;
        /// <summary>
        /// Источник звука для героя
        /// </summary>
        private readonly SoundPlayerNode _turnSound;
        /// <summary>
        /// Источник звука брика
        /// </summary>
        private readonly SoundPlayerNode _brickSound;
        /// <summary>
        /// Холдер диковина
        /// </summary>
        private readonly ControlNode _wildHolder;
        #endregion

        /// <summary>
        /// Chooses between the two-decimal format and ToCommaSeparatedString in SetBalance; false
        /// until SetFractFlag or Restore sets it.
        /// </summary>
        private bool _showFract;

        internal GoldenBrickAnimator(ReelEngine engine, AbstractNode rootScene, int lastReelIdx, int brickIconId)
        {
            _engine = engine;

            _flyingBrick = rootScene.BfSearch<AbstractNode>(FlyingBrickName);

            _destPlaceholders = new Dictionary<int, ControlNode>(ProgressiveCount);
            for (int i = 1; i <= ProgressiveCount; i++)
                _destPlaceholders[i] = rootScene.BfSearch<ControlNode>(string.Format(BrickStepFormat, i));

            _heroes = new Dictionary<int, ControlNode>(HeroesCount);
            for (int i = 1; i <= HeroesCount; i++)
                _heroes[i] = rootScene.BfSearch<ControlNode>(string.Format(HeroesPattern, i));

            _icons = new Dictionary<int, ControlNode>(IconsCount);
            // Icons are taken from reel 0 at ids IconOffset+1 to IconOffset+4; the first child is
            // cast with as, so a child that is not a control is stored as null.
            for (int i = 1; i <= IconsCount; i++)
                _icons[i] = _engine.IconModel.Icon(0, i + IconOffset, false).Children[0] as ControlNode;
            // Position of the icons holder, added to reel entity positions to place nodes in this
            // scene.
            _offset = rootScene.BfSearch(IconsHolderName).TransformModel.Position;

            _lastReelIdx = lastReelIdx;
            _brickIconId = brickIconId;
            _balanceText = rootScene.BfSearch<BitmapTextNode>(TotalWinTextName);
            // First throws if the named node holds no SoundPlayerNode.
            _turnSound = rootScene.BfSearch(TransformToWildSoundName).FindByType<SoundPlayerNode>().First();
            _brickSound = rootScene.BfSearch(FlyingBrickSoundName).FindByType<SoundPlayerNode>().First();
            _wildHolder = rootScene.BfSearch<ControlNode>(WildTransformer);

            // Runs before _showFract is set, so the starting zero uses ToCommaSeparatedString.
            SetBalance(0);
        }

        /// <summary>
        /// Создать анимцию отлета брика в панель
        /// </summary>
        /// <param name="destHolderId">Id холдера в панеле</param>
        /// <returns>Анимация отлета в панель</returns>
        internal AbstractIntervalAction CreateAnimation(int brickLineId, int destHolderId)
        {
            // brickLineId picks the stopped entity on the last reel whose position the brick
            // starts from.
            var brickEntity = _engine.GetStopedEntity(_lastReelIdx, brickLineId);
            var brickIcon = _engine.IconModel.Icon(_lastReelIdx, _brickIconId, false);
            var brickIconInvis = _engine.IconModel.Icon(_lastReelIdx, _brickIconId, true);

            // With no brick icon on the last reel an empty action is returned, so nothing flies
            // and no panel slot changes.
            if (brickIcon == null)
                return new EmptyIntervalAction();

            var pos = brickEntity.TryGetEntityIndex<Vector2D>(_engine.EntitiesEngine.GetComponentIndex(ComponentNames.Position), default(Vector2D)) + _offset;

            // Both positions are set when the action is built, not when it runs, so they reflect
            // the entity at build time.
            _flyingBrick.TransformModel.Position = pos;
            brickIconInvis.TransformModel.Position = pos;

            // The delay equals the length of the invisible icon's default action, so the flight
            // waits as long as that action lasts.
            var effectDuration = ((AbstractIntervalAction)((ControlNode)brickIconInvis).Actions[DefaultAnimationName]).DurationInMilliseconds;

            // Runs the line icon's animation, waits, restarts the brick sound by stopping and then
            // playing it, switches the brick from hidden to flying, moves it to the panel slot in
            // FlyDuration with linear interpolation, and finally sets that slot down; destHolderId
            // must be 1 to 15.
            return new SequenceInterval(
                ActionPlans.Line.StartAnimationOnIcon(_engine, _lastReelIdx, brickLineId, DefaultAnimationName),
                ActionPlans.Delay(effectDuration),
                ActionPlans.Sounds.Stop(_brickSound),
                ActionPlans.Sounds.Play(_brickSound),
                new FuncIntervalAction(() => ((ControlNode)_flyingBrick).PostStateMachineEvent(FlyingBrickDefaultStateName)),
                new FuncIntervalAction(() => ((ControlNode)_flyingBrick).PostStateMachineEvent(FlyingBrickEnabledStateName)),
                new MoveToObject(_flyingBrick, _destPlaceholders[destHolderId]).WithInterpolateFunction(Vector2D.LinearInterpolation).WithDuration(FlyDuration),
                new FuncIntervalAction(() => _destPlaceholders[destHolderId].PostStateMachineEvent(PanelBrickEnabledStateName))
            );
        }

        /// <summary>
        /// Создать анимцию отлета брика в панель
        /// </summary>
        /// <param name="destHolderId">Id холдера в панеле</param>
        /// <param name="heroId">Id героя для трансформации</param>
        /// <param name="viewReels">Матрица видимых иконок настоящих барабанов</param>
        /// <returns>Анимация отлета в панель</returns>
        internal AbstractIntervalAction CreateAnimation(int brickLineId, int destHolderId, int heroId, List<List<int>> viewReels)
        {
            var heroTransformationList = new List<AbstractIntervalAction>();

            // heroId must be 1 to 4 here, since _icons has only those keys and this lookup runs
            // whatever the reels show.
            var transformState = _icons[heroId].StateMachine.FindStateById(HeroTransformStateName);

            // The icon-side transform plays only when some visible icon equals IconOffset +
            // heroId, e.g. hero 3 needs icon 16 on screen.
            if (viewReels.SelectMany(p => p).Any(p => p == IconOffset + heroId))
                heroTransformationList.Add(new FuncIntervalAction(() => _icons[heroId].PostStateMachineEvent(transformState.Id)));

            heroTransformationList.Add(ActionPlans.Sounds.Stop(_turnSound));
            heroTransformationList.Add(ActionPlans.Sounds.Play(_turnSound));
            heroTransformationList.Add(new FuncIntervalAction(() => _heroes[heroId].PostStateMachineEvent(HeroTransformStateName)));
            heroTransformationList.Add(new FuncIntervalAction(() => _wildHolder.PostStateMachineEvent(string.Format(HeroesPattern, heroId))));
            // This empty action lasts as long as the transform state's enter action, so the
            // parallel group takes at least that long.
            heroTransformationList.Add(new EmptyIntervalAction().WithDuration(transformState.EnterAction.DurationInMilliseconds));

            var flyingBrickAction = CreateAnimation(brickLineId, destHolderId);

            // After the brick lands and the parallel transform ends, the icon and wild holder go
            // back to default and the hero is left in its wild state.
            return new SequenceInterval(
                flyingBrickAction,
                new ParallelInterval(heroTransformationList),
                new FuncIntervalAction(() => _icons[heroId].PostStateMachineEvent(DefaultStateName)),
                new FuncIntervalAction(() => _wildHolder.PostStateMachineEvent(DefaultStateName)),
                new FuncIntervalAction(() => _heroes[heroId].PostStateMachineEvent("wild"))
            );
        }

        /// <summary>
        /// Создать анимцию отлета брика в панель и последующей трансформацией
        /// </summary>
        /// <param name="destHolderId">Id холдера в панеле</param>
        /// <returns>Анимация отлета в панель</returns>
        internal AbstractIntervalAction CreateFinalAnimation(int brickLineId, int destHolderId)
        {
            // The hero with id 5 gets its transform state once the brick lands; unlike the other
            // overload, no icon or wild holder step runs.
            return new SequenceInterval(CreateAnimation(brickLineId, destHolderId), 
                new FuncIntervalAction(() => _heroes[5].PostStateMachineEvent(HeroTransformStateName)));
        }

        /// <summary>
        /// Очистка панели
        /// </summary>
        internal void Reset()
        {
            ResetDictItemsToState(_destPlaceholders, PanelBrickDisabledStateName);
            ResetDictItemsToState(_heroes, StaticNotTransformedStateName);
            ResetDictItemsToState(_icons, IconDefaultStateName);
        }

        private void ResetDictItemsToState(IDictionary<int, ControlNode> dict, string stateName)
        {
            foreach (var node in dict.Values)
            {
                node.PostStateMachineEvent(stateName);
            }
        }

        /// <summary>
        /// Устновка баланса
        /// </summary>
        /// <param name="balance">Текущий баланс</param>
        internal void SetBalance(double balance)
        {
            // Balance updates are skipped when the scene has no total-win text.
            if (_balanceText == null)
                return;

            _balanceText.TextLineRenderer.Text = _showFract ? balance.ToString(DefaultTextFormat, CultureInfo.InvariantCulture) : balance.ToCommaSeparatedString();
        }

        /// <summary>
        /// Востановить текущий прогресс
        /// </summary>
        /// <param name="progress">Текущий прогресс</param>
        /// <param name="balance">Баланс</param>
        internal void Restore(int progress, double balance)
        {
            // progress counts filled panel slots from 1 and must not exceed ProgressiveCount.
            for (int i = 1; i <= progress; i++)
            {
                _destPlaceholders[i].PostStateMachineEvent(PanelBrickEnabledStateName);
            }
            // Every three filled slots turn one hero wild, e.g. progress 7 gives 2 heroes and
            // progress 15 gives 5.
            for (int i = 1, wildCount = (progress / 3); i <= wildCount; i++)
            {
                _heroes[i].PostStateMachineEvent("wild");

                // Icons exist only for heroes 1 to 4, so hero 5 is set wild without an icon reset.
                if (_icons.ContainsKey(i))
                    _icons[i].PostStateMachineEvent(DefaultStateName);
            }


            // The flag is set before the text is written so the restored balance uses the matching
            // format.
            SetFractFlag(balance);
            SetBalance(balance);
        }

        internal void SetFractFlag(double balance)
        {
            // Fractions are shown unless the remainder is under 0.01, e.g. 12.5 shows decimals
            // while 12 and 12.004 do not.
            _showFract = !(balance % 1 < 0.01);
        }
    }
}

/*
 * Replaces a paytable promotion icon with art loaded from a separate scene and rewires the slot to
 * use it. The public Inject looks the icon up by name in the start-game paytable and maps its id
 * through the icon replacement component, either once or once per column. It then loads the scene
 * and moves the static and animated nodes, plus an optional sound node, into the slot. If a mask
 * is given, it writes the promo into the first spun reel entry, and it wraps the global icon
 * enumerator and icon model with the LucyOnReels decorators. OnStart later swaps matching stopped
 * entities on the start view reels, which finds something only if Inject has already set the promo
 * id. SwitchPromoSpinedReels, given a spin response, inserts the promo into the config reels that
 * the server's reel-strip trigger marks.
 */
using System;
using System.Linq;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.Components;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Components.Promotions.LucyOnReels
{
	internal class LucyOnReelsPromotionIconInjectComponent : SlotComponentBase
	{
		/// <summary>
		/// Carries the ids the caller needs afterwards, for example for SwitchPromoSpinedReels.
		/// PromoIcon stays -1 in per-reel mode, and PromoIconsPerReel keeps its initial empty value
		/// in single mode.
		/// </summary>
		internal class InjectResult
		{
			public int PromoId;
			public int PromoIcon;
			public int[] PromoIconsPerReel;
			public ControlNode PromoSound;
		}

		/// <summary>
		/// Number of random positions tried on each promo reel before that reel is left without the
		/// promo.
		/// </summary>
		private const int SpinedReelsInjectionAttempts = 10;
		private const string PromoSoundName = "sound";
		private const string ReelStripsTriggerName = "RANDOM_REEL_STRIPS";
		//icons
		private const string PerReelPromotionIconStaticTemplate = "icon_{0}_{1}_{2}";
		private const string PerReelPromotionIconAnimTemplate = "anim_{0}_{1}_{2}";
		private const string PromotionIconStaticTemplate = "icon_{0}_{1}";
		private const string PromotionIconAnimTemplate = "anim_{0}_{1}";
		private const string PromotionIconSizeTemplate = "size_{0}_{1}";

		private readonly Game _game;
		private readonly IconModelComponent _iconModelComponent;
		private readonly IconReplacementComponent _iconReplacement;
		private readonly SceneFactory _sceneFactory;
		private readonly DefaultIconNameConvention _iconNameConvention;
		private AbstractNode _promoScene;
		private ControlNode _sound;
		private bool _perReelIcons;
		private bool _injectedOnStart;
		private int[] _iconMask;
		/// <summary>
		/// -1 means no promo has been found yet. OnStart compares view reel icons to this value, so
		/// nothing is swapped until Inject succeeds.
		/// </summary>
		private int _promoId = -1;
		private int _promoIcon = -1;
		private int[] _promoIconsPerReel = Core.Utils.Array<int>.Empty;

		public LucyOnReelsPromotionIconInjectComponent(Game game, IconModelComponent iconModelComponent, SceneFactory sceneFactory, IconReplacementComponent iconReplacement)
		{
			_game = game;
			_iconModelComponent = iconModelComponent;
			_sceneFactory = sceneFactory;
			_iconReplacement = iconReplacement;
			_iconNameConvention = new DefaultIconNameConvention("icon_", "anim_");
		}

		public InjectResult Inject(string promotionIconName, string promotionIconObjectPath, int[] iconMask = null, bool fakeReelsFromFeature = false, bool perReelIcons = false, bool optimize = false)
		{
			var spinResponse = StartGameResponse;

			if (spinResponse.PayTable != null)
			{
				// Names match case-insensitively, and null entries or null names are skipped. When
				// no entry matches, the method returns null without changing any state.
				var promoIconId = spinResponse.PayTable.FirstOrDefault(i => i != null && i.name != null && i.name.Equals(promotionIconName, StringComparison.OrdinalIgnoreCase));
				
				if (promoIconId != null)
				{
					_iconMask = iconMask;
					_promoId = promoIconId.id;
					_perReelIcons = perReelIcons;

					if (perReelIcons)
					{
						_promoIconsPerReel = new int[Params.SlotColumns];

						for(var i = 0; i < Params.SlotColumns; i++)
						{
							// Each column gets its own replacement index for the same paytable id.
							_promoIconsPerReel[i] = _iconReplacement.Replace(promoIconId.id, i);
						}
					}
					else
					{
						_promoIcon = _iconReplacement.Replace(promoIconId.id);
					}

					return Inject(promotionIconObjectPath, fakeReelsFromFeature, perReelIcons, optimize);
				}
			}

			return null;
		}
		
		protected override void OnStart()
		{
			if (_injectedOnStart)
			{
				return;
			}

			_injectedOnStart = true;
			InjectToInitialReels(_perReelIcons);
		}
		

		protected override void OnDispose()
		{
			_promoScene.DisposeIfNotNull();
		}
		
		private InjectResult Inject(string promotionIconObjectPath, bool fakeReelsFromFeature, bool perReelIcons, bool optimize = false)
		{
			var promotionIconScenePath = $"{promotionIconObjectPath}/{"scene.object"}";
			// Only a MultiPathSceneFactory can load the scene by path here; any other factory type
			// throws.
			var multiPathSceneFactory = _sceneFactory as MultiPathSceneFactory;

			if (multiPathSceneFactory == null)
			{
				throw new Exception("MultiPathSceneFactory is null");
			}

			var promoScene = multiPathSceneFactory.Create<AbstractNode>(promotionIconScenePath);
			// Kept so that OnDispose can dispose the loaded scene.
			_promoScene = promoScene;

			_iconModelComponent.SetIconsAndSoundsHack();

			if (perReelIcons)
			{
				if (optimize)
				{
					// With optimize set, the animated nodes of all columns are gathered first and
					// passed together to RemoveDuplicatedDecoders before they are moved into the
					// slot.
					var nodes = new AbstractNode[Params.SlotColumns];

					for (var i = 0; i < Params.SlotColumns; i++)
					{
						nodes[i] = 
							promoScene.FindById(string.Format(PerReelPromotionIconAnimTemplate, 1, 1, i));
					}

					SceneObjectsOptimizer.RemoveDuplicatedDecoders(nodes);
				}

				for (var i = 0; i < Params.SlotColumns; i++)
				{
					InjectPromoToIcons
					(
						GameEnvironment.Icons, 
						promoScene, 
						_iconNameConvention, 
						_promoIconsPerReel[i],
						string.Format(PerReelPromotionIconStaticTemplate, 1, 1, i),
						string.Format(PerReelPromotionIconAnimTemplate, 1, 1, i),
						string.Format(PromotionIconSizeTemplate, 1, 1)
					);
				}
			}
			else
			{
				InjectPromoToIcons
				(
					GameEnvironment.Icons,
					promoScene,
					_iconNameConvention,
					_promoIcon,
					string.Format(PromotionIconStaticTemplate, 1, 1),
					string.Format(PromotionIconAnimTemplate, 1, 1),
					string.Format(PromotionIconSizeTemplate, 1, 1)
				);
			}

			InjectSoundToSlot(promoScene);

			if (!fakeReelsFromFeature && _iconMask != null)
			{
				// Per-reel mode leaves _promoIcon at -1, so the first reel's own index is used
				// for the spun reel instead.
				InjectPromoToSpinedReels(perReelIcons ? _promoIconsPerReel[0] : _promoIcon);
			}

			// In single mode, the enumerator and the model get a one-element array holding
			// _promoIcon; in per-reel mode, they get every column's index.
			var iconsPerReel = _promoIcon >= 0 ? new[] { _promoIcon } : _promoIconsPerReel;
			// The decorators wrap whatever enumerator and model are installed at the time, so each
			// call that reaches this point adds another layer.
			InjectIconEnumerator(iconsPerReel);
			InjectIconModel(iconsPerReel);

			return new InjectResult
			{
				PromoId = _promoId,
				PromoIcon = _promoIcon,
				PromoSound = _sound,
				PromoIconsPerReel = _promoIconsPerReel
			};
		}

		private void InjectToInitialReels(bool perReelIcons)
		{
			// Walks the start view reels and points the drawable index of each stopped entity that
			// shows the paytable promo id at the replacement index, using that reel's own index in
			// per-reel mode.
			for (int reelIndex = 0; reelIndex < StartGameResponse.ViewReels.Count; reelIndex++)
			{
				var reel = StartGameResponse.ViewReels[reelIndex];

				for (int iconIndex = 0; iconIndex < reel.Count; iconIndex++)
				{
					if (reel[iconIndex] == _promoId)
					{
	                    GameEnvironment.ReelEngine.GetStopedEntity(reelIndex, iconIndex).TrySetEntityIndex(GameEnvironment.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex), perReelIcons ? _promoIconsPerReel[reelIndex] : _promoIcon);
					}
				}
			}
		}

		private void InjectPromoToIcons(ContainerNode slotIcons, AbstractNode promoScene, IIconNameConvention convention, int promoIconIndex, string staticName, string animName, string sizeName)
		{
			var promoIconStaticNode = promoScene.FindById(staticName);
			var promoIconAnimNode = promoScene.FindById(animName);
			var promoIconSizeNode = promoScene.FindById(sizeName);
			var slotStartNode = GameEnvironment.RootScene.FindById("slot_start");

			// Scaling runs only when slot_start has a nonzero size. The larger of the two axis
			// ratios is applied uniformly to both nodes, so the art reaches at least the cell size
			// in both directions. For example, a 200x150 cell and a 100x100 size node give ratios
			// 2.0 and 1.5, so the scale is 2.0.
			var slotStartSize = slotStartNode.BoundingRect.Size();
			if (!Size.IsValueZero(ref slotStartSize))
			{
				var scaleX = (float)slotStartNode.BoundingRect.Width / (float)promoIconSizeNode.BoundingRect.Width;
				var scaleY = (float)slotStartNode.BoundingRect.Height / (float)promoIconSizeNode.BoundingRect.Height;

			    var scale = scaleX > scaleY ? scaleX : scaleY;

			    promoIconAnimNode.TransformModel.Scale = promoIconStaticNode.TransformModel.Scale =  new Vector2D(scale, scale);
			}
			// Renaming the nodes to the convention's names for the replacement index is what lets
			// LucyOnReelsPromotionIconModel find them in the slot icon container by that index.
			promoIconStaticNode.Id = convention.GetName(promoIconIndex);
			promoIconAnimNode.Id = convention.GetName(promoIconIndex, true);

			((ContainerNode) (promoIconStaticNode.Parent)).RemoveChild(promoIconStaticNode);
			((ContainerNode) (promoIconAnimNode.Parent)).RemoveChild(promoIconAnimNode);

			// The nodes are detached from the promo scene first, so each one has a single parent:
			// the slot icon container.
			slotIcons.AddChild(promoIconStaticNode);
			slotIcons.AddChild(promoIconAnimNode);
		}

		private void InjectPromoToSpinedReels(int promoIcon)
		{
			// Writes the promo index into the first spun reel entry at each position where the
			// mask is positive, and ignores mask entries beyond that entry's length. For example,
			// a mask of {0,1,0} sets position 1 only.
			if (_iconMask != null && StartGameResponse.SpinedReels != null && StartGameResponse.SpinedReels.Count > 0)
			{
				var spinedReel = StartGameResponse.SpinedReels[0];

				for (int i = 0; i < _iconMask.Length && i < spinedReel.Count; i++)
				{
					if (_iconMask[i] > 0)
					{
						spinedReel[i] = promoIcon;
					}
				}
			}
		}

		/// <summary>
		/// Finds which columns of the server's random reel strip contain the paytable icon. If any
		/// do, it replaces the enumerator's spun reels with copies of the config reels, with the
		/// promo inserted into each of those columns and the result passed through ToLineReel.
		/// </summary>
		public void SwitchPromoSpinedReels(SpinResponseEx response, int payTableIcon, int[] promoIconsPerReel)
		{
			var promoReels = GetPromoReels(response, payTableIcon);

			if (promoReels.Length == 0) return;

			GameEnvironment.IconEnumerator.SetSpinedReels(
				GetPromoSpinedReelsFromConfig(
					GameEnvironment.GameConfig.StaticConfig.SpinedReels,
					promoReels,
					promoIconsPerReel
				)
				.ToLineReel()
			);
		}

		private System.Collections.Generic.List<System.Collections.Generic.List<int>> GetPromoSpinedReelsFromConfig(int[][] reelsArray, int[] promoReels, int[] promoIconsPerReel)
		{
			var reels = new System.Collections.Generic.List<System.Collections.Generic.List<int>>();

			for (int i = 0; i < reelsArray.Length; i++)
			{
				var reel = reelsArray[i];
				// The config arrays are copied, so the static config is not changed by the
				// insertion.
				var copy = new int[reel.Length];
				Array.Copy(reel, copy, reel.Length);

				if (Array.IndexOf(promoReels, i) >= 0)
				{
					var repeatCount = SpinedReelsInjectionAttempts;
					var injected = false;

					do
					{
						// A position is replaced only where IsSingleIcon holds, and a hit ends the
						// loop at once. After SpinedReelsInjectionAttempts misses, the reel is
						// kept without the promo.
						var randomInjectionIndex = _game.Random.Next(1, copy.Length - 1);

						if (copy.IsSingleIcon(randomInjectionIndex))
						{
							copy[randomInjectionIndex] = promoIconsPerReel[i];
							injected = true;
						}
						else
						{
							repeatCount--;
						}
					} 
					while (!injected && repeatCount > 0);
				}

				reels.Add(copy.ToList());
			}

			return reels;
		}

		private static int[] GetPromoReels(SpinResponseEx response, int payTableIcon)
		{
			var list = new System.Collections.Generic.List<int>();

			// Only the first feature trigger whose type matches the reel-strip name counts. A
			// missing trigger or a null strip gives an empty array, and SwitchPromoSpinedReels
			// then returns without changes.
			if (response.TryGetFirstFeatureTriggerValue(
				t => t.TriggerType.Equals(ReelStripsTriggerName, StringComparison.OrdinalIgnoreCase),
				out NreReelStripMessage reelStripMessage) && reelStripMessage.reelStrip != null
			)
			{
				for (var i = 0; i < reelStripMessage.reelStrip.Length; i++)
				{
					// A column is listed once, however many times the icon appears in it.
					if (Array.IndexOf(reelStripMessage.reelStrip[i], payTableIcon) >= 0)
					{
						list.Add(i);
					}
				}
			}

			return list.ToArray();
		}

		private void InjectSoundToSlot(AbstractNode promoScene)
		{
			_sound = promoScene.FindById<ControlNode>(PromoSoundName);

			// The sound is optional; when it is present, it is moved under the root scene and also
			// returned in InjectResult.
			if (_sound == null) return;

			((ContainerNode)_sound.Parent).RemoveChild(_sound);
			GameEnvironment.RootScene.AddChild(_sound);
		}

		private void InjectIconEnumerator(int[] promoIconsPerReel)
		{
			GameEnvironment.IconEnumerator = new LucyOnReelsPromotionIconEnumerator(GameEnvironment.IconEnumerator, GameEnvironment.SlotState, StartGameResponse, Params, promoIconsPerReel);
		}

		private void InjectIconModel(int[] promoIconsPerReel)
		{
			GameEnvironment.IconModel = new LucyOnReelsPromotionIconModel(GameEnvironment.IconModel, GameEnvironment.Icons, _iconNameConvention, string.Empty, promoIconsPerReel);
		}
	}
}

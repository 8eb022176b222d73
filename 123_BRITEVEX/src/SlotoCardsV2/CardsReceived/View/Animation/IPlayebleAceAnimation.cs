/*
 * Ace animations: a particle animation with an int argument and a delay, and showing the ace
 * button with a transition delay.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.View.Animation
{
	public interface IPlayebleAceAnimation
	{
		Task PlayAceParticleAnimation(int data, int lastTransitionDelay);
		Task ShowAceButton(int transitionDelay);
	}
}

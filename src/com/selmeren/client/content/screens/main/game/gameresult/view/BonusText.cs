/*
 * Declares an empty BonusText class with no fields or methods.
 */
namespace com.selmeren.client.content.screens.main.game.gameresult.view {

	using com.selmeren.client.gui.ugui;
	using DG.Tweening;
	using com.selmeren.util;
	using com.selmeren.util.support;
	using Text = UnityEngine.UI.Text;

	public class BonusText {
	}
}

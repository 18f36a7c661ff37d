/*
 * Shows a dice-combination image picked by cell type, which fades in, holds, fades out and then
 * destroys its own game object. Create picks the sprite, makes the image transparent and starts
 * anim. StopDiceHelperAnim ends any earlier sequence before anim builds a new one.
 */
using UnityEngine;
using com.selmeren.client;
using com.selmeren.client.gui.ugui;
using DG.Tweening;

namespace games.renranex.client.parts
{
	public class YADiceHelperPart : MonoBehaviour
	{
		public const float DELAY = 0.5f;
		public const float FADE_IN_TIME = 0.4f;
		public const float SHOW_IN_TIME = 2.0f;
		/// <summary>
		/// TIME is the full run: 0.5 delay + 0.4 fade in + 2.0 hold + 0.4 fade out = 3.3 seconds.
		/// </summary>
		public const float TIME = 3.3000002f;
		
		[SerializeField]
		MultiImage image;

		protected int cellType;
		
		private DG.Tweening.Sequence mySequence;

		/**
	    * Create YA dice helper object .
	    */
		public static YADiceHelperPart Create(int cellType)
		{
			var cg = Env.GetPrefab2<YADiceHelperPart>("YADiceHelperPart");
			cg.cellType = cellType;

			// Cell types other than 9 to 13 keep the prefab's sprite.
			switch (cellType)
			{
			case 9:
				cg.image.SetSpriteName("RoyalDice-combinations_3ofakind");
				break;
			case 10:
				cg.image.SetSpriteName("RoyalDice-combinations_4ofakind");
				break;
			case 11:
				cg.image.SetSpriteName("RoyalDice-combinations_fullhouse");
				break;
			case 12:
				cg.image.SetSpriteName("Royaldice-combinations_smallstraight");
				break;
			case 13:
				cg.image.SetSpriteName("Royaldice-combinations_largestraight");
				break;
			}
			cg.Show();
			// Alpha is set to zero first so the fade in starts fully transparent.
			cg.image.color = new Color(cg.image.color.r, cg.image.color.g, cg.image.color.b, 0);
			cg.anim();
			return cg;
		}
		
		public void anim(){
			
			StopDiceHelperAnim();
			
			var fadeTime = DELAY;

			mySequence = DG.Tweening.DOTween.Sequence();
			
			Color color1;
			Color color2;
			
			color1 = new Color(image.color.r, image.color.g, image.color.b, 1);
			// SetDelay holds the whole sequence back by DELAY before the fade in begins.
			mySequence
				.Append(image.DOColor(color1, FADE_IN_TIME))
				.SetDelay(fadeTime);
			fadeTime += FADE_IN_TIME;

			fadeTime += SHOW_IN_TIME;
				
			color2 = new Color(image.color.r, image.color.g, image.color.b, 0);
			mySequence
				.AppendInterval(SHOW_IN_TIME)
				.Append(image.DOColor (color2, FADE_IN_TIME));
			fadeTime += FADE_IN_TIME;
			
			// The object removes itself once the fade out ends.
			mySequence.OnComplete(() =>
				{
					GameObject.Destroy(gameObject);
				});
			
			mySequence.Play ();
		}
		
		public void StopDiceHelperAnim(){
			if (mySequence != null && mySequence.IsPlaying()) {
				mySequence.Complete();
			}
			mySequence = null;
		}

		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}

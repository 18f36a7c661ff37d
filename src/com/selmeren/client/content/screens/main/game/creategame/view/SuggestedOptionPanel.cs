/*
 * Shows three suggested modes, each with an icon, a mode name and a further text. Create only
 * loads the prefab, so Init must follow to set the sprites, which SpriteManager looks up by the
 * given names, and all nine texts.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using Image = UnityEngine.UI.Image;
using com.selmeren.client.gui.ugui;


namespace com.selmeren.client.content.screens.main.game.creategame.view
{
	public sealed class SuggestedOptionPanel : RectTransformPanel
	{
		[SerializeField] Image modeIcon1;
		[SerializeField] Image modeIcon2;
		[SerializeField] Image modeIcon3;

		[SerializeField] TextMeshProUGUI modeText1;
		[SerializeField] TextMeshProUGUI modeText2;
		[SerializeField] TextMeshProUGUI modeText3;

		[SerializeField] TextMeshProUGUI text1;
		[SerializeField] TextMeshProUGUI text2;
		[SerializeField] TextMeshProUGUI text3;

		public static SuggestedOptionPanel Create()
		{
			SuggestedOptionPanel v = Env.GetPrefab2<SuggestedOptionPanel>("creategame/suggestedOptionPanel");
			return v;
		}

		/// <summary>
		/// Arguments pair by number: modeIcon1, modeText1 and text1 fill the first slot, and the
		/// same holds for slots 2 and 3.
		/// </summary>
		public void Init(string modeIcon1, string modeIcon2, string modeIcon3, string modeText1, string modeText2, string modeText3, string text1, string text2, string text3)
		{
			this.modeIcon1.sprite = SpriteManager.GetSprite(modeIcon1);
			this.modeIcon2.sprite = SpriteManager.GetSprite(modeIcon2);
			this.modeIcon3.sprite = SpriteManager.GetSprite(modeIcon3);

			this.modeText1.text = modeText1;
			this.modeText2.text = modeText2;
			this.modeText3.text = modeText3;

			// Only the three mode names get a forced mesh update, so their text data is current as
			// soon as Init returns.
			this.modeText1.ForceMeshUpdate();
			this.modeText2.ForceMeshUpdate();
			this.modeText3.ForceMeshUpdate();

			this.text1.text = text1;
			this.text2.text = text2;
			this.text3.text = text3;
		}
	}
}

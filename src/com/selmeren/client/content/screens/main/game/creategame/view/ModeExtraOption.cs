/*
 * Creates one extra-option row, a toggle with a label, from a prefab, and makes every change of
 * the toggle's value, whether on or off, play the select sound.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using Toggle = UnityEngine.UI.Toggle;
using com.selmeren.client.gui.ugui;



namespace com.selmeren.client.content.screens.main.game.creategame.view
{
	public sealed class ModeExtraOption : RectTransformPanel
	{
		[SerializeField] Toggle toggle;
		[SerializeField] TextMeshProUGUI text;

		public static ModeExtraOption Create()
		{
			// The sound listener is added only here, so a row obtained any other way plays no
			// sound.
			ModeExtraOption v = Env.GetPrefab2<ModeExtraOption>("creategame/modeExtraOption");
			v.Toggle.onValueChanged.AddListener((value) =>
				{
					Env.GetAudioSystem().play(data.DefaultKeySet.SF_SELECT_GAMEOPTION,1);
				}
			);
			return v;
		}

		public Toggle Toggle
		{
			get { return toggle; }
		}

		public TextMeshProUGUI Text
		{
			get { return text; }
		}
	}
}

/*
 * Bundles the image, text and toggle of one mode button for read-only access; the icon field has
 * no getter, and RectTransform calls GetComponent on every read.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.screens.main.game.creategame.view
{
	public sealed class ModeButton : MonoBehaviour
	{
		[SerializeField] Image image;
		[SerializeField] Image icon;
		[SerializeField] TextMeshProUGUI text;
		[SerializeField] Toggle toggle;

		public TextMeshProUGUI Text
		{
			get { return text; }
		}

		public Toggle Toggle
		{
			get { return toggle; }
		}

		public Image Image
		{
			get { return image; }
		}

		public RectTransform RectTransform
		{
			get { return GetComponent<RectTransform>(); }
		}
	}
}

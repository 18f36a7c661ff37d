/*
 * Gets the smile's prefab by its file name, records that object on the presenter and returns the
 * AnimatedSmileView on it, linked to that presenter. The rect, image and animator are
 * inspector-assigned fields.
 */
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.util;
using com.selmeren.client.content.chat.smiles;

namespace com.selmeren.client.content.chat.view
{
	public class AnimatedSmileView : MonoBehaviour, IView
	{
		[SerializeField]
		public RectTransform rectTransform;

		[SerializeField]
		public Image image;

		[SerializeField]
		public Animator animator;

		private SmilesBundle.AnimatedSmile presenter;
		public static AnimatedSmileView Create(SmilesBundle.AnimatedSmile presenter)
		{
			GameObject prefab = null;
			prefab = Env.GetPrefab2(presenter.file, false);
			prefab = prefab.gameObject;
			AnimatedSmileView smileView = prefab.GetComponent<AnimatedSmileView>();
			presenter.prefab = prefab;
			smileView.presenter = presenter;
			return smileView;
		}
	}
}

using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.screens.main.lobby.home
{
	/// <summary>
	/// Base of the home screen views of the games.
	/// </summary>
	public class HomeScreenView : RectTransformPanel
	{
		protected HomeScreen presenter;

		/// <summary>
		/// Loads the view from the prefab "Main/" followed by the view's class name.
		/// </summary>
		public static HomeScreenView Create<T>() where T : HomeScreenView
		{
			return Env.GetPrefab2<T>("Main/" + typeof(T).Name);
		}

		public virtual void Init(HomeScreen presenter)
		{
			this.presenter = presenter;
		}

		/// <summary>
		/// Shows again what may have changed while the screen was away.
		/// </summary>
		public void Refresh()
		{
			UpdatePlayers();
		}

		protected virtual void OnEnable()
		{
			if (presenter != null)
			{
				UpdatePlayers();
			}
		}

		/// <summary>
		/// Shows the players of the room; views with player counts override it.
		/// </summary>
		protected virtual void UpdatePlayers()
		{
		}

		/// <summary>
		/// Makes the lock over a game mode that the player may not play yet: the button's image
		/// darkened, the mode's icon, and the text of the key telling why. The caller puts it on
		/// the button.
		/// </summary>
		protected GameObject CreateLock(Image buttonImage, string textKey, Image icon)
		{
			Image shade = GameObjectUtils.CreateWithComponent<Image>("Lock");
			RectTransform lockTransform = shade.rectTransform;
			lockTransform.anchorMin = Vector2.zero;
			lockTransform.anchorMax = Vector2.one;
			lockTransform.offsetMin = Vector2.zero;
			lockTransform.offsetMax = Vector2.zero;
			if (buttonImage != null)
			{
				shade.sprite = buttonImage.sprite;
			}
			shade.color = new Color(0, 0, 0, 0.6f);

			if (icon != null)
			{
				Image lockIcon = GameObjectUtils.CreateWithComponent<Image>("Icon");
				lockIcon.sprite = icon.sprite;
				lockIcon.color = Color.gray;
				lockIcon.rectTransform.SetParent(lockTransform, false);
				lockIcon.rectTransform.sizeDelta = icon.rectTransform.sizeDelta;
			}

			TextMeshProUGUI label = GameObjectUtils.CreateWithComponent<TextMeshProUGUI>("Text");
			label.text = Env.GetString(textKey);
			label.rectTransform.SetParent(lockTransform, false);
			label.rectTransform.anchorMin = Vector2.zero;
			label.rectTransform.anchorMax = Vector2.one;
			label.rectTransform.offsetMin = Vector2.zero;
			label.rectTransform.offsetMax = Vector2.zero;
			return shade.gameObject;
		}
	}
}

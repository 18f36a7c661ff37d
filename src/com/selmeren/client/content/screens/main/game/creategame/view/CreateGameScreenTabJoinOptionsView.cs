/*
 * Holds the widgets of the create-game join options tab and exposes them through read-only
 * getters. The class has no behaviour of its own, so code that sets labels, wires listeners or
 * reads the choices does it through these properties. Every field is set only by Unity
 * serialization, so a reference left unassigned in the prefab is returned as null.
 */
using com.selmeren.client.gui.ugui;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;
using Toggle = UnityEngine.UI.Toggle;

namespace com.selmeren.client.content.screens.main.game.creategame.view
{
	public sealed class CreateGameScreenTabJoinOptionsView : RectTransformPanel
	{
		/// <summary>
		/// Group that holds the three join-mode ToggleObjects below; each ToggleObject has a
		/// matching label field further down.
		/// </summary>
		[SerializeField] ToggleButtonGroup toggleGroup;
		[SerializeField] ToggleObject toggleButtonEveryBody;
		[SerializeField] ToggleObject toggleButtonInvite;
		[SerializeField] ToggleObject toggleButtonApproval;
		[SerializeField] TextMeshProUGUI toggleButtonEveryBodyText;
		[SerializeField] TextMeshProUGUI toggleButtonInviteText;
		[SerializeField] TextMeshProUGUI toggleButtonApprovalText;

		/// <summary>
		/// Plain Unity Toggles with their own labels, kept apart from the group above.
		/// </summary>
		[SerializeField] Toggle toggleObserversAllowed;
		[SerializeField] Toggle toggleVipsOnly;
		[SerializeField] TextMeshProUGUI toggleObserversAllowedText;
		[SerializeField] TextMeshProUGUI toggleVipsOnlyText;

		[SerializeField] TextMeshProUGUI title;
		[SerializeField] Image vipBackground;
		[SerializeField] TextMeshProUGUI vipLabel;

		/// <summary>
		/// No property here has a setter, so callers can use these references but cannot replace
		/// them.
		/// </summary>
		public Image VipBackground
		{
			get { return vipBackground; }
		}
		public TextMeshProUGUI VipLabel
		{
			get { return vipLabel; }
		}

		public ToggleButtonGroup ToggleGroup
		{
			get { return toggleGroup; }
		}
		public ToggleObject ToggleButtonEveryBody
		{
			get { return toggleButtonEveryBody; }
		}
		public ToggleObject ToggleButtonInvite
		{
			get { return toggleButtonInvite; }
		}
		public ToggleObject ToggleButtonApproval
		{
			get { return toggleButtonApproval; }
		}
		public TextMeshProUGUI ToggleButtonEveryBodyText
		{
			get { return toggleButtonEveryBodyText; }
		}
		public TextMeshProUGUI ToggleButtonInviteText
		{
			get { return toggleButtonInviteText; }
		}
		public TextMeshProUGUI ToggleButtonApprovalText
		{
			get { return toggleButtonApprovalText; }
		}

		public Toggle ToggleObserversAllowed
		{
			get { return toggleObserversAllowed; }
		}
		public Toggle ToggleVipsOnly
		{
			get { return toggleVipsOnly; }
		}
		public TextMeshProUGUI ToggleObserversAllowedText
		{
			get { return toggleObserversAllowedText; }
		}
		public TextMeshProUGUI ToggleVipsOnlyText
		{
			get { return toggleVipsOnlyText; }
		}

		public TextMeshProUGUI Title
		{
			get { return title; }
		}
	}
}

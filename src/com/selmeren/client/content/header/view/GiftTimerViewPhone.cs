/*
 * Phone view for the gift timer. It shows the next-gift time, switches between countdown and
 * collect button through an Animator bool or plain visibility, and swaps the time text for a guest
 * registration button. Create binds an existing component on the peer to its presenter, and
 * OnDestroy disposes that presenter.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;


using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.header.view {
  public sealed class GiftTimerViewPhone : RectTransformPanel, IAbstractGiftTimerView, IGiftTimerView, IView {

    private const string claimButtonBool = "claimbutton_active";

    [SerializeField]
    private Button collect;
    [SerializeField]
    private TextMeshProUGUI giftMessage;
    [SerializeField]
    private Animator animator;

    private GiftTimer presenter;
    private Button registerGuest;

    public static GiftTimerViewPhone Create(GameObject peer, GiftTimer presenter) {
        // The peer must already carry this component; otherwise GetComponent yields null and the
        // next line throws.
        GiftTimerViewPhone view = peer.GetComponent<GiftTimerViewPhone>();
      view.presenter = presenter;
      view.collect.onClick.AddListener(presenter.collect);
      view.collect.SetText(Env.GetString(DefaultKeySet.LB_COLLECT));
      return view;
    }

    public void setTime(string hours, string min) { giftMessage.text = Env.GetString(DefaultKeySet.LB_NEXT_GIFT) + " " + hours + ":" + min; }

    public void showCollectButton() {
      // A hidden view ignores the call. updateTime calls this method or showTimer on every tick,
      // so the state catches up on the first tick after the view becomes visible.
      if (RectTransform.IsVisibleInHierarchy()) {
        if (animator != null) {
          animator.SetBool(claimButtonBool, true);
        } else {
          collect.SetVisible(true);
        }
      }
    }

    public void showTimer() {
      if (RectTransform.IsVisibleInHierarchy()) {
        if (animator != null) {
          animator.SetBool(claimButtonBool, false);
        } else {
          collect.SetVisible(false);
        }
      }
    }

    public void setVisible(bool b) { RectTransform.SetVisible(b); }


    public void UpdateViewMode(bool isGuest) {
      // The register button is built only once, from a prefab. It is placed under the time text's
      // parent with the same offsets, so it covers the same area as the text it replaces.
      if (registerGuest == null) {
        registerGuest = Env.GetPrefab2<Button>("giftTimer/registerGuest");
        registerGuest.transform.SetParent(giftMessage.transform.parent, false);
        registerGuest.onClick.AddListener(presenter.RegisterGuest);
        registerGuest.GetComponentInChildren<TextMeshProUGUI>().text = Env.GetString(DefaultKeySet.LB_REGISTER_TO_ACTIVATE_GIFT);
        registerGuest.GetComponent<RectTransform>().offsetMin = giftMessage.rectTransform.offsetMin;
        registerGuest.GetComponent<RectTransform>().offsetMax = giftMessage.rectTransform.offsetMax;
      }
      giftMessage.gameObject.SetActive(!isGuest);
      registerGuest.gameObject.SetActive(isGuest);
    }

    public void OnDestroy() {
      if (presenter != null) {
        presenter.Dispose();
      }
    }
  }
}

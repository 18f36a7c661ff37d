/*
 * View for the rewarded-video shop item. The presenter switches the button between an enabled
 * state and a disabled one that carries placeholder or countdown text, and it sets the coin label.
 * The countdown is a DOTween tween tagged "videoItem"; when it finishes it calls the presenter's
 * VideoRequest to fetch the reward state again.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.dialogs.wallet.view
{
    public class VideoItemView : RectTransformPanel
    {
        [SerializeField]
        private Button videoBtn;
        
        [SerializeField]
        private TextMeshProUGUI videoCoinsLbl;
        
        [SerializeField]
        private TextMeshProUGUI videoBtnText;
        
        [SerializeField]
        private GameObject videoBtnImage;
        
        [SerializeField]
        private Image videoImage;

        private VideoItem presenter;
        
        public static VideoItemView Create(VideoItem presenter)
        {
            VideoItemView videoView =
                Env.GetPrefab2("PaymentDialog/VideoItem", false).GetComponent<VideoItemView>();

            videoView.presenter = presenter;
            
            videoView.Init();

            return videoView;
        }

        public void Init()
        {
            videoCoinsLbl.text = string.Empty;

            videoBtn.onClick.AddListener(presenter.OnClick);
            
            SetBtnText(false, "--:--");
            
            // Stops any countdown left over from an earlier view.
            DOTween.Kill("videoItem", false);
        }

        public void SetBtnText(bool btnEnable, string text)
        {
            VideoItem.DebugLog($"SetBtnText {btnEnable} {text}");

            // Alpha 1 shows the video image in the enabled state, and alpha 0 hides it.
            videoImage.color = new Color(255, 255, 255, btnEnable ? 1 : 0);

            videoBtnImage.SetActive(btnEnable);
            videoBtn.interactable = btnEnable;
            videoBtnText.text = text;
        }

        public void SetCoinText(string text)
        {
            VideoItem.DebugLog($"SetCoinText {text}");

            videoCoinsLbl.text = text;
        }

        public void ShowTimer(int timeTotal)
        {
            VideoItem.DebugLog($"ShowTimer {timeTotal}");
            
            // Killing by id keeps a single countdown running, so a new timer replaces the old one
            // instead of both finishing and requesting twice.
            DOTween.Kill("videoItem", false);

            var currValue = timeTotal;
            var oldValue = -1;
            
            // Tweens an int linearly from timeTotal to 0 over timeTotal seconds, about one step
            // per second. For example, 90 starts at 90, and the label is rewritten only when the
            // whole value changes.
            DOTween.To(() => currValue, x => currValue = x, 0, timeTotal)
                .OnUpdate(() =>
                {
                    if (oldValue != currValue)
                    {
                        videoBtnText.text = AlarmClock.FormatTime(currValue, true);
                        oldValue = currValue;
                    }
                })
                .SetId("videoItem")
                .OnComplete(presenter.VideoRequest)
                .SetEase(Ease.Linear);
        }
    }
}

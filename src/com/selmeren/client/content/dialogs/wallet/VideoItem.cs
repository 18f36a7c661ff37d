/*
 * Drives the rewarded-video entry in the wallet shop. It asks the server whether a video reward
 * can be claimed and, through its view, shows either a countdown, a watch-ad button or a "--:--"
 * placeholder; a click plays an incentivized ad. Two per-user timestamps in PlayerPrefs, the next
 * reward time and the next allowed server request, let UpdateVideo skip the request while both are
 * still in the future. The constructor subscribes to static ad SDK events, so Dispose must be
 * called to detach them. A finished ad starts the cooldown timer, an ad that becomes playable
 * re-runs UpdateVideo, and an expired view countdown calls VideoRequest again.
 */
using System;
using System.Collections.Generic;
using com.selmeren.client.content.dialogs.view;
using com.selmeren.client.content.dialogs.wallet.view;
using com.selmeren.client.data;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.elritec;
using com.selmeren.util;
using DG.Tweening;
using UnityEngine;

namespace com.selmeren.client.content.dialogs.wallet
{
    public class VideoItem : SimplePresenter<VideoItemView>
    {
        private static bool DEBUG = true;

        /// <summary>
        /// Seconds that must pass after a successful server reply before UpdateVideo may skip the
        /// request; stored as now plus 300 under NextRequestTimeKey.
        /// </summary>
        private const int requestInterval = 300;
        
        /// <summary>
        /// Cooldown in seconds from the last successful reply, used by onAdFinishedEvent to start
        /// the timer; it stays 0 until a reply has been parsed.
        /// </summary>
        private long defaultCooldown;
        /// <summary>
        /// Coins for one video, taken from the first reward entry of the last reply and shown on
        /// the view, the reward dialog and tracking events; it is 0 when the entry lacks the value.
        /// </summary>
        private int rewardValue;

        public VideoItem()
        {
            // Static events keep this instance reachable until Dispose removes these handlers.
            Vungle.onAdFinishedEvent += onAdFinishedEvent;
            Vungle.adPlayableEvent += adPlayableEvent;
        }

        public static void DebugLog(string msg)
        {
            if (!DEBUG)
            {
                return;
            }

            Logger.info("[Vungle] " + msg);
        }

        protected override VideoItemView CreateView()
        {
            return VideoItemView.Create(this);
        }
        
        /// <summary>
        /// Both keys end in the current user's id, e.g. user 42 gives "nextRewardAvailableTime42",
        /// so accounts on the same device keep separate timers. Values are stored as strings of
        /// seconds.
        /// </summary>
        private string NextRewardAvailableTimeKey => $"nextRewardAvailableTime{Env.GetMe().getId()}";
        private string NextRequestTimeKey => $"nextRequestTime{Env.GetMe().getId()}";

        /// <summary>
        /// Whole seconds from DateTime ticks. Only differences between this value and the stored
        /// ones are used, so where the count starts does not matter.
        /// </summary>
        private long DateTimeNowSecs => DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
        
        /// <summary>
        /// Uses the cached times when it can; a missing or unparsable entry falls through to
        /// VideoRequest.
        /// </summary>
        public void UpdateVideo()
        {
            DebugLog("UpdateVideo");

            if (long.TryParse(PlayerPrefs.GetString(NextRewardAvailableTimeKey, string.Empty),
                    out var nextRewardAvailableTimeSaved))
            {
                DebugLog($"UpdateVideo nextRewardAvailableTimeSaved {nextRewardAvailableTimeSaved}");
                
                long timeToWaitForReward = nextRewardAvailableTimeSaved - DateTimeNowSecs;
                DebugLog($"UpdateVideo timeToWaitForReward {timeToWaitForReward}");
                
                if (long.TryParse(PlayerPrefs.GetString(NextRequestTimeKey, string.Empty), out var nextRequestTimeSaved))
                {
                    DebugLog($"UpdateVideo nextRequestTimeSaved {nextRequestTimeSaved}");
                    long timeToWaitForNextRequest = nextRequestTimeSaved - DateTimeNowSecs;
                    DebugLog($"UpdateVideo timeToWaitForNextRequest {timeToWaitForNextRequest}");
                    
                    // The server call is skipped only when both waits are positive. Example: a
                    // reward at now+120 and a request at now+200 show a 120-second timer. Once the
                    // request time has passed, a fresh request is made even if the reward is still
                    // cooling down.
                    if (timeToWaitForReward > 0 && timeToWaitForNextRequest > 0)
                    {
                        View.SetBtnText(false, string.Empty);
                        View.ShowTimer((int) timeToWaitForReward);
                        return;
                    }
                }
            }
            
            VideoRequest();
        }
        
        /// <summary>
        /// Disables the button with a placeholder, then fetches the reward state for this user and
        /// game; the callback does every view update.
        /// </summary>
        public void VideoRequest()
        {
            DebugLog("VideoRequest");
            
            View.SetBtnText(false, "--:--");
            
            SelmeRenAPI.api(
                "users/" + Env.GetMe().getId() + "/rewards/video?gameID=" + Env.GetClient().game_id,
                (result) =>
                {
                    var videoAvailable = Vungle.isAdvertAvailable();
                    DebugLog($"VideoRequest videoAvailable {videoAvailable}");

                    if (result.fail != null)
                    {
                        // On failure the next-request time is not written, so the following
                        // UpdateVideo requests again.
                        View.SetBtnText(false, "--:--");
                    }
                    else
                    {
                        // Written on every successful reply, even if the body then fails to parse,
                        // so UpdateVideo can rely on the cached reward time for the next 300
                        // seconds.
                        PlayerPrefs.SetString(NextRequestTimeKey, (DateTimeNowSecs + requestInterval).ToString());
                        
                        var resultData = result.data;
                        if (resultData != null && resultData.ContainsKey("rewards") &&
                            resultData["rewards"] is List<object>)
                        {
                            // Read before the rewards list is checked; the cast needs the boxed
                            // value to be a long.
                            defaultCooldown = (long) resultData["defaultCooldown"];
                            DebugLog($"VideoRequest defaultCooldown {defaultCooldown}");

                            var rewards = resultData["rewards"] as List<object>;
                            if (rewards != null && rewards.Count > 0 && 
                                rewards[0] != null && rewards[0] is Dictionary<string, object>)
                            {
                                // Only the first reward entry is used.
                                var gameReward = rewards[0] as Dictionary<string, object>;
                                if (gameReward != null)
                                {
                                    if (gameReward.ContainsKey("rewardValue") &&
                                        gameReward["rewardValue"] != null)
                                    {
                                        rewardValue = int.Parse(gameReward["rewardValue"].ToString());
                                        DebugLog($"VideoRequest rewardValue {rewardValue}");
                                    }
                                    else
                                    {
                                        rewardValue = 0;
                                        DebugLog($"VideoRequest rewardValue parse error");
                                    }

                                    View.SetCoinText(rewardValue.ToString());

                                    if (gameReward.ContainsKey("availableIn"))
                                    {
                                        // availableIn is the number of seconds until the reward
                                        // can be claimed. A positive value starts the countdown
                                        // and is saved, e.g. 600 stores now+600 as the next reward
                                        // time.
                                        var availableInTime = int.Parse(gameReward["availableIn"].ToString());

                                        DebugLog($"VideoRequest availableInTime {availableInTime}");

                                        if (availableInTime > 0)
                                        {
                                            View.SetBtnText(false, string.Empty);
                                            View.ShowTimer(availableInTime);
                                            
                                            PlayerPrefs.SetString(NextRewardAvailableTimeKey, 
                                                (DateTimeNowSecs + availableInTime).ToString());
                                        }
                                        else if (videoAvailable)
                                        {
                                            // With no wait and an ad ready, the button is enabled.
                                            // With no ad ready the placeholder stays until
                                            // adPlayableEvent re-runs UpdateVideo.
                                            View.SetBtnText(true, Env.GetString(DefaultKeySet.LB_WATCH_AD));
                                        }
                                        else
                                        {
                                            View.SetBtnText(false, "--:--");
                                        }
                                    }
                                    else
                                    {
                                       // A reply without availableIn leaves the button as
                                       // VideoRequest set it: disabled, with the placeholder.
                                       DebugLog($"Request reward availableIn parse error");
                                    }
                                }
                                else
                                {
                                    DebugLog($"Parse video request result error!");
                                }
                            }
                            else
                            {
                                DebugLog($"Parse resultData[rewards] error!");
                            }   
                        }
                        else
                        {
                            DebugLog($"Parse resultData error!");
                        }
                    }

                    if (result.rawResult != null)
                    {
                        Debug.Log($"result: {result.rawResult}");
                    }
                    else
                    {
                        Debug.Log("result data NULL!");
                    }
                }, null, SelmeRenAPI.HttpMethod.GET);
        }

        /// <summary>
        /// Runs after any ad ends, completed or not. The cooldown timer and the saved reward time
        /// always come from defaultCooldown, but the reward dialog and END tracking follow only a
        /// completed view.
        /// </summary>
        private void onAdFinishedEvent (AdFinishedEventArgs arg)
        {
            DebugLog($"onAdFinishedEvent {arg.IsCompletedView}");
            
            View.SetBtnText(false, string.Empty);
            View.ShowTimer((int) defaultCooldown);
            
            PlayerPrefs.SetString(NextRewardAvailableTimeKey, (DateTimeNowSecs + defaultCooldown).ToString());

            if (arg.IsCompletedView)
            {
                var dialog = ReceivedFreeCoinsDialogView.Create(rewardValue);
                dialog.ShowOnTop();
                
                TrackerAWS.VideoAdEvent(Evt.END, rewardValue);
            }
        }

        /// <summary>
        /// Only a change to playable re-evaluates the button; losing the ad leaves the current
        /// state as it is.
        /// </summary>
        private void adPlayableEvent(bool playable)
        {
            DebugLog($"adPlayableEvent {playable}");
            
            if (playable)
            {
                UpdateVideo();
            }
        }

        /// <summary>
        /// The button is disabled first so a second tap cannot start another ad while this one
        /// loads.
        /// </summary>
        public void OnClick()
        {
            DebugLog("onClick");
            
            View.SetBtnText(false, "--:--");

            var options = new Dictionary<string, object>();
            options["incentivized"] = true;
            // The tag joins user id and game id with a pipe, e.g. "42|7", and is passed to the ad
            // SDK together with the incentivized flag.
            options["userTag"] = $"{Env.GetMe().getId()}|{Env.GetClient().game_id}";
            Vungle.playAdWithOptions(options);
            
            TrackOnClick();
            
            TrackerAWS.VideoAdEvent(Evt.START, rewardValue);
        }

        /// <summary>
        /// Posts a click statistic for the shop video button; no callback is given, so the reply is
        /// ignored.
        /// </summary>
        private void TrackOnClick()
        {
            string appID = string.Empty;

            var request = new Dictionary<string, object>
            {
                {"appID", appID},
                {"eventName", "onClick"},
                {"eventInitiator", "shopVideoButton"},
                {"eventValue", "1"}
            };

            SelmeRenAPI.api($"users/{Env.GetMe().getId()}/videos/vungle/stats", null, request,
                SelmeRenAPI.HttpMethod.POST);
        }

        /// <summary>
        /// Must run when the owner goes away, or the static events keep calling into this presenter
        /// and its view.
        /// </summary>
        public void Dispose()
        {
            Vungle.onAdFinishedEvent -= onAdFinishedEvent;
            Vungle.adPlayableEvent -= adPlayableEvent;
        }
    }
}

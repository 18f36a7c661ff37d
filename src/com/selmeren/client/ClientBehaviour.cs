/*
 * Boots the game client when the scene starts and forwards Unity's per-frame callbacks to it.
 * Awake adds an input component, then Start points the configuration at the inspector's server and
 * port, has the subclass build the client, sets language, billing, tweening, push and install
 * tracking, and calls client.Init. Start then locks the screen to the client's portrait or
 * landscape pair. Update and LateUpdate pass each frame to the client until OnDestroy releases it.
 */
using System.Collections;
using com.selmeren.client.data;
using com.selmeren.util.support;
using com.selmeren.billing;
using DG.Tweening;
using com.selmeren.client.gui.scripts;
using com.selmeren.push;
using Plugins;
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.selmeren.client
{
    /// <summary>
    /// Application startup behaviour, onto which we will add child behaviours, managers, popups etc.
    /// </summary>
    public abstract class ClientBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Set only from this class or its subclasses through the protected setter.
        /// </summary>
        public static bool IsTabletUISupported
        {
            get;
            protected set;
        }

        public static bool IsPhoneUISupported
        {
            get;
            protected set;
        }

        public static bool IsPhoneUIPortrait
        {
            get;
            protected set;
        }

        protected Client client;

        public string Username;
        public string Password;
        /// <summary>
        /// Server and Port are handed to Configuration.UpdateServer in Start before the client is
        /// created.
        /// </summary>
        public string Server;
        public string Port;
        public bool hardLogin;
        public bool forceCommonReplace;

        /// <summary>
        /// Create client instance.
        /// </summary>
        protected abstract Client CreateClient();

        protected virtual void Awake()
        {
            // Add input manager to client object
            gameObject.AddComponent<InputPositionManager>();
        }

        protected virtual void Start()
        {
            // Set the camera background colour
            GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor = DefaultValues.CONTENT_PANE_BACKGROUND;

            // Set server configurations
            Configuration.UpdateServer(Server, Port);
            Application.targetFrameRate = 60;

            // Create client
            client = CreateClient();

            // Set the game language from the device locale
            Configuration.Set(DefaultKeySet.GAME_LANGUAGE, Locale.GetDefault().getLanguage());

            // Setup in-app billing monitor behaviour.
            BillingController.Create(transform, true);

            // DOTween's pool is sized for 400 tweeners and 100 sequences.
            DOTween.Init().SetCapacity(400, 100);

            client.Init();

            // Hard login
            SetHardLogin();

            // Disable TouchSense haptics
            TouchSense.instance.hapticsEnabled = false;

            // Make UI respond faster to drags
            EventSystem.current.pixelDragThreshold = Mathf.Max(5, Mathf.RoundToInt((Screen.dpi / 577) * 30));

            // Setup push notifications
            OneSignalManager.Create();

            // Setup appsflyer
            AppsFlyerManager.Create();

            // Force orientation.
            Screen.autorotateToLandscapeLeft = !client.IsPortrait;
            // Autorotation is limited to the pair matching the client's orientation.
            Screen.autorotateToLandscapeRight = !client.IsPortrait;
            Screen.autorotateToPortrait = client.IsPortrait;
            Screen.autorotateToPortraitUpsideDown = client.IsPortrait;

            // If the device is outside the allowed pair, it is forced to its first member.
            if (client.IsPortrait)
            {
                if (Screen.orientation != ScreenOrientation.Portrait && Screen.orientation != ScreenOrientation.PortraitUpsideDown)
                {
                    Screen.orientation = ScreenOrientation.Portrait;
                }
            }
            else
            {
                if (Screen.orientation != ScreenOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeRight)
                {
                    Screen.orientation = ScreenOrientation.LandscapeLeft;
                }
            }

            // One frame later the orientation is switched to AutoRotation, letting the device turn
            // only within the allowed pair.
            StartCoroutine(SetAutorotationLater());
        }

        IEnumerator SetAutorotationLater()
        {
            yield return null;
            Screen.orientation = ScreenOrientation.AutoRotation;
        }

        public void Update()
        {
            // client is assigned in Start, which Unity runs before the first Update.
            client.Update();
        }


        virtual public void OnApplicationPause(bool paused)
        {
        }

        public void OnDestroy()
        {
            // Guards against Start never having run; nulling makes a repeated call do nothing.
            if (client != null)
            {
                client.OnDestroy();
                client = null;
            }

            StopAllCoroutines();
        }

        public void LateUpdate()
        {
            client.LateUpdate();
        }

        protected void SetHardLogin()
        {

        }


        public void SetFps(int fps)
        {
            // Replaces the 60 fps set in Start.
            Application.targetFrameRate = fps;
        }
    }
}

using System;
using System.Collections;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Plugins
{
	/**<summary>This class is a rectangular movie clip that will plays strings of packaged pictures that can be animated to mimic movements by showing them with rapid frequency.</summary>
	 */
	public class GPMovieClip : RawImage
	{
		public GPMovieClip()
		{
			IsPlaying = false;
		}

		[SerializeField] private bool loop = false;
		[SerializeField] private bool shared = false;
		[SerializeField] private bool playOnStart = false;
		[SerializeField] private bool stopOnEnd = false;
		[Header("Executed  before play")]
		[SerializeField] private UnityEvent onPlayEvent;
		[SerializeField][Header("Executed  before stop play")] 
		private UnityEvent onStopEvent;
		[SerializeField] private string moviePath = "";
		private bool isShowing = false;
		private bool externalInit = false;
		private bool clipActive = true;
		private bool isQuitting = false;
		private bool needToReleaseResources = false;
		private bool stopSent = false;
		private bool isInPlayState = false;

		public bool Paused { get; private set; }

		/**<summary>Set to <code>true</code> when <code>Play()</code> is called and reset to <code>false</code> on stop method.</summary>*/
		public bool IsPlaying { get; private set; }
		public Texture2D MainTexture { get; private set; }
		public Texture2D MainTextureAlpha { get; private set; }
		public string RealPath { get; private set; }
		public bool NoAlpha { get; set; }
		public Action OnPlayAction { get; set; }
		public Action OnStopAction { get; set; }
		/**<summary>When the <code>play</code> action is called and the loop property is <code>true</code>, the rapid frequent display will be repeated.</summary>*/
		public bool Loop
		{
			get { return loop; }
			set { loop = value; }
		}

		/**<summary>The movie data can be shared for all separatly running clips in the application.</summary>*/
		public bool Shared
		{
			get { return shared; }
			set { shared = value; }
		}

		public bool PlayOnStart
		{
			get { return playOnStart; }
			set { playOnStart = value; }
		}

		public bool StopOnEnd
		{
			get { return stopOnEnd; }
			set { stopOnEnd = value; }
		}

		/**<summary>It is used to set the name of the clip resource file from external initializer. The movie will be stored in packaged format on the player device by this name.</summary>*/
		public string MoviePath
		{
			get { return moviePath; }
			set { moviePath = value; }
		}

		#region Init
		/// <summary>
		/// Without alpha, only an RGB texture and the default material are used. With alpha, a
		/// second Alpha8 texture feeds the split-alpha material. The material is instantiated so
		/// each clip owns its own copy.
		/// </summary>
		public void CreateTexture(int w, int h)
		{
			MainTexture = new Texture2D(w, h, TextureFormat.RGB24, false);
			MainTexture.filterMode = FilterMode.Bilinear;
			// Uploads the texture and makes it no longer readable, which frees the CPU copy.
			MainTexture.Apply(false, true);

			if (!NoAlpha)
			{
				MainTextureAlpha = new Texture2D(w, h, TextureFormat.Alpha8, false);
				MainTextureAlpha.filterMode = FilterMode.Bilinear;
				MainTextureAlpha.Apply(false, true);
				material = Instantiate(GPMovieClipManager.material);
			}
			else
			{
				material = Instantiate(GPMovieClipManager.defaultMaterial);
			}

			gameObject.GetComponent<RectTransform> ().SetWidth(w);
			gameObject.GetComponent<RectTransform> ().SetHeight (h);
			setTextures(MainTexture, MainTextureAlpha);
			// Marks the textures and material as owned by this clip, so OnDestroy and OnDisable
			// release them.
			needToReleaseResources = true;
		}

		private void setTextures(Texture2D main, Texture2D alpha)
		{
			texture = main;
			if (!NoAlpha)
			{
				material.SetTexture("_MainTex", main);
				material.SetTexture("_AlphaTex", alpha);
			}
			else
			{
				material.SetTexture("_SpriteTexture", main);
			}
		}

		public void ReinitClip()
		{
			if (MainTexture != null)
			{
				// Unregisters the old clip before init starts again, so the manager never holds
				// this clip twice.
				GPMovieClipManager.RemoveClip(this);
			}
			StartCoroutine(StartActionCoroutine());
		}

		public void ExternalInit(GPMovieClipExternalInitializer caller)
		{
			externalInit = true;
			// Runs on the initializer's coroutine host, so init can proceed while this clip is
			// inactive.
			caller.StartCoroutine(StartActionCoroutine());
		}

		#endregion

		#region Microships

		private void OnEnable()
		{
			clipActive = true;
			ReinitClip();
		}

		private void OnDisable()
		{
			clipActive = false;
			if (needToReleaseResources)
			{
				// Called directly to free resources on disable. The flag is cleared afterwards so
				// the real destroy does not free them again.
				OnDestroy();
				needToReleaseResources = false;
			}
		}
		#endregion

		#region Init

		private bool ConnectToExistingSource()
		{
			if (!shared) return false;

			var sharedSource = GPMovieClipManager.GetSharedSource(moviePath);
			if (sharedSource)
			{
				setTextures(sharedSource.MainTexture, sharedSource.MainTextureAlpha);
				// A shared clip draws the host's textures and becomes visible only once the host
				// is showing.
				StartCoroutine(showWithHost(sharedSource));
				return true;
			}
			else
			{
				setTextures(MainTexture, MainTextureAlpha);
				return false;
			}
		}

		private IEnumerator showWithHost(GPMovieClip host)
		{
			while (!host.isShowing && !stopSent)
			{
				yield return null;
			}
			if (!stopSent)
			{
				Show();
			}
		}

		private void DisconnectFromExistingSource()
		{
			setTextures(MainTexture, MainTextureAlpha);
			Hide();
		}

		private IEnumerator StartActionCoroutine()
		{
			if (moviePath == null || moviePath == "")
			{
				yield break;
			}
			// isShowing is forced true so that Hide really scales the clip to zero while it waits
			// for the manager.
			isShowing = true;
			Hide();
			//wait for global init
			while (!GPMovieClipManager.Inited || !GPMovieClipManager.resourcesLoaded)
			{
				yield return null;
			}

			RealPath = Application.persistentDataPath+"/"+moviePath;
			GPMovieClipManager.InitClip(this);
		}

		private void OnApplicationQuit()
		{
			isQuitting = true;
		}

		private void OnDestroy()
		{
			if (!needToReleaseResources)
				return;

			// Object destruction is skipped while quitting, but the manager is still told to drop
			// the clip.
			if (!isQuitting) 
			{
				if (material != null) 
				{
					Destroy (material);
					material = null;
				}
				if (MainTexture != null) 
				{
					Destroy (MainTexture);
					MainTexture = null;
				}
				if (MainTextureAlpha != null)
				{
					Destroy (MainTextureAlpha);
					MainTextureAlpha = null;
				}
			}
			GPMovieClipManager.RemoveClip(this);
			RealPath = null;
			GPMovieClipManager.UnloadResources();
		}
		#endregion

		#region Actions
		/**<summary>Start to run the clip animation.</summary>*/ 
		public void Play()
		{
			if (!clipActive)
				return;

			isInPlayState = true;
			stopSent = false;
			// Play before init is deferred. It retries once RealPath is set, unless Stop comes
			// first.
			if (RealPath == null)
			{
				StartCoroutine(playOnInited());
				return;
			}

			if (Paused)
			{
				Paused = false;
			}

			if (IsPlaying)
			{
				Stop();
				isInPlayState = true;
				stopSent = false;
			}

			if (onPlayEvent != null)
			{
				onPlayEvent.Invoke();
			}

			if (OnPlayAction != null)
			{
				OnPlayAction.Invoke();
			}

			// A shared clip that found a host does not start its own playback, and IsPlaying stays
			// false.
			if (ConnectToExistingSource())
				return;

			GPMovieClipManager.SetClipIsLoop(this, loop);
			GPMovieClipManager.SendPlay(this);
			IsPlaying = true;

		}

		private IEnumerator playOnInited()
		{
			while (RealPath == null && !stopSent)
			{
				yield return false;
			}
			if (!stopSent)
			{
				Play();
			}
		}

		/**<summary>Stop the clip run. No more displaying the animation. The clip will invisible <code>Hide()</code></summary>*/
		public void Stop()
		{
			if (!clipActive)
				return;

			isInPlayState = false;
			stopSent = true;
			if (Paused)
			{
				Paused = false;
			}

			if (onStopEvent != null)
			{
				onStopEvent.Invoke();
			}

			if (OnStopAction != null)
			{
				OnStopAction.Invoke();
			}

			if (!IsPlaying)
			{
				if (texture != MainTexture)
				{
					DisconnectFromExistingSource();
				}
				Hide();
				return;
			}

			// If the clip was drawing a shared host's textures, it switches back to its own before
			// stopping.
			if (texture != MainTexture)
			{
				DisconnectFromExistingSource();
			}

			IsPlaying = false;
			GPMovieClipManager.SendStop(this);

			Hide();
		}
		/**<summary>Controls the pause state of the clip.</summary>*/ 
		public void Pause(bool pause) {
			if (!clipActive)
				return;

			Paused = pause;
			// Pausing clears IsPlaying, so a later Stop takes the early hide path and sends no
			// stop.
			IsPlaying = !pause;
		}

		public void StopRenderer()
		{
			IsPlaying = false;
		}

		/**<summary>Make visible the rectangular clip container that can contain the movie. Used internaly</summary>*/
		public void Show()
		{
			if (isShowing)
				return;
			isShowing = true;
			// Visibility is done by scaling, not by deactivating, so the component keeps its state
			// and coroutines.
			transform.localScale = Vector3.one;
		}

		/**<summary>Make invisible top level rectangular clip container. Movie clip and clip container are two different properties. A movie is a data representation, but
		 * a clip is a visuals of movie on a stage. Movies can be preloaded without clip.
		 * You can have a several clips that show only one movie - these clips are called shared. Used internaly. </summary>*/
		public void Hide()
		{
			if (!isShowing )
				return;
			isShowing = false;
			transform.localScale = Vector3.zero;
		}

		public bool IsInPlayState()
		{
			return isInPlayState;
		}


		#endregion

	}
}

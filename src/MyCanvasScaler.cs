/*
 * Extends Unity's CanvasScaler so a canvas picks a reference resolution and match rule for a
 * tablet, landscape phone or portrait phone layout. Awake stores the instance in a static field,
 * caches the Canvas, the optional "background" and "background_portrait" children and the
 * RectTransform, then runs Setup. Setup picks the layout from the serialized mode, applies that
 * layout's reference settings and keeps only the matching background. The static Scale,
 * ScreenWidth, ScreenHeight and RootTransform members read the stored instance, so they depend on
 * Awake having run.
 */
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.util;
using com.selmeren.client;

[ExecuteInEditMode]
public class MyCanvasScaler : CanvasScaler
{
	/// <summary>
	/// Set by whichever instance wakes last; all static members read through it.
	/// </summary>
	private static MyCanvasScaler instance;

	public enum ReferenceMode
	{
		auto, forced, custom
	}

    public enum ReferenceType
    {
        none,
        tablet,
        phone,
        phonePortrait,
    }

	private enum FillerType
	{
		landscape,
		portrait
	}

	[SerializeField]
	private ReferenceMode mode;

	[SerializeField]
	private ReferenceType forcedType;
	
	[SerializeField]
	private Vector2 tabletReference = new Vector2(1024, 768);

	[SerializeField]
	private Vector2 phoneReference = new Vector2(960, 640);

	[SerializeField]
	private Vector2 phonePortraitReference = new Vector2(750, 1334);

	public ReferenceMode Mode
	{
		get { return mode; }
	}

	public ReferenceType Type
	{
		get { return type; }
	}

	private ReferenceType type;

	private Canvas canvas;

	private Transform landscapeFiller;
	private Transform portraitFiller;

	private Transform rootTransform;

	private int baseScreenWidth;
	private int baseScreenHeight;	

	protected override void Awake()
	{
		base.Awake();

		instance = this;

		canvas = gameObject.GetComponent<Canvas>();
        landscapeFiller = transform.Find("background");
        portraitFiller = transform.Find("background_portrait");
        rootTransform = GetComponent<RectTransform>();

        Setup();
    }

	private void Setup()
	{
		baseScreenWidth = Screen.width;
		baseScreenHeight = Screen.height;

        // no need to handle different UI types
        if (mode == ReferenceMode.custom)        
            return;

        bool autoTabletDetect = false;
        bool tabletForced = (mode == ReferenceMode.forced) && (forcedType != ReferenceType.none);

        uiScaleMode =  ScaleMode.ScaleWithScreenSize;        

        // In forced mode with a type other than none, forcedType picks the branch, and forced
        // phone falls to the last branch. Otherwise autoTabletDetect is false, so
        // ScreenUtils.IsTablet() selects tablet, then ClientBehaviour.IsPhoneUIPortrait selects
        // portrait phone, and anything else gets landscape phone. Forced mode with type none
        // therefore behaves like auto.
        if (tabletForced && forcedType == ReferenceType.tablet || !tabletForced && (autoTabletDetect && Screen.width == (int)tabletReference.x || !autoTabletDetect && ScreenUtils.IsTablet()))
		{
			SetReferenceForTablet();
			SetFillerType(FillerType.landscape);
		}
        else if (tabletForced && forcedType == ReferenceType.phonePortrait || !tabletForced && (autoTabletDetect && Screen.height > Screen.width || !autoTabletDetect && ClientBehaviour.IsPhoneUIPortrait))
        {
            SetReferenceForPhonePortrait();
            SetFillerType(FillerType.portrait); 
        }
        else
		{
			SetReferenceForPhone();
			SetFillerType(FillerType.landscape);
		}

		enabled = true;
	}

    private void SetReferenceForPhonePortrait()
    {
        screenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
        referenceResolution = phonePortraitReference;
        // A match value of 0 scales by width alone, so the 750-wide portrait reference always
        // fills the screen width; the landscape setups use Expand instead, which keeps the whole
        // reference area visible.
        matchWidthOrHeight = 0;

        type = ReferenceType.phonePortrait;
    }

    private void SetReferenceForPhone() {
		screenMatchMode = ScreenMatchMode.Expand;
		referenceResolution = phoneReference;

		type = ReferenceType.phone;
    }

	private void SetReferenceForTablet()
	{
		screenMatchMode = ScreenMatchMode.Expand;
		referenceResolution = tabletReference;

		type = ReferenceType.tablet;
    }

	/// <summary>
	/// Only in play mode does this destroy the background child the chosen layout doesn't use and
	/// activate the other one. Either child may be missing, and in edit mode both are left as they
	/// are.
	/// </summary>
	private void SetFillerType(FillerType type)
	{
		if (!Application.isPlaying)
			return;

		if (landscapeFiller != null)
		{
			if (type == FillerType.portrait)
				Destroy(landscapeFiller.gameObject);
			else
				landscapeFiller.gameObject.SetActive(true);
		}
        if (portraitFiller != null)
		{
            if (type == FillerType.portrait)
                portraitFiller.gameObject.SetActive(true);
            else
                Destroy(portraitFiller.gameObject);
        }
	}

	/// <summary>
	/// Screen size in canvas units, e.g. a 1920-pixel-wide screen at scale 2 gives 960; the int
	/// cast truncates fractions.
	/// </summary>
	public static int ScreenWidth()
	{
		return (int) (Screen.width / Scale);
	}

	public static int ScreenHeight()
	{
		return (int) (Screen.height / Scale);
	}

	/// <summary>
	/// Returns 1 when no instance has woken, and logs an error only in play mode.
	/// </summary>
	public static float Scale
	{
		get
		{
			if (instance != null)
				return instance.canvas.scaleFactor;
			else if (Application.isPlaying)
				Debug.LogError("Trying to access Scale before CanvasScaler instance is created!");

			return 1;
		}
	}

	/// <summary>
	/// Reads the stored instance with no fallback, so an instance must have woken first.
	/// </summary>
	public static Transform RootTransform 
	{
		get { return instance.rootTransform; }
	}

}

/*
 * Animates a UI button into an expanded panel and back by tweening its RectTransform edges, and
 * switches and animates related objects along with it. Clicks on the button or on the background
 * object both call Expand(1), and the shared toggle flag records whether the panel is open. After
 * each finished expand or collapse, SetValue swaps the target offsets, so the same call alternates
 * direction. In phased mode the left edge moves first and its completion chains Expand(2) for the
 * top edge; in one-shot mode both edges move together.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class GestureVisual : MonoBehaviour 
{
	private Button moodButton;
	private RectTransform EmoteRect;
	/// <summary>
	/// Left inset (offsetMin.x) and top inset (offsetMax.y) captured in Start; these become the
	/// collapse targets.
	/// </summary>
	private Vector2 beginValues;
	/// <summary>
	/// Latest edge tween. The phased path starts a phase only when this is null or no longer
	/// playing; in one-shot mode it ends up holding the offsetMax tween.
	/// </summary>
	private Tween tween;

	/// <summary>
	/// left and top are the expanded targets for offsetMin.x and offsetMax.y.
	/// </summary>
	[Header("Button expand settings")]

	[SerializeField]
	private float left; // reservate size off screen 
	[SerializeField] 
	private float top; // reservate size off screen
	/// <summary>
	/// Current targets, swapped with beginValues by SetValue. Example: left -100, top 50, begin
	/// (0,0): the first cycle moves to (-100,50), the targets become (0,0), and the next cycle
	/// returns and restores (-100,50).
	/// </summary>
	private float leftMoveTo; 
	private float topMoveTo;

	private enum ExpandMethod
	{
		Fased, // step by step
		OneShot // one snap
	}

	[SerializeField]
	private bool useCurve;
	[SerializeField]
	private ExpandMethod expandMethod;

	// animators
	[SerializeField]
	private Ease easeMethod;
	[SerializeField]
	private AnimationCurve curve;
	[SerializeField]
	private float Time;

	[SerializeField]
	private float elementScale;
	[SerializeField]
	private Vector2 elementPos;
	[SerializeField]
	private bool useCurveElement;
	[SerializeField]
	private Ease easeMethodElement;
	[SerializeField]
	private AnimationCurve curveElement;
	[SerializeField]
	private float elementTime;

	[Header("Elements when button is expanded")]

	[SerializeField]
	private GameObject backgroundClick;
	[SerializeField]
	private Vector3 scaleIntensityE;
	[SerializeField]
	private Vector3 startScaleIntensityE;
	[SerializeField]
	private bool userCurveChildAnim;
	[SerializeField]
	private AnimationCurve elementsChilderenCurve;
	[SerializeField]
	private Ease easeMethodElementShow;
	[SerializeField]
	private float elementToShowTime;

	[SerializeField]
	[Header("Other objects do animation when button expand")]

	private List<GameObject> elementsToEffect = new List<GameObject>();
	private List<float> beginValuesElementsEffectsScale = new List<float>();
	private List<Vector3> beginValuesElementsEffectsPos = new List<Vector3>();
	[SerializeField]
	private List<GameObject> elementsToShow = new List<GameObject>();
	private List<float> beginValuesElementsShowScale = new List<float>();
	private List<Vector3> beginValuesElementsShowPos = new List<Vector3>();
	private List<float> beginAlpha = new List<float>();
	[SerializeField]
	private List<GameObject> childElementsToAnimate = new List<GameObject>();

	[Header("No animation enable/ disable section")]

	[Header("Toggle off when active on when disabled.")]
	[SerializeField]
	private List<GameObject> disOnActive = new List<GameObject>();
	[SerializeField]
	[Header("Toggle on when active off when disabled.")]
	private List<GameObject> enOnActive = new List<GameObject>();
	[Header("Disable when not active")]
	[SerializeField]
	private List<GameObject> disOnNotActive = new List<GameObject>();

	private EventSystem evenSystem;
	/// <summary>
	/// True while expanded; flipped only in SetToggle.
	/// </summary>
	private bool toggle = false;
	/// <summary>
	/// ii is 0 while the expanded targets are current and 1 while the collapse targets are.
	/// </summary>
	private int fase = 1, ii = 0;

	/// <summary>
	/// Needs a Button on this object and on backgroundClick. Scale.x and localPosition are recorded
	/// in list order, so ToggleEffectonElements can index the lists in parallel.
	/// </summary>
	private void Start()
	{
		// fill variables

		moodButton = GetComponent<Button>();
		EmoteRect = moodButton.GetComponent<RectTransform>();
		beginValues = new Vector2(EmoteRect.offsetMin.x, EmoteRect.offsetMax.y);
		moodButton.onClick.AddListener(delegate{Expand(1);});

		leftMoveTo = left;
		topMoveTo = top;

		// fill background
		backgroundClick.GetComponent<Button>().onClick.AddListener(delegate{Expand(1);});
		// Hidden at rest; SetToggle shows it while expanded, so a click outside the button
		// collapses through the same Expand(1).
		backgroundClick.SetActive(false);

		// fill lists

		foreach(GameObject t in elementsToEffect)
		{
			beginValuesElementsEffectsScale.Add(t.transform.localScale.x);
			beginValuesElementsEffectsPos.Add(t.transform.localPosition);
		}

		foreach(GameObject t in elementsToShow)
		{
			beginValuesElementsShowScale.Add(t.transform.localScale.x);
			beginValuesElementsShowPos.Add(t.transform.localPosition);
		}
	}

	private void Expand(int faseN)
	{
		// When collapsing, the shown elements are hidden before any edge moves; the phase 2 call
		// finds them already inactive.
		if(toggle){ToggleSecondScreen(false); }

		if(expandMethod == ExpandMethod.Fased) // case fased
		{
			if (tween == null || !tween.IsPlaying()) // Prevent Spam all animations should be complete before started a new one
			{
				switch(faseN)
				{
				case 1:
					// FASE I

					if(!useCurve)
					{	 
						tween = DOTween.To(() => EmoteRect.offsetMin, y => EmoteRect.offsetMin = y, new Vector2(leftMoveTo, EmoteRect.offsetMin.y), Time)
						.SetEase(easeMethod).OnComplete(() => Expand(2));
					}
					else
					{	
						tween = DOTween.To(() => EmoteRect.offsetMin, y => EmoteRect.offsetMin = y, new Vector2(leftMoveTo, EmoteRect.offsetMin.y), Time)
						.SetEase(curve).OnComplete(() => Expand(2));
					}
					break;

				case 2:
					//FASE II

					if(!useCurve)
					{	 
						// The state flips only after the left edge has finished, so the extras
						// change while the top edge moves.
						SetToggle();
						tween = DOTween.To(() => EmoteRect.offsetMax, x => EmoteRect.offsetMax = x, new Vector2(EmoteRect.offsetMax.x, topMoveTo), Time)
						.SetEase(easeMethod).OnComplete(() => SetValue());
					}
					else
					{	 
						SetToggle();
						tween = DOTween.To(() => EmoteRect.offsetMax, x => EmoteRect.offsetMax = x, new Vector2(EmoteRect.offsetMax.x, topMoveTo), Time)
						.SetEase(curve).OnComplete(() => SetValue());
					}
					break;
				}
			}
		}
		else if(expandMethod == ExpandMethod.OneShot)
		{
			// Both edges start together with the same duration, only the second tween's completion
			// calls SetValue, and no playing check gates this branch.
			if(!useCurve)
			{
				SetToggle();
				tween = DOTween.To(() => EmoteRect.offsetMin, y => EmoteRect.offsetMin = y, new Vector2(leftMoveTo, EmoteRect.offsetMin.y), Time)
				.SetEase(easeMethod);
				tween = DOTween.To(() => EmoteRect.offsetMax, x => EmoteRect.offsetMax = x, new Vector2(EmoteRect.offsetMax.x, topMoveTo), Time)
				.SetEase(easeMethod).OnComplete(() => SetValue());	
			}
			else
			{
				SetToggle();
				tween = DOTween.To(() => EmoteRect.offsetMin, y => EmoteRect.offsetMin = y, new Vector2(leftMoveTo, EmoteRect.offsetMin.y), Time)
				.SetEase(curve);
				tween = DOTween.To(() => EmoteRect.offsetMax, x => EmoteRect.offsetMax = x, new Vector2(EmoteRect.offsetMax.x, topMoveTo), Time)
				.SetEase(curve).OnComplete(() => SetValue());
			}
		}
	}

	/// <summary>
	/// Expanding makes the button non-interactable so the next click comes from the background,
	/// shows enOnActive, hides disOnActive and starts the show and effect animations. Collapsing
	/// reverses these and also deactivates disOnNotActive, which this class never reactivates.
	/// </summary>
	private void SetToggle()
	{
		if(!toggle)
		{
			toggle = true;
			moodButton.interactable = false;
			backgroundClick.SetActive(true);

			foreach(GameObject g in disOnActive)
			{
				g.SetActive(!toggle);
			}

			foreach(GameObject g in enOnActive)
			{
				g.SetActive(toggle);
			}

			ToggleSecondScreen(toggle);
			ToggleEffectonElements(toggle);
		}
		else
		{
			toggle = false;
			moodButton.interactable = true;
			backgroundClick.SetActive(false);

			foreach(GameObject g in disOnActive)
			{
				g.SetActive(!toggle);
			}

			foreach(GameObject g in enOnActive)
			{
				g.SetActive(toggle);
			}

			foreach(GameObject g in disOnNotActive)
			{
				g.SetActive(toggle);
			}

			ToggleSecondScreen(toggle);
			ToggleEffectonElements(toggle);
		}
	}

	/// <summary>
	/// Runs once per finished expand or collapse: 0→1 installs beginValues for the collapse, and
	/// 1→0 reinstalls left/top.
	/// </summary>
	private void SetValue()
	{
		if(ii == 0)
		{
			ii = 1;
			leftMoveTo = beginValues.x;
			topMoveTo = beginValues.y;
		}
		else
		{
			ii = 0;
			leftMoveTo = left;
			topMoveTo = top;
		}
	}

	/// <summary>
	/// The parameter shadows the field, and the curve choice follows useCurve. Expanding scales
	/// uniformly to elementScale and shifts the world position by elementPos, e.g. (10,20) adds 10
	/// to x and 20 to y. Collapsing restores the recorded scale.x on all axes and the recorded
	/// local position with z set to 0.
	/// </summary>
	private void ToggleEffectonElements(bool toggle)
	{
		if(toggle)
		{
			if(useCurve)
			{
				foreach(GameObject g in elementsToEffect)
				{
					g.transform.DOScale(elementScale, elementTime).SetEase(curveElement);
					g.transform.DOMove(g.transform.position + new Vector3(elementPos.x, elementPos.y, 0), elementTime).SetEase(curveElement);
				}
			}
			else
			{
				foreach(GameObject g in elementsToEffect)
				{
					g.transform.DOScale(elementScale, elementTime).SetEase(easeMethodElement);
					g.transform.DOMove(g.transform.position + new Vector3(elementPos.x, elementPos.y, 0), elementTime).SetEase(easeMethodElement);
				}
			}
		}
		else
		{
			if(useCurve)
			{
				for(int i = 0; i < elementsToEffect.Count; i++)
				{
					elementsToEffect[i].transform.DOScale(beginValuesElementsEffectsScale[i], elementTime).SetEase(curveElement);
					elementsToEffect[i].transform.DOLocalMove(new Vector3(beginValuesElementsEffectsPos[i].x, beginValuesElementsEffectsPos[i].y, 0), elementTime).SetEase(curveElement);
				}
			}
			else
			{
				for(int i = 0; i < elementsToEffect.Count; i++)
				{
					elementsToEffect[i].transform.DOScale(beginValuesElementsEffectsScale[i], elementTime).SetEase(easeMethodElement);
					elementsToEffect[i].transform.DOLocalMove(new Vector3(beginValuesElementsEffectsPos[i].x, beginValuesElementsEffectsPos[i].y, 0), elementTime).SetEase(easeMethodElement);
				}
			}
		}
	}

	/// <summary>
	/// Showing activates elementsToShow and pops each child from startScaleIntensityE to
	/// scaleIntensityE. Hiding deactivates them at once, with no animation.
	/// </summary>
	private void ToggleSecondScreen(bool toggle)
	{
		if(toggle)
		{
			foreach(GameObject g in elementsToShow)
			{
				g.SetActive(toggle);
			}

			if(userCurveChildAnim)
			{
				foreach(GameObject g in childElementsToAnimate)
				{
					Debug.Log("UseCurve");
					g.transform.localScale = startScaleIntensityE;
					g.transform.DOScale(scaleIntensityE, elementToShowTime).SetEase(elementsChilderenCurve);
				}
			}
			else
			{
				foreach(GameObject g in childElementsToAnimate)
				{
					g.transform.localScale = startScaleIntensityE;
					g.transform.DOScale(scaleIntensityE, elementToShowTime).SetEase(easeMethodElementShow);
				}
			}
		}
		else
		{
			for(int i = 0; i < elementsToShow.Count; i++)
			{
				elementsToShow[i].SetActive(toggle);
			}
		}
	}
}

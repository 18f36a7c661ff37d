/*
 * Lays out the first child's cards in a horizontal row and slides that container so one card is
 * centered. Left and right buttons step the index, and a step is ignored while a slide plays. Each
 * completed slide enlarges and brightens the current card and shrinks and darkens the previous
 * one.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

public class ScrollVisual : MonoBehaviour 
{
	public int spacing;
	public Button left;
	public Button right;
	private ScrollRect scrollRect;
	private Tween tween;
	private Transform contend;
	private int screens;

	[SerializeField]
	[Header("Animation sliding")]
	Ease easeMethod;
	[SerializeField]
	float time;
	[Header("Animation scale")]
	[SerializeField]
	Ease easeMethodScale;
	[SerializeField]
	float timeScale;
	[SerializeField]
	float scale;

	private int index, previndex;
	private float beginSize;

	[SerializeField]
	private Color darkenColor;
	private List<Transform> cards = new List<Transform>();

	private void Start()
	{
		// fill variables
		contend = transform.GetChild(0);
		screens = contend.childCount;
		beginSize = contend.GetChild(0).localScale.x;

		// Card i sits at x = spacing * i; the cards list keeps this order even after
		// SetAsLastSibling reorders the children.
		for(int i = 0; i < screens; i++)
		{
			Transform t = contend.GetChild(i);
			t.localPosition = new Vector3(spacing * i, t.localPosition.y, t.localPosition.z);
			cards.Add(t);
		}

		right.onClick.AddListener(delegate{SnapToCard("right");});
		left.onClick.AddListener(delegate{SnapToCard("left");});

		ButtonDeactiveAll();
		// Starts on the middle card: 5 cards give ceil(2)=2 and 4 give ceil(1.5)=2. With one card
		// the index stays 0, so no slide or highlight runs.
		SnapToCard("begin");
	}

	private void SnapToCard(string direction)
	{
		if (tween == null || !tween.IsPlaying())
		{
			previndex= index;
			switch(direction)
			{
			case "begin":
				index = Mathf.CeilToInt((screens -1) / 2f);
				break;
			case "right":
				if(index < screens - 1)index++;
				break;
			case "left":
				if(index > 0)index--;
				break;
			default:
				index = Mathf.CeilToInt((screens -1) / 2f);
				break;
			}

			// Stepping past either end leaves index unchanged, so nothing animates.
			if(index != previndex)
			{
				// Moving the content to -spacing*index brings that card to x 0; with spacing 300
				// and index 2 the content moves to -600.
				tween = contend.transform.DOLocalMove(new Vector3(-spacing * index, contend.localPosition.y, 0), time).SetEase(easeMethod).OnComplete(() => ButtonActive());
			}
		}
	}

	private void ButtonActive()
	{
		Transform T = cards[index].GetComponent<Transform>();
		Image I = T.GetComponent<Image>();
		// Draws the active card above the other cards.
		T.SetAsLastSibling();
		T.DOScale(beginSize, time).SetEase(easeMethodScale);
		I.DOColor(Color.white, timeScale);
		ButtonDeactive();
	}

	private void ButtonDeactive()
	{
		Transform T = cards[previndex].GetComponent<Transform>();
		Image I = T.GetComponent<Image>();
		T.DOScale(scale, timeScale).SetEase(easeMethodScale);
		I.DOColor(darkenColor, timeScale);
	}

	private void ButtonDeactiveAll()
	{
		for(int i = 0; i < screens; i++)
		{
			Transform T = cards[i].GetComponent<Transform>();
			Image I = T.GetComponent<Image>();
			T.DOScale(scale, timeScale).SetEase(easeMethodScale);
			I.DOColor(darkenColor, timeScale);
		}
	}
}

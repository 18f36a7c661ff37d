using System;
using System.Collections.Generic;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.client.gui.ugui
{
    /// <summary>
    /// Pages side by side in a horizontal scroll view, one shown at a time, chosen by swiping or
    /// by the tab button of the page. Pages are named: those in the prefab by their object's name,
    /// added ones by the key given. A tab is the child of the tab bar with the page's name; its
    /// child "notify" shows a count of news.
    /// </summary>
    public class SwipeMenu : MonoBehaviour, IEndDragHandler
    {
        public delegate void TabBecomeActiveHandler(string tabName, string previousTabName, bool isSwipe, bool userAction);

        [SerializeField] private ScrollRect scroll;
        [SerializeField] private RectTransform content;
        [SerializeField] private RectTransform tabs;

        private readonly List<string> names = new List<string>();
        private readonly List<RectTransform> pages = new List<RectTransform>();
        private int selected = -1;
        private Action onFirstPageShown;
        private Action onFirstPageLeft;

        /// <summary>
        /// Tells which page became the shown one.
        /// </summary>
        public event TabBecomeActiveHandler TabBecomeActive;

        /// <summary>
        /// Name of the page shown, or null before one is.
        /// </summary>
        public string SelectedPageName
        {
            get { return selected >= 0 ? names[selected] : null; }
        }

        private void Awake()
        {
            if (content != null)
            {
                foreach (Transform child in content)
                {
                    Register((RectTransform) child, child.name);
                }
            }
        }

        /// <summary>
        /// Adds a page at the right end.
        /// </summary>
        public void AddSwipePanel(RectTransform panel, string name)
        {
            if (content != null)
            {
                panel.SetParent(content, false);
            }
            Register(panel, name);
            if (selected < 0)
            {
                Select(0, false, false);
            }
        }

        /// <summary>
        /// The first action runs when the first page (the home page) is shown, the second when it
        /// is left.
        /// </summary>
        public void InitCallBack(Action onFirstPageShown, Action onFirstPageLeft)
        {
            this.onFirstPageShown = onFirstPageShown;
            this.onFirstPageLeft = onFirstPageLeft;
        }

        public void ShowSwipePanel(string name)
        {
            int index = names.IndexOf(name);
            if (index < 0)
            {
                Logger.warn("SwipeMenu: no page named " + name);
                return;
            }
            Select(index, false, false);
        }

        /// <summary>
        /// Shows the number on the tab of the page; zero hides it.
        /// </summary>
        public void SetNotifyNumber(int number, string name)
        {
            if (tabs == null)
            {
                return;
            }
            Transform tab = tabs.Find(name);
            Transform notify = tab != null ? tab.Find("notify") : null;
            if (notify == null)
            {
                return;
            }
            notify.SetVisible(number > 0);
            Graphic count = notify.GetComponentInChildren<Graphic>(true);
            if (count != null)
            {
                count.SetText(number.ToString());
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (pages.Count <= 1 || scroll == null)
            {
                return;
            }
            Select(Mathf.RoundToInt(scroll.horizontalNormalizedPosition * (pages.Count - 1)), true, true);
        }

        private void Register(RectTransform panel, string name)
        {
            int index = names.IndexOf(name);
            if (index >= 0)
            {
                pages[index] = panel;
                return;
            }
            names.Add(name);
            pages.Add(panel);
            if (tabs != null)
            {
                Transform tab = tabs.Find(name);
                Button button = tab != null ? tab.GetComponent<Button>() : null;
                if (button != null)
                {
                    string key = name;
                    button.onClick.AddListener(() => Select(names.IndexOf(key), false, true));
                }
            }
        }

        private void Select(int index, bool isSwipe, bool userAction)
        {
            if (index < 0 || index >= pages.Count)
            {
                return;
            }
            if (scroll != null)
            {
                scroll.horizontalNormalizedPosition = pages.Count > 1 ? (float) index / (pages.Count - 1) : 0;
                scroll.velocity = Vector2.zero;
            }
            int previous = selected;
            if (previous == index)
            {
                return;
            }
            selected = index;
            if (previous == 0 && onFirstPageLeft != null)
            {
                onFirstPageLeft();
            }
            if (index == 0 && onFirstPageShown != null)
            {
                onFirstPageShown();
            }
            if (TabBecomeActive != null)
            {
                TabBecomeActive(names[index], previous >= 0 ? names[previous] : string.Empty, isSwipe, userAction);
            }
        }
    }
}

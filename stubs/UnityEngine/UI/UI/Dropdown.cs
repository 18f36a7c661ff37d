// Stand-in for Unity's UnityEngine.UI.Dropdown: options, the selected value with onValueChanged,
// and the caption. A tap opens the list as Unity does: a "Dropdown List" child with one
// "Item i: text" toggle per option; tapping an item selects it and closes the list.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable, IPointerClickHandler, ISubmitHandler, ICancelHandler
    {
        [Serializable]
        public class OptionData
        {
            private string m_Text;
            private Sprite m_Image;

            public string text
            {
                get { return m_Text; }
                set { m_Text = value; }
            }

            public Sprite image
            {
                get { return m_Image; }
                set { m_Image = value; }
            }

            public OptionData()
            {
            }

            public OptionData(string text)
            {
                this.text = text;
            }

            public OptionData(Sprite image)
            {
                this.image = image;
            }

            public OptionData(string text, Sprite image)
            {
                this.text = text;
                this.image = image;
            }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }

        private Text m_CaptionText;
        private Image m_CaptionImage;
        private List<OptionData> m_Options = new List<OptionData>();
        private int m_Value;
        private DropdownEvent m_OnValueChanged = new DropdownEvent();
        private GameObject m_Dropdown;

        /// <summary>A prefab's dropdown shows its caption in the child "Label".</summary>
        public Text captionText
        {
            // Unity's getter returns only the assigned field and never searches the children.
            get
            {
                if (m_CaptionText == null)
                {
                    Transform label = transform.Find("Label");
                    if (label != null)
                        m_CaptionText = label.GetComponent<Text>();
                }
                return m_CaptionText;
            }
            set
            {
                m_CaptionText = value;
                RefreshShownValue();
            }
        }

        public Image captionImage
        {
            get { return m_CaptionImage; }
            set
            {
                m_CaptionImage = value;
                RefreshShownValue();
            }
        }

        public List<OptionData> options
        {
            get { return m_Options; }
            set
            {
                m_Options = value;
                RefreshShownValue();
            }
        }

        public DropdownEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public int value
        {
            get { return m_Value; }
            set
            {
                if (value == m_Value || m_Options.Count == 0)
                    return;
                m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1);
                RefreshShownValue();
                m_OnValueChanged.Invoke(m_Value);
            }
        }

        protected override void Awake()
        {
            base.Awake();
            RefreshShownValue();
        }

        protected override void OnDisable()
        {
            ImmediateDestroyDropdownList();
            base.OnDisable();
        }

        public void RefreshShownValue()
        {
            OptionData data = m_Options.Count > 0 ? m_Options[Mathf.Clamp(m_Value, 0, m_Options.Count - 1)] : new OptionData();

            Text caption = captionText;
            if (caption != null)
                caption.text = data.text ?? string.Empty;

            if (m_CaptionImage != null)
            {
                m_CaptionImage.sprite = data.image;
                m_CaptionImage.enabled = m_CaptionImage.sprite != null;
            }
        }

        public void AddOptions(List<OptionData> options)
        {
            m_Options.AddRange(options);
            RefreshShownValue();
        }

        public void AddOptions(List<string> options)
        {
            foreach (string text in options)
                m_Options.Add(new OptionData(text));
            RefreshShownValue();
        }

        public void AddOptions(List<Sprite> options)
        {
            foreach (Sprite image in options)
                m_Options.Add(new OptionData(image));
            RefreshShownValue();
        }

        public void ClearOptions()
        {
            m_Options.Clear();
            m_Value = 0;
            RefreshShownValue();
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            Show();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            Show();
        }

        public virtual void OnCancel(BaseEventData eventData)
        {
            Hide();
        }

        public void Show()
        {
            if (!IsActive() || !IsInteractable() || m_Dropdown != null)
                return;

            m_Dropdown = new GameObject("Dropdown List");
            m_Dropdown.transform.SetParent(transform, false);

            for (int i = 0; i < m_Options.Count; ++i)
            {
                OptionData data = m_Options[i];
                var item = new GameObject("Item " + i + ": " + (data.text ?? string.Empty));
                item.transform.SetParent(m_Dropdown.transform, false);
                Toggle toggle = item.AddComponent<Toggle>();
                toggle.isOn = i == m_Value;

                var label = new GameObject("Item Label");
                label.transform.SetParent(item.transform, false);
                label.AddComponent<Text>().text = data.text ?? string.Empty;

                toggle.onValueChanged.AddListener(x => OnSelectItem(toggle));
            }
        }

        public void Hide()
        {
            // This stub destroys the list at once, while Unity fades it out, destroys it after a
            // short delay and selects the dropdown again.
            ImmediateDestroyDropdownList();
        }

        private void ImmediateDestroyDropdownList()
        {
            if (m_Dropdown != null)
            {
                m_Dropdown.SetActive(false);
                Destroy(m_Dropdown);
            }
            m_Dropdown = null;
        }

        private void OnSelectItem(Toggle toggle)
        {
            if (!toggle.isOn)
                toggle.isOn = true;

            int selectedIndex = -1;
            Transform tr = toggle.transform;
            Transform parent = tr.parent;
            for (int i = 0; i < parent.childCount; i++)
            {
                // No hidden template item comes before the items here, so the child index is the
                // option index, where Unity subtracts one for its template child.
                if (parent.GetChild(i) == tr)
                {
                    selectedIndex = i;
                    break;
                }
            }

            if (selectedIndex < 0)
                return;

            value = selectedIndex;
            Hide();
        }
    }
}

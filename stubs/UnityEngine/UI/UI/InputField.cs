// Stand-in for Unity's UnityEngine.UI.InputField as it behaves on a phone: a tap focuses it (the
// on-screen keyboard opens), the keyboard's text replaces the field's text character by character
// through onValidateInput and characterLimit (onValueChanged), and closing the keyboard ends the
// edit (onEndEdit). The stand-in's keyboard is UnityEngine.UI.ScreenText.Type.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// The field always acts as a single-line standard field here: there is no lineType,
    /// contentType or characterValidation setting, unlike Unity's InputField.
    /// </summary>
    public class InputField : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum InputType
        {
            Standard,
            AutoCorrect,
            Password
        }

        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        private Text m_TextComponent;
        private Graphic m_Placeholder;
        private InputType m_InputType = InputType.Standard;
        private TouchScreenKeyboardType m_KeyboardType = TouchScreenKeyboardType.Default;
        private int m_CharacterLimit;
        private bool m_ReadOnly;
        private char m_AsteriskChar = '*';
        private SubmitEvent m_OnEndEdit = new SubmitEvent();
        private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        private OnValidateInput m_OnValidateInput;
        private string m_Text = string.Empty;

        private bool m_AllowInput;

        /// <summary>A prefab's input field shows its text in the child "Text".</summary>
        public Text textComponent
        {
            get
            {
                if (m_TextComponent == null)
                {
                    Transform child = transform.Find("Text");
                    if (child != null)
                        m_TextComponent = child.GetComponent<Text>();
                }
                return m_TextComponent;
            }
            set
            {
                m_TextComponent = value;
                UpdateLabel();
            }
        }

        /// <summary>A prefab's input field has its placeholder text in the child "Placeholder".</summary>
        public Graphic placeholder
        {
            get
            {
                if (m_Placeholder == null)
                {
                    Transform child = transform.Find("Placeholder");
                    if (child != null)
                        m_Placeholder = child.GetComponent<Text>();
                }
                return m_Placeholder;
            }
            set
            {
                m_Placeholder = value;
                UpdateLabel();
            }
        }

        public InputType inputType
        {
            get { return m_InputType; }
            set
            {
                m_InputType = value;
                UpdateLabel();
            }
        }

        public TouchScreenKeyboardType keyboardType
        {
            get { return m_KeyboardType; }
            set { m_KeyboardType = value; }
        }

        /// <summary>No caret is drawn: the position set is only kept.</summary>
        public int caretPosition { get; set; }

        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set
            {
                m_CharacterLimit = Math.Max(0, value);
                if (m_CharacterLimit > 0 && m_Text.Length > m_CharacterLimit)
                    text = m_Text.Substring(0, m_CharacterLimit);
            }
        }

        public bool readOnly
        {
            get { return m_ReadOnly; }
            set { m_ReadOnly = value; }
        }

        public char asteriskChar
        {
            get { return m_AsteriskChar; }
            set { m_AsteriskChar = value; }
        }

        public SubmitEvent onEndEdit
        {
            get { return m_OnEndEdit; }
            set { m_OnEndEdit = value; }
        }

        public OnChangeEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public OnValidateInput onValidateInput
        {
            get { return m_OnValidateInput; }
            set { m_OnValidateInput = value; }
        }

        public bool isFocused
        {
            get { return m_AllowInput; }
        }

        public string text
        {
            get { return m_Text; }
            set { SetText(value); }
        }

        /// <summary>
        /// A text set by code is run through onValidateInput and the character limit, as
        /// Unity's InputField does.
        /// </summary>
        private void SetText(string value)
        {
            if (text == value)
                return;
            if (value == null)
                value = string.Empty;
            value = value.Replace("\0", string.Empty).Replace("\n", string.Empty).Replace("\t", string.Empty);

            if (m_OnValidateInput != null)
            {
                string validated = string.Empty;
                int charactersToCheck = m_CharacterLimit > 0 ? Math.Min(m_CharacterLimit, value.Length) : value.Length;
                for (int i = 0; i < charactersToCheck; ++i)
                {
                    char c = m_OnValidateInput(validated, validated.Length, value[i]);
                    if (c != 0)
                        validated += c;
                }
                m_Text = validated;
            }
            else
            {
                m_Text = m_CharacterLimit > 0 && value.Length > m_CharacterLimit ? value.Substring(0, m_CharacterLimit) : value;
            }

            SendOnValueChangedAndUpdateLabel();
        }

        /// <summary>
        /// The on-screen keyboard's text replaces the field's text, one character at a time
        /// through onValidateInput, then the character limit is applied.
        /// </summary>
        internal void ReceiveKeyboardText(string value)
        {
            if (!m_AllowInput || m_ReadOnly || value == null || value == m_Text)
                return;

            string typed = string.Empty;
            for (int i = 0; i < value.Length; ++i)
            {
                char c = value[i];
                if (c == '\r' || c == (char) 3)
                    c = '\n';
                if (c == '\n' || c == '\t')
                    continue;
                if (m_OnValidateInput != null)
                    c = m_OnValidateInput(typed, typed.Length, c);
                if (c != 0)
                    typed += c;
            }
            if (m_CharacterLimit > 0 && typed.Length > m_CharacterLimit)
                typed = typed.Substring(0, m_CharacterLimit);

            if (typed == m_Text)
                return;
            m_Text = typed;
            SendOnValueChangedAndUpdateLabel();
        }

        /// <summary>The keyboard is closed with Done: the edit ends as on a deselect.</summary>
        internal void KeyboardDone()
        {
            if (m_AllowInput)
                OnDeselect(null);
        }

        private void SendOnValueChangedAndUpdateLabel()
        {
            m_OnValueChanged.Invoke(m_Text);
            UpdateLabel();
        }

        protected void UpdateLabel()
        {
            Text label = textComponent;
            if (label != null)
                label.text = m_InputType == InputType.Password ? new string(m_AsteriskChar, m_Text.Length) : m_Text;
            Graphic hint = placeholder;
            if (hint != null)
                hint.enabled = string.IsNullOrEmpty(m_Text);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            UpdateLabel();
        }

        protected override void OnDisable()
        {
            DeactivateInputField();
            base.OnDisable();
        }

        /// <summary>
        /// Focus is taken at once, so isFocused is true as soon as this call returns. Unity's
        /// InputField only marks the field to activate in its next LateUpdate, and opens the
        /// TouchScreenKeyboard there.
        /// </summary>
        public void ActivateInputField()
        {
            if (!IsActive() || !IsInteractable() || m_AllowInput)
                return;
            m_AllowInput = true;
            UpdateLabel();
        }

        public void DeactivateInputField()
        {
            if (!m_AllowInput)
                return;
            m_AllowInput = false;

            Graphic hint = placeholder;
            if (hint != null)
                hint.enabled = string.IsNullOrEmpty(m_Text);

            if (IsInteractable())
                m_OnEndEdit.Invoke(m_Text);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            ActivateInputField();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            if (!IsActive() || !IsInteractable())
                return;
            if (!isFocused)
                ActivateInputField();
        }
    }
}

/*
 * Manages the chat line's InputField. Each typed character is tested by building the candidate
 * text and running it through OnInputText, and the result decides whether the key is kept; Enter
 * and Tab replace the field text directly. Submitting a line collapses character repeats,
 * substitutes emoticons, limits numeric icon tokens, checks channel silencing and length, then
 * hands the line to the chat and records it in a 30-entry history. The chatFirstUse flag makes the
 * first focus or insert clear whatever the field held.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using com.selmeren.client.content.chat.smiles;
using com.selmeren.client.data;
using com.selmeren.client.data.tracking;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.gui.scripts;
using com.selmeren.util;
using com.selmeren.util.support;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.chat
{
    public sealed class UserTextInputPanel
    {
        /// <summary>
        /// Capacity of history; when it is full the oldest entry is removed before a new one is
        /// added, so at most 30 lines are kept.
        /// </summary>
        private const int MAX_HISTORY_SIZE = 30;
        private readonly InputField inputField;
        private readonly AbstractChat chat;
        private readonly SmilesBundle smiles;
        private UserInputFilter inputFilter;
        /// <summary>
        /// Set to history.Count after each stored line, i.e. one past the newest entry.
        /// </summary>
        private int historyIndex;
        /// <summary>
        /// True until the field is first focused or text or an icon is added; the first such call
        /// clears the field.
        /// </summary>
        private bool chatFirstUse = true;

        private readonly List<string> history = new List<string>(MAX_HISTORY_SIZE);

        /// <summary>
        /// Matches numeric icon tokens such as &lt;12&gt;; because of \d* it also matches &lt;&gt;.
        /// </summary>
        private readonly Regex iconPattern = new Regex("<\\d*>");

        /// <summary>
        /// Case-insensitive item link tag [link=type:id]; group 1 is the type and group 2 the id,
        /// so the first ':' ends the type and the first ']' ends the id.
        /// </summary>
        private readonly Regex itemPattern = new Regex("(?i)\\[link=(.+?):(.+?)\\]");

        public UserTextInputPanel(InputField inputField, AbstractChat chat)
        {
            this.inputField = inputField;
            this.chat = chat;

            // Focusing the field calls OnFocus, which tracks the press and does the first-use
            // clearing.
            inputField.gameObject.AddComponent<FocusDispatcher>().OnFocus += OnFocus;
            inputField.onValidateInput += (string text, int charIndex, char addedChar) =>
            {
                // oldInsertPt is where the character goes; charIndex becomes the caret just after
                // it and is updated by OnInputText.
                int oldInsertPt = charIndex;
                if (addedChar != 0)
                {
                    charIndex = oldInsertPt + 1;
                    // OnInputText compares the candidate against inputField.text, which still
                    // holds the text from before this keystroke.
                    string str1 = OnInputText(text.Insert(oldInsertPt, addedChar.ToString(CultureInfo.InvariantCulture))
                                              , ref charIndex);
                    // The returned caret must lie within the processed string.
                    if (charIndex < 0 || charIndex > str1.Length)
                    {
                        var e = new
                                Exception("[DEBUG_EXEPTION_UserTextInputPanel:inputField.onValidateInput]" +
                                          " Input{text:" + text + " addedChar:" + addedChar + " charIndex:" + oldInsertPt + "}" +
                                          " Output{str:" + str1 + " charIndex:" + charIndex + "}");
                        throw e;
                    }
                    // A newline sends the line and a Tab completes a nickname; the processed text
                    // then replaces the field and the key itself is dropped.
                    if (addedChar == '\n' || addedChar == '\r' || addedChar == '\t')
                    {
                        inputField.text = str1;
                        inputField.caretPosition = charIndex;
                        return '\0';
                    }
                    // The candidate text is run through the same processing as a real edit, and
                    // the typed character is kept only if the text grew and it still sits where it
                    // was inserted; returning '\0' drops the keystroke.
                    return str1.Length <= text.Length || str1[oldInsertPt] != addedChar ? '\0' : addedChar;
                }
                return addedChar;
            };

            smiles = Env.GetClient().smiles;
            // With in-game private chat disabled, a DefaultUserInputFilter decides which lines are
            // sent; otherwise inputFilter stays null and every non-empty line is passed on.
            if (!Env.GetBoolean(DefaultKeySet.ENABLE_PRIVATE_CHAT_IN_GAME, false))
                setInputFilter(new DefaultUserInputFilter());
        }

        /// <summary>
        /// A new filter affects only lines submitted afterwards; null lets all lines through.
        /// </summary>
        public void setInputFilter(UserInputFilter inputFilter)
        {
            this.inputFilter = inputFilter;
        }

        /// <summary>
        /// Appends raw text without running it through OnInputText, so no length, repeat or icon
        /// limits apply here.
        /// </summary>
        public void addText(string str)
        {
            if (chatFirstUse)
            {
                chatFirstUse = false;
                clear();
            }

            inputField.text += str;
        }

        /// <summary>
        /// Submits the current text as if Enter were pressed at its end; the processed result is
        /// written back and the field is then cleared anyway.
        /// </summary>
        public void Done()
        {
            int insertPt = inputField.text.Length;
            inputField.text = OnInputText(inputField.text + "\n", ref insertPt);
            clear();
        }

        /// <summary>
        /// An id without an icon inserts nothing; for a known id, the id string itself is what ends
        /// up in the text.
        /// </summary>
        public void insertIcon(string id)
        {
            var sprite = (Image) smiles.getSmileIcon(id);
            if (sprite != null)
                InsertIcon(new SmileIcon(id, sprite));
        }

        private void InsertIcon(SmileIcon icon)
        {
            if (chatFirstUse)
            {
                chatFirstUse = false;
                clear();
            }

            inputField.text += icon.getId();
        }

        /// <summary>
        /// Carries only the id; the Image passed in is destroyed during construction, so the icon
        /// lives in the text as its id.
        /// </summary>
        public class SmileIcon
        {
            private readonly string id;

            public SmileIcon(string id, Image image)
            {
                this.id = id;
                UnityEngine.Object.Destroy(image.gameObject);
            }

            public string getId()
            {
                return id;
            }
        }

        /// <summary>
        /// Every focus counts as a Send-line button press; on the first focus, addText clears the
        /// field.
        /// </summary>
        public void OnFocus()
        {
            Tracker.buttonPressed(TrackingButton.BUTTON_SENDLINE);    // track Send button

            if (chatFirstUse)
            {
                addText(string.Empty);
            }
        }

        /// <summary>
        /// Keeps at most the configured number of numeric &lt;n&gt; icon tokens, chosen by the VIP,
        /// then guest, then default setting; later tokens are removed whole. With a limit of 1,
        /// "a&lt;1&gt;b&lt;2&gt;" becomes "a&lt;1&gt;b". The output is never longer than the input,
        /// so chars always fits.
        /// </summary>
        private string toLimitInput(string input)
        {
            int maxIconsCount;
            if (Env.GetMe().hasVipOptions())
                maxIconsCount = Env.GetInt(DefaultKeySet.CHAT_MAX_ICONS_COUNT_VIP);
            else if (Env.GetMe().isGuest())
                maxIconsCount = Env.GetInt(DefaultKeySet.CHAT_MAX_ICONS_COUNT_GUEST);
            else
                maxIconsCount = Env.GetInt(DefaultKeySet.CHAT_MAX_ICONS_COUNT);

            int len = input.Length;
            var chars = new char[len];
            int outPos = 0;

            for (int i = 0; i < len; i++)
            {
                if (input[i] == '<')
                {
                    // Only a '>' after this '<' closes a token; with none, the '<' is copied as
                    // ordinary text.
                    int end = input.IndexOf('>', i + 1);
                    if (end > 0)
                    {
                        try
                        {
                            // Parsing is used only to test that the text between the brackets is
                            // numeric; a FormatException or OverflowException means the '<' is
                            // copied as plain text.
                            int.Parse(input.Substring(i + 1, end - (i + 1)));
                            // Within budget only the '<' is copied here; the digits and the '>'
                            // are copied by later iterations.
                            if (maxIconsCount > 0)
                            {
                                maxIconsCount--;
                                chars[outPos] = input[i];
                                ++outPos;
                            }
                            else
                            {
                                // Jumps to the '>', which the loop increment then passes, dropping
                                // the whole token.
                                i = end;
                            }
                        }
                        catch (FormatException)
                        {
                            chars[outPos] = input[i];
                            ++outPos;
                        }
                        catch (OverflowException)
                        {
                            chars[outPos] = input[i];
                            ++outPos;
                        }
                        continue;
                    }
                }
                chars[outPos] = input[i];
                ++outPos;
            }

            return new string(chars, 0, outPos);
        }

        private string renamingEmoticons(string input)
        {
            return smiles.replace(input);
        }

        /// <summary>
        /// Splits str at &lt;n&gt; tokens. Tokens with a known icon are inserted through
        /// insertIcon; other tokens and the text between them go through insertString2, keeping the
        /// original order.
        /// </summary>
        private void insertString(string str)
        {
            int from = 0;
            foreach (Match match in iconPattern.Matches(str))
            {
                string text = str.Substring(from, match.Index - from);
                insertString2(text);

                string key = match.Value;
                var sprite = (Sprite) smiles.getSmileIcon(key);
                from = match.Index + match.Length;
                if (sprite == null)
                {
                    insertString2(str.Substring(match.Index, match.Length));
                }
                else
                {
                    insertIcon(key);
                }
            }

            insertString2(str.Substring(from));
        }

        /// <summary>
        /// Appends str to the field, turning each [link=type:id] into an item through insertItem
        /// when its type names a setting that holds a prefab key; links without such a prefab are
        /// appended unchanged.
        /// </summary>
        private void insertString2(string str)
        {
            int from = 0;
            foreach (Match match in itemPattern.Matches(str))
            {
                string text = str.Substring(from, match.Index - from);
                inputField.text += text;

                from = match.Index + match.Length;

                string type = match.Groups[1].Value;
                string id = match.Groups[2].Value;
                // The upper-cased type is itself the setting name, e.g. [link=sword:7] looks up
                // SWORD.
                String key = Env.GetString(type.ToUpper(), null);
                if (key == null || Env.GetPrefab<Client, Image>(key) == null)
                {
                    inputField.text += match.Value;
                }
                else
                {
                    // The tag is rebuilt with an upper-case LINK but keeps the original type and
                    // id.
                    insertItem("[LINK=" + type + ":" + id + "]", Env.GetPrefab<Client, Image>(key));
                }
            }

            inputField.text += str.Substring(from);
        }

        /// <summary>
        /// Takes a candidate text and caret position and returns the text the field should hold. A
        /// newline or carriage return submits the line and returns empty text with caret 0; a Tab
        /// completes a nickname; anything else is checked against the length and repeat limits.
        /// </summary>
        public string OnInputText(string inputText, ref int insertPt)
        {
            bool process = false;
            // Only the first '\n' and the first '\r' are removed; either one marks the text for
            // submission.
            int pos = inputText.IndexOf('\n');
            if (pos != -1)
            {
                inputText = inputText.Remove(pos, 1);
                process = true;
            }

            pos = inputText.IndexOf('\r');
            if (pos != -1)
            {
                inputText = inputText.Remove(pos, 1);
                process = true;
            }

            if (process)
            {
                String str = inputText;

                inputText = String.Empty;
                insertPt = 0;

                // Repeated characters are collapsed only when MAX_CHARACTER_RETRY is non-zero and
                // the user is not an admin.
                if (Env.GetInt(DefaultKeySet.MAX_CHARACTER_RETRY) != 0 && !Env.GetMe().isAdmin())
                {
                    // For a private message only the body is collapsed, so the recipient's name is
                    // kept as typed.
                    if (str.StartsWith("/msg "))
                    {
                        pos = str.IndexOf(' ');
                        string msgParams = pos != -1 ? str.Substring(pos + 1) : string.Empty;
                        if (msgParams.Trim().Length != 0)
                        {
                            pos = msgParams.IndexOf(' ');
                            string userName;
                            string msgText;
                            if (pos != -1)
                            {
                                userName = msgParams.Substring(0, pos); // the recipient 's login 
                                msgText = msgParams.Substring(pos + 1);
                            }
                            else
                            {
                                userName = msgParams;
                                msgText = string.Empty;
                            }
                            msgText = extendedTrim(msgText, Env.GetInt(DefaultKeySet.MAX_CHARACTER_RETRY));
                            str = "/msg " + userName + " " + msgText;
                            // Counted as opening a private chat only when the /msg line has
                            // non-blank parameters.
                            TrackerAWS.ChatEvent(Evt.OPEN_PRIVATE_CHAT);
                        }
                    }
                    else
                        str = extendedTrim(str, Env.GetInt(DefaultKeySet.MAX_CHARACTER_RETRY));
                }

                str = str.Trim();
                str = renamingEmoticons(str);

                // The <0> token is dropped before icons are counted, so it never uses up the icon
                // budget.
                str = str.Replace("<0>", string.Empty);

                str = toLimitInput(str);
                string channel = chat.getActiveChatLang();
                // A visibly silenced channel blocks ordinary text, /msg and /me lines, while other
                // slash commands still pass; a stealth silence skips this check.
                if (Env.GetClient().listener.isSilenced(channel) && !Env.GetClient().listener.isSilenceStealth(channel))
                {
                    if (str.Length > 0 && (str[0] != '/' || str.ToLower().StartsWith("/msg ") || str.ToLower().StartsWith("/me ")))
                    {
                        // Remaining silence in whole seconds, clamped at 0 and shown as m:ss; e.g.
                        // 125 seconds gives "2:05".
                        long left = (Env.GetClient().listener.getSilencedTill(channel)
                                     - JavaSystem.currentTimeMillis())/1000;
                        left = left >= 0 ? left : 0;
                        string msg =
                            Env.GetString(DefaultKeySet.LB_SILENCED_PLAYER_CHAT)
                                .Replace("<minutes>", string.Empty + left/60 + ':' + (left%60 >= 10 ? string.Empty : "0") + left%60);
                        String reason = Env.GetClient().listener.getSilenceReason(channel);
                        if (reason != null)
                            msg = msg.Replace("<reason>", reason);
                        chat.addInfoMessage(msg);
                        // The blocked line is neither sent nor added to history, and the field
                        // ends up empty.
                        return inputText;
                    }
                }

                int maxLen = Env.GetInt(DefaultKeySet.CHAT_MAX_LINE_LENGTH);

                if (maxLen > 0 && str.Length > maxLen)
                    str = str.Substring(0, maxLen);
                // History records every non-empty line, even one the filter rejects.
                if (str.Length != 0)
                {
                    if (inputFilter == null || inputFilter.accept(chat.getActiveType(), str))
                    {
                        chat.processUserInput(str);
                    }

                    if (history.Count == MAX_HISTORY_SIZE) history.RemoveAt(0);
                    history.Add(str);
                    historyIndex = history.Count;
                }
            }
            else if ((pos = inputText.IndexOf('\t')) != -1)
            {
                // Removing the Tab moves the caret back to just after the character before it.
                inputText = inputText.Remove(pos, 1);
                insertPt -= 1;

                // "tab" key is pressed -> complete nickname
                string str = inputText;
                int len = str.Length;
                if (len > 0)
                {
                    // Finds the letter run at the caret: step back over one space, back over
                    // letters, forward past a leading space, then forward over letters. E.g. "hi
                    // bo" with caret 5 gives start 3, end 5 and prefix "bo".
                    int start = insertPt - 1;
                    if (start < 0) start = 0;
                    if (str[start] == ' ') start--;
                    while (start > 0 && char.IsLetter(str[start])) start--;
                    if (start < 0) start = 0;
                    if (str[start] == ' ') start++;
                    int end = start;
                    while (end < len && Char.IsLetter(str[end])) end++;
                    // Digits and other non-letters end the run, so an empty run completes nothing.
                    if (end > start)
                    {
                        // Players are tried first, then buddies; the caret moves by the length
                        // difference so it stays after the completed name.
                        string matchName = Env.GetPlayerList().findIgnoreCaseStartsWith(str.Substring(start, end - start).ToLower());
                        if (matchName == null)
                        {
                            matchName = Env.GetBuddiesList().findIgnoreCaseStartsWith(str.Substring(start, end - start).ToLower());
                        }

                        if (!String.IsNullOrEmpty(matchName))
                        {
                            inputText = inputText.Substring(0, start) + matchName + inputText.Substring(end);
                            insertPt += (matchName.Length - (end - start));
                        }
                    }
                }
            }
            else
            {
                int maxInputLength = Env.GetInt("CHAT_MAX_LINE_LENGTH");
                // Over-long text is cut to the limit and the caret clamped; the keystroke
                // validator then sees no growth and drops the key.
                if (maxInputLength <= 0 || inputText.Length <= maxInputLength)
                {
                    // try to discard the same input several times
                    int maxCharRetry = Env.GetInt(DefaultKeySet.MAX_CHARACTER_RETRY);
                    string prevInput = inputField.text;
                    // The repeat check applies only to a one-character insertion past the first
                    // position by a non-admin; prevInput is the field text before the edit.
                    if (inputText.Length - prevInput.Length == 1 && !Env.GetMe().isAdmin()
                        && insertPt > 1)
                    {
                        // The new character sits just before the caret; spaces are never limited.
                        char repeatingChar = inputText[insertPt - 1];
                        int count = 0;
                        if (repeatingChar != ' ')
                        {
                            // Counts equal characters left of the insertion point in the old text,
                            // then right of it. E.g. with limit 3, old "aaa" and an 'a' typed at
                            // the end (caret 4), the count is 3, so the text reverts to "aaa" and
                            // the caret returns to 3.
                            for (int i = insertPt - 2; i >= 0 && prevInput[i] == repeatingChar; i--)
                            {
                                count++;
                            }
                            for (int i = insertPt - 1; i < prevInput.Length && prevInput[i] == repeatingChar; i++)
                            {
                                count++;
                            }
                            if (maxCharRetry > 0 && count >= maxCharRetry)
                            {
                                inputText = prevInput;
                                insertPt -= 1;
                            }
                        }
                    }
                }
                else
                {
                    Debug.Log("Input limit reached sound");
                    inputText = inputText.Substring(0, maxInputLength);
                    insertPt = Mathf.Clamp(insertPt, 0, maxInputLength);
                }
            }

            return inputText;
        }

        /// <summary>
        /// Adds id to the text with the same first-use clearing as icons; the icon is destroyed by
        /// SmileIcon.
        /// </summary>
        public void insertItem(string id, Image icon)
        {
            InsertIcon(new SmileIcon(id, icon));
        }

        /// <summary>
        /// Collapses each run of equal characters to at most maxCharRetry, writing in place over
        /// the array; counter holds how many repeats after the first were kept. With 3, "aaaaab"
        /// becomes "aaab", because the fourth and fifth 'a' only overwrite the last kept slot.
        /// </summary>
        private static string extendedTrim(string source, int maxCharRetry)
        {
            byte counter = 0;
            int outPos = 0;
            char prev = '\0';
            char[] chars = source.ToCharArray();

            foreach (char ch in chars)
            {
                if (prev == ch)
                {
                    if (counter + 1 < maxCharRetry)
                    {
                        ++counter;
                        ++outPos;
                    }
                }
                else
                {
                    ++outPos;
                    counter = 0;
                }

                chars[outPos - 1] = prev = ch;
            }
            return new string(chars, 0, outPos);
        }

        /// <summary>
        /// Submits like Done, with the caret one past the appended newline; the returned text is
        /// ignored and the field is cleared. Does nothing before first use.
        /// </summary>
        public void enterPressed()
        {
            if (!chatFirstUse)
            {
                int insertPt = inputField.text.Length + 1;
                OnInputText(inputField.text + "\n", ref insertPt);
                clear();
            }
        }

        /// <summary>
        /// Empties the field, then hides it and shows it again.
        /// </summary>
        private void clear()
        {
            inputField.text = string.Empty;
            inputField.SetVisible(false);
            inputField.SetVisible(true);
        }
    }
}

/*
 * Turns each chat message, an array of pieces, into a Paragraph, sending its strings (other than
 * player names) through passes for smiley codes, http links, www links, e-mail addresses and
 * [link=…:…] item tags before the rest becomes plain text. Paragraphs sit in a linked list in the
 * same order as their views; add puts new ones at the end and may drop the oldest. A
 * HistoryTracker keeps the message arrays so earlier ones can be rebuilt on scroll-back
 * (OnHistory), or the latest screenful at once (historyEnd), each paragraph holding its source
 * message's index. Folding headers own collapsible content inserted or removed just after their
 * paragraph.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using com.selmeren.client.content.chat.smiles;
using com.selmeren.client.content.chat.textpane.view;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.geom;
using com.selmeren.util.support;
using UnityEngine.UI;
using Object = System.Object;

#endregion

namespace com.selmeren.client.content.chat.textpane
{
    public sealed class TextPane : Presenter<ITextPaneView>
    {
        /// <summary>
        /// Taken from the client at construction, so the client must exist before a TextPane is
        /// built; the first append pass uses it to turn codes into icons.
        /// </summary>
        private readonly SmilesBundle smiles;
        /// <summary>
        /// Passed as the single argument to Paragraph.init on the folding paths, whereas add and
        /// the history paths pass the view's height and width.
        /// </summary>
        private readonly int chatSize;
        /// <summary>
        /// Same order as the view's children for paragraphs placed by add and the history methods;
        /// OnHistory reads First to know which message to load next.
        /// </summary>
        private readonly LinkedList<Paragraph> paragraphs;

        /// <summary>
        /// Matches '&lt;', any run of digits and '&gt;', so "&lt;&gt;" also matches; in "hi
        /// &lt;12&gt;!" the match is "&lt;12&gt;".
        /// </summary>
        private readonly Regex iconPattern = new Regex("<\\d*>");
        /// <summary>
        /// Case-insensitive; both groups are lazy, so group 1 ends at the first colon and group 2
        /// at the first ']'. "[LINK=gem:42]" gives "gem" and "42".
        /// </summary>
        private readonly Regex itemPattern = new Regex("(?i)\\[link=(.+?):(.+?)\\]");
        private readonly Regex htmlPattern = new Regex(@"http:\/\/[^\s]*");
        private readonly Regex htmlPattern2 = new Regex(@"www\.[^\s]*");
        /// <summary>
        /// A local part, '@', one or more labels each ending in a dot, then a 2 to 4 character
        /// tail.
        /// </summary>
        private readonly Regex email = new Regex(@"([a-zA-Z0-9_\.\-])+\@(([a-zA-Z0-9\-])+\.)+([a-zA-Z0-9]{2,4})");

        private readonly HistoryTracker historyTracker;
        private readonly bool hybrid;

        /// <summary>
        /// The hybrid flag only picks which view class is created.
        /// </summary>
        public TextPane(int size, bool hybrid = false)
        {
            chatSize = size;
            paragraphs = new LinkedList<Paragraph>();
            smiles = Env.GetClient().smiles;
            historyTracker = new HistoryTracker();
            this.hybrid = hybrid;
            view = !hybrid ? TextPaneViewPhone.Create<TextPaneViewPhone>(this) : TextPaneViewPhone.Create<TextPaneViewPhoneHybrid>(this);
        }

        /// <summary>
        /// Stores the message arrays in order, index 0 being the oldest; Add appends new messages,
        /// AddFirst puts older ones in front. Enabled is read once, at construction.
        /// </summary>
        private class HistoryTracker
        {
            private readonly bool enabled;

            private readonly List<Object[]> sourceMessages = new List<Object[]>() ;

            public HistoryTracker()
            {
                enabled = Env.GetBoolean(DefaultKeySet.ENABLE_GAME_CHAT_HISTORY, false);
            }

            /// <summary>
            /// Set by OnHistory while older messages are loading, which stops a second load from
            /// starting; cleared only through Complete.
            /// </summary>
            public Boolean Fetching { get; set; }

            public void Complete(Action compleAction)
            {
                Env.StartCoroutine(CompleteImpl(compleAction));
            }

            /// <summary>
            /// Waits one frame before clearing Fetching and running the callback, so an OnHistory
            /// call in the same frame still sees the load as running.
            /// </summary>
            private IEnumerator CompleteImpl(Action compleAction)
            {
                yield return null;
                Fetching = false;
                compleAction.Invoke();
            }

            public bool Enabled
            {
                get { return enabled; }
            }

            public void AddFirst(Object[] data)
            {
                sourceMessages.Insert(0, data);
            }

            public void Add(Object[] data)
            {
                sourceMessages.Add(data);
            }

            public Object[] Get(int index)
            {
                return sourceMessages[index];
            }

            /// <summary>
            /// -1 while nothing is stored.
            /// </summary>
            public int LastMessageIndex
            {
                get { return sourceMessages.Count - 1; }
            }
        }

        /// <summary>
        /// Raised only from add, with the paragraph's ToStringFormat text; history and folding
        /// inserts do not raise it.
        /// </summary>
        public event Action<string> OnAddParagraph;

        public bool IsHybrid()
        {
            return hybrid;
        }

        public int CHAT_SIZE
        {
            get { return chatSize; }
        }

        public bool isEmpty()
        {
            return paragraphs.IsEmpty();
        }

        /// <summary>
        /// First pass: text between smiley codes goes on to append2, so it is still scanned for
        /// links. For "a&lt;5&gt;b" it sends "a", handles "&lt;5&gt;", then sends "b". A code with
        /// no icon is sent on as text; a known one becomes an animated or still icon depending on
        /// the smile's isgif flag.
        /// </summary>
        private void append(string text, Color color, bool bold, Paragraph paragraph)
        {
            int prevIndex = 0;
            Match m;
            foreach (Match m_loopVariable in iconPattern.Matches(text))
            {
                m = m_loopVariable;
                append2(text.Substring(prevIndex, m.Index - prevIndex), color, bold, paragraph);
                var smileCode = m.Value;
                var smile = smiles.getSmileIcon(smileCode);
                prevIndex = m.Index + m.Length;
                if (smile == null)
                {
                    append2(text.Substring(m.Index, m.Length), color, bold, paragraph);
                }
                else
                {
                    SmilesBundle.Smile item = smiles.getSmile(smileCode);
                    if (item.isgif)
                    {
                        paragraph.addIcon(smileCode, item.animation, color, true);
                    }
                    else
                    {
                        paragraph.addIcon(smileCode, smile, color, false);
                    }
                }
            }
            append2(text.Substring(prevIndex), color, bold, paragraph);
        }

        private void append2(string text, Color color, bool bold, Paragraph paragraph)
        {
            int prevIndex = 0;
            foreach (Match m in htmlPattern.Matches(text))
            {
                append3(text.Substring(prevIndex, m.Index - prevIndex), color, bold, paragraph);
                prevIndex = m.Index + m.Length;
                paragraph.addLink(m.Value, Env.GetColor(DefaultKeySet.LINK_COLOR), bold);
            }

            append3(text.Substring(prevIndex), color, bold, paragraph);
        }

        private void append3(string text, Color color, bool bold, Paragraph paragraph)
        {
            int prevIndex = 0;
            foreach (Match m in htmlPattern2.Matches(text))
            {
                append4(text.Substring(prevIndex, m.Index - prevIndex), color, bold, paragraph);
                prevIndex = m.Index + m.Length;
                paragraph.addLink(m.Value, Env.GetColor(DefaultKeySet.LINK_COLOR), bold);
            }

            append4(text.Substring(prevIndex), color, bold, paragraph);
        }

        /// <summary>
        /// E-mail pass; it runs after both URL passes, so an address inside a URL stays part of
        /// that link.
        /// </summary>
        private void append4(string text, Color color, bool bold, Paragraph paragraph)
        {
            int prevIndex = 0;
            foreach (Match m in email.Matches(text))
            {
                append5(text.Substring(prevIndex, m.Index - prevIndex), color, bold, paragraph);
                prevIndex = m.Index + m.Length;
                paragraph.addEMail(m.Value, Env.GetColor(DefaultKeySet.LINK_COLOR), bold);
            }

            append5(text.Substring(prevIndex), color, bold, paragraph);
        }

        /// <summary>
        /// Last pass: the kind of an item tag is upper-cased and looked up as an Env string key, so
        /// "[link=gem:7]" looks up "GEM". With no such key the raw tag stays as text; otherwise it
        /// becomes an item link with the sprite under that key.
        /// </summary>
        private void append5(string text, Color color, bool bold, Paragraph paragraph)
        {
            var prevIndex = 0;
            foreach (Match m in itemPattern.Matches(text))
            {
                paragraph.addText(text.Substring(prevIndex, m.Index - prevIndex), color, bold);
                prevIndex = m.Index + m.Length;
                var link = m.Groups[1].Value;
                var id = m.Groups[2].Value;
                var key = Env.GetString(link.ToUpper(), null);
                if (key == null)
                {
                    paragraph.addText(m.Value, color, bold);
                }
                else
                {
                    paragraph.addItemLink(link, id, SpriteManager.GetSprite(key));
                }
            }

            paragraph.addText(text.Substring(prevIndex), color, bold);
        }

        /// <summary>
        /// Records and shows the text as one info-colored, non-bold message.
        /// </summary>
        public void append(string text)
        {
            append(new Object[] {text, Env.GetColor(DefaultKeySet.CHAT_INFO_FOREGROUND), false});
        }

        /// <summary>
        /// Reads the pieces in order: a string is followed by its Color and bold flag, then by an
        /// optional bool that, when true, makes it a player name instead of running the passes.
        /// {"Ann", c, true, true, ": hi", c, false} gives a player segment then ": hi". An Image
        /// becomes an icon with code "&lt;-1&gt;"; any other item throws ArgumentException. With
        /// add false the paragraph is returned neither initialized nor placed, and the caller must
        /// do both.
        /// </summary>
        private Paragraph append(bool add, params Object[] data)
        {
            Paragraph paragraph = new Paragraph(this);
            var index = 0;
            while (index < data.Length)
            {
                Object item = data[index++];
                if (item is String)
                {
                    string text = (string) item;
                    Color color = (Color) data[index++];
                    bool bold = (bool) data[index++];
                    if (index < data.Length && data[index] is bool)
                    {
                        if ((bool) data[index++])
                        {
                            paragraph.addPlayer(text, color, bold);
                        }
                        else
                        {
                            append(text, color, bold, paragraph);
                        }
                    }
                    else
                    {
                        append(text, color, bold, paragraph);
                    }
                }
                else if (item is Image)
                {
                    paragraph.addIcon("<-1>", (Image) item,
                        Env.GetColor(DefaultKeySet.CHAT_INFO_FOREGROUND), false);
                }
                else
                {
                    throw new ArgumentException(item.ToString());
                }
            }
            if (add)
            {
                this.add(paragraph);
            }
            return paragraph;
        }

        /// <summary>
        /// Only stores the message in front of the others; no paragraph is built until OnHistory or
        /// historyEnd. Every stored index moves up by one.
        /// </summary>
        public void appendHistory(params Object[] data)
        {
            historyTracker.AddFirst(data);
        }

        /// <summary>
        /// Stored first so that add tags the new paragraph with this message's index.
        /// </summary>
        public void append(params Object[] data)
        {
            historyTracker.Add(data);
            append(true, data);
        }

        /// <summary>
        /// Not stored in the tracker, so the header takes the index of the last message.
        /// </summary>
        public void addFolding(string header, long id)
        {
            Paragraph p = new Paragraph(this);
            p.addFoldingHeader(header, Env.GetColor(DefaultKeySet.CHAT_INFO_FOREGROUND), false, id);
            add(p);
        }

        public void addFoldingContent(string text, long id)
        {
            var lines = new LinkedList<Object[]>(new Object[][]
            {
                new Object[] {text, Color.green, false}
            });
            addFoldingContent(lines, id);
        }

        /// <summary>
        /// Nothing happens if no paragraph has a header with this id. While the header is open, the
        /// new lines are shown after the lines already there; the shift is taken before addContent,
        /// so it counts only those earlier lines.
        /// </summary>
        public void addFoldingContent(LinkedList<Object[]> lines, long id)
        {
            var p = getFoldingParagraph(id);
            if (p != null)
            {
                FoldingHeaderSegment header = p.getFoldingHeader(id);
                if (header.isOpen())
                {
                    insertContent(lines, p, header.getContent().Count);
                }

                header.addContent(lines);
            }
        }

        /// <summary>
        /// Builds the paragraphs without placing them, then hands the whole run to insertAfter so
        /// they keep their order.
        /// </summary>
        private void insertContent(IEnumerable<Object[]> content, Paragraph p, int shift)
        {
            var ps = new LinkedList<Paragraph>();
            foreach (var data in content)
            {
                Paragraph paragraph = append(false, data);
                ps.AddLast(paragraph);
            }
            insertAfter(p, ps, shift);
        }

        /// <summary>
        /// Re-lays the header paragraph, then shows the content right after it if the header
        /// reports open, or else removes as many paragraphs after it as the content holds.
        /// </summary>
        public void toggleFolding(Paragraph p, FoldingHeaderSegment header)
        {
            p.init(CHAT_SIZE);
            var content = header.getContent();
            if (header.isOpen())
            {
                insertContent(header.getContent(), p, 0);
            }
            else
            {
                deleteAfter(p, content.Count);
            }
        }

        /// <summary>
        /// When ENABLE_GAME_CHAT_HISTORY is off, the oldest line leaves both list and view only if
        /// the list is over CHAT_MAX_LINES_COUNT and the new paragraph's index is exactly one above
        /// the last one's. With max 50, 51 lines and last index 70, a paragraph for message 71
        /// drops the first; a folding header after message 71 (difference 0) drops nothing.
        /// </summary>
        private void add(Paragraph p)
        {
            p.MessageIndex = historyTracker.LastMessageIndex;
            if (!Env.GetBoolean(DefaultKeySet.ENABLE_GAME_CHAT_HISTORY, false))
            {
                if (paragraphs.Count > Env.GetInt(DefaultKeySet.CHAT_MAX_LINES_COUNT)
                    && p.MessageIndex - paragraphs.Last.Value.MessageIndex == 1
                    )
                {
                    view.Remove(paragraphs.First.Value.View);
                    paragraphs.RemoveFirst();
                }
            }
            p.init(view.GetHeight(), view.GetWidth());
            view.Add(p.View);
            paragraphs.AddLast(p);
            if (OnAddParagraph != null)
            {
                OnAddParagraph(p.ToStringFormat());
            }
        }

        /// <summary>
        /// Walks shift nodes past the given paragraph, then adds each new one after the one added
        /// before it; the paragraph and at least shift nodes after it must be in the list. Over
        /// CHAT_MAX_LINES_COUNT, the first node of the list is dropped.
        /// </summary>
        private void insertAfter(Paragraph paragraph, LinkedList<Paragraph> ps, int shift)
        {
            var link = paragraphs.Find(paragraph);
            for (int i = 0; i < shift; i++)
            {
                link = link.Next;
            }

            foreach (var p in ps)
            {
                p.init(CHAT_SIZE);
                link = paragraphs.AddAfter(link, p);
                if (paragraphs.Count > Env.GetInt(DefaultKeySet.CHAT_MAX_LINES_COUNT))
                {
                    paragraphs.RemoveFirst();
                }
            }
        }

        /// <summary>
        /// Removes the count nodes that follow p from the list; that many must exist after it.
        /// </summary>
        private void deleteAfter(Paragraph p, int count)
        {        
            var link = paragraphs.Find(p).Next;
            for (var i = 0; i < count; i++)
            {
                var next = link.Next;
                paragraphs.Remove(link);
                link = next;
            }
        }

        /// <summary>
        /// The tracker is left as it is, which lets historyEnd rebuild from it.
        /// </summary>
        public void clear()
        {
            paragraphs.Clear();
            view.Clear();
        }

        /// <summary>
        /// Linear search; the first paragraph holding a header with this id, or null.
        /// </summary>
        public Paragraph getFoldingParagraph(long id)
        {
            foreach (Paragraph p in paragraphs)
            {
                if (p.getFoldingHeader(id) != null)
                {
                    return p;
                }
            }

            return null;
        }

        public void SetSize(int width, int height)
        {
            view.SetSize(width, height);
        }

        public void ShowPlayerNamePopup(Point locationOnScreen)
        {
            view.ShowPlayerNamePopup(locationOnScreen);
        }

        public void Destroy()
        {
            view.Destroy();
        }

        public void historyBegin()
        {
        }

        /// <summary>
        /// Coroutine that needs at least one paragraph shown. With max 50 and first index 120, it
        /// builds messages 119 down to 71 (49 paragraphs), one per frame, calls stop, then puts
        /// each at the front in that order, so 71 ends up on top. After one more frame, Complete
        /// clears Fetching and calls complete. When the computed index is 0 it loads nothing and
        /// Fetching stays false.
        /// </summary>
        public IEnumerator OnHistory(Action stop, Action complete)
        {
            if (historyTracker.Enabled && !historyTracker.Fetching)
            {
                var index = Math.Max(paragraphs.First.Value.MessageIndex - 1, 0);
                if (index > 0)
                {
                    historyTracker.Fetching = true;

                    List<Paragraph> paragraphsList = new List<Paragraph>();
                    for (int i = index; i >= Math.Max(index - Env.GetInt(DefaultKeySet.CHAT_MAX_LINES_COUNT) + 2, 0); i--)
                    {
                        Paragraph p = append(false, historyTracker.Get(i));
                        p.MessageIndex = i;
                        paragraphsList.Add(p);
                        yield return null;
                    }

                    stop();

                    foreach (var p in paragraphsList)
                    {
                        p.init(view.GetHeight(), view.GetWidth());
        
                        paragraphs.AddFirst(p);
                        view.AddFirst(p.View);
                    }

                    yield return null;
                    historyTracker.Complete(complete);
                }
            }
        }

        /// <summary>
        /// Rebuilds the newest CHAT_MAX_LINES_COUNT messages from the tracker: with last index 199
        /// and max 50 it builds 199 down to 150, each put at the front, so 150 ends on top. Lines
        /// are neither trimmed nor reported through OnAddParagraph.
        /// </summary>
        public void historyEnd()
        {
            clear();
            var index = Math.Max(historyTracker.LastMessageIndex - Env.GetInt(DefaultKeySet.CHAT_MAX_LINES_COUNT) + 1, 0);
            for (int i = historyTracker.LastMessageIndex; i >= index; i--)
            {
                Paragraph p = append(false, historyTracker.Get(i));
                p.MessageIndex = i;
                p.init(view.GetHeight(), view.GetWidth());
                paragraphs.AddFirst(p);
                view.AddFirst(p.View);
            }
        }
    }
}

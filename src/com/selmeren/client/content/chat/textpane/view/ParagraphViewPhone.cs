/*
 * Lays out a paragraph's segments in rows of Unity UI labels inside a panel whose LayoutElement
 * reports the size reached. Init places labels left to right; when one does not fit, Add either
 * splits a text label at a word break or letter by letter, placing the head and handing back a new
 * label for the tail, or hands back the whole label so Init closes the row and retries it on the
 * next. Labels are measured under the main canvas and then moved under this panel by Allign.
 * Subclasses can change start offsets, alignment and sizing.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using com.selmeren.client.content;
using com.selmeren.client.content.chat.smiles;
using com.selmeren.client.content.chat.view;
using com.selmeren.client.data;
using com.selmeren.client.gui.scripts;
using com.selmeren.client.gui.ugui;
using com.selmeren.client;
using com.selmeren.util;
using com.selmeren.util.geom;
using com.selmeren.util.support;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;
using Random = System.Random;

namespace com.selmeren.client.content.chat.textpane.view
{
    public class ParagraphViewPhone : RectTransformPanel, IParagraphView
    {
        protected const int DELIMITER_WIDTH = 15;

        protected enum Alignment
        {
            LEFT = 0,
            RIGHT = 1,
            CENTER = 2
        }

        protected Alignment alignment;

        /// <summary>
        /// The LayoutElement added here is what GetHeight and UpdateLayoutElement read; T must also
        /// implement IParagraphView or the cast throws.
        /// </summary>
        public static IParagraphView Create<T>() where T : RectTransformPanel
        {
            var paragraphViewPhone = GameObjectUtils.CreateWithComponent<T>();
            paragraphViewPhone.gameObject.AddComponent<LayoutElement>();
            paragraphViewPhone.RectTransform.pivot = Pivot2.TopLeft;
            return (IParagraphView) paragraphViewPhone;
        }

        /// <summary>
        /// y grows downward from GetStartY, and each label is placed at (x, -y). A row's height is
        /// the tallest label in it, and the last row counts only if it holds a label.
        /// </summary>
        public virtual void Init(LinkedList<Segment> segments, int y0, int width)
        {
            foreach (RectTransform child in this.RectTransform)
            {
                // Labels from the previous layout are destroyed first, so Init can be called again
                // after a resize. An animated smile is kept, as its segment hands the same one back.
                if (child.GetComponent<AnimatedSmileView>() == null)
                    UnityEngine.Object.Destroy(child.gameObject);
            }

            var x = GetStartX();
            var y = GetStartY();
            var line = new LinkedList<Graphic>();
            float lineH = 0;

            foreach (var s in segments)
            {
                Object label = s.getLabel();
                var graphic = label as Graphic;
                // A label that is not a Graphic must be an AnimatedSmileView, whose image is then
                // laid out; anything else fails the cast.
                var imageLabelf = graphic ?? ((AnimatedSmileView) label).image;
                // Each non-null return closes the current row, and the returned label, a tail or
                // the same label, is tried again on a new row.
                do
                {
                    imageLabelf = Add(s, imageLabelf, line, ref x, y, ref lineH, width); //возвращает почти всегда null
                    if (imageLabelf != null)
                    {
                        Allign(line, width, alignment);
                        y += lineH;
                        x = GetStartX();
                        lineH = 0;
                        line.Clear();
                    }
                } while (imageLabelf != null);
            }

            if (!line.IsEmpty())
            {
                y += lineH;
            }

            Allign(line, width, alignment);
            UpdateLayoutElement(width, (int) y);
        }

        public int GetHeight()
        {
            return (int) GetComponent<LayoutElement>().preferredHeight;
        }

        protected void SetBounds(RectTransform segmentTransform, float x, float y, float width, float height)
        {
            segmentTransform.anchoredPosition = new Vector2(x, y);
            segmentTransform.sizeDelta = new Vector2(width, height);
        }

        /// <summary>
        /// Parents the label to the main canvas with unit scale so its preferred size is measured
        /// there. The fit test is strict: with width 300 and x 250, a 40-wide label fits (x becomes
        /// 290), but a 10-wide one after it does not (300 is not below 300).
        /// </summary>
        private Graphic Add(Segment s, Graphic label, LinkedList<Graphic> line, ref float x, float y,
            ref float lineH, int width)
        {
            Graphic nextLabel = null;
            label.rectTransform.SetParent(Env.GetMainCanvasRectTransform());
            label.rectTransform.localScale = new Vector3(1, 1f, 1);
            Vector2 size = new Vector2(label.preferredWidth, label.preferredHeight);
            if (s is TextSegment && ((TextSegment) s).text.Equals("\u0001"))
            {
                size.x = DELIMITER_WIDTH;
            }
            if (x + size.x < width)
            {
                line.AddLast(label);
                label.rectTransform.position = new Vector2(x, -y);
                label.rectTransform.sizeDelta = new Vector2(size.x, size.y);

                x += size.x;
                lineH = Mathf.Max(lineH, size.y);
                return null;
            }
            else if (s is TextSegment)
            {
                string text = ((Text) label).text;
                int k = WorldWrapTry(text, label, (int) (width - x - 1 + GetStartX()));
                if (k < 0)
                {
                    // With no word break that fits, a label starting a row or wider than a whole
                    // row is cut letter by letter: "abcdefgh" may become "abcde" here and "fgh" on
                    // the next row. If no head fits, the full text goes back and the label moves
                    // on whole.
                    if (x == 0 || label.preferredWidth >= width - GetStartX())
                    {
                        var isOk = false;
                        for (int i = 1; i < text.Length; i++)
                        {
                            var s2 = text.Substring(0, text.Length - i);
                            ((Text)label).text = s2;
                            if (label.preferredWidth < width - x + GetStartX())
                            {
                                line.AddLast(label);
                                size = new Vector2(label.preferredWidth, label.preferredHeight);
                                label.rectTransform.position = new Vector2(x, -y);
                                label.rectTransform.sizeDelta = new Vector2(size.x, size.y);

                                lineH = Mathf.Max(lineH, size.y);
                                // The tail goes into a label from a further getLabel call, so the
                                // head already placed keeps its text only if that call gives a new
                                // label object.
                                nextLabel = (Graphic) s.getLabel();
                                ((Text) nextLabel).text = text.Substring(text.Length - i);
                                isOk = true;
                                break;
                            }
                        }
                        if(!isOk)
                        {
                            ((Text)label).text = text;
                            nextLabel = label;
                        }
                    }
                    else
                    {
                        // WorldWrapTry left only the first word in the label, so the full text is
                        // put back before it moves to the next line.
                        ((Text)label).text = text;
                        nextLabel = label;
                    }
                }
                else
                {
                    ((Text) label).text = text.Substring(0, Math.Min(k + 1, text.Length)).Trim();
                    line.AddLast(label);
                    size = new Vector2(label.preferredWidth, label.preferredHeight);
                    label.rectTransform.position = new Vector2(x, -y);
                    label.rectTransform.sizeDelta = new Vector2(size.x, size.y);
                    lineH = Mathf.Max(lineH, size.y);

                    nextLabel = (Graphic) s.getLabel();
                    ((Text) nextLabel).text = text.Substring(Math.Min(k + 1, text.Length)).Trim();
                }
            }
            else
            {
                // Anything other than text is never split, so it moves whole to the next row.
                nextLabel = label;
            }

            return nextLabel;
        }

        /// <summary>
        /// Cuts the string at its last delimiter and trims it, setting the label text each time so
        /// preferredWidth follows, until the label is within maxWidth. Returns the fitted length,
        /// or -1 when no delimiter is left past the first character. The label keeps the shortened
        /// text, which callers overwrite.
        /// </summary>
        private int WorldWrapTry(string str, Graphic label, int maxWidth)
        {
            char[] delimiters = {' ', ',', '.', '?', '!', ':', ';', '-', '\n', '\r', '\t'};
            while (maxWidth < label.preferredWidth)
            {
                int index = str.LastIndexOfAny(delimiters);
                if (index > 0)
                {
                    str = str.Substring(0, index).Trim();
                    ((Text) label).text = str;
                }
                else
                {
                    return -1;
                }
            }

            return str.Length;
        }

        protected virtual float GetStartX()
        {
            return 0;
        }

        protected virtual float GetStartY()
        {
            return 0;
        }

        /// <summary>
        /// This version ignores alignment: it moves each label from the canvas under this panel
        /// with top-left anchors, reusing the position Add set as its anchored position and its
        /// preferred size as its size.
        /// </summary>
        protected virtual void Allign(LinkedList<Graphic> line, int width, Alignment alignment)
        {
            foreach (var l in line)
            {
                var pos = (Vector2) l.rectTransform.position;
                var size = new Vector2(l.preferredWidth, l.preferredHeight);
                this.RectTransform.AddChildAndReset(l.rectTransform, AnchorVertical.Top, AnchorHorizontal.Left);

                SetBounds(l.rectTransform, pos.x, pos.y, size.x, size.y);
            }
        }

        /// <summary>
        /// Sets the preferred size that GetHeight reports, y being the total height reached in
        /// Init.
        /// </summary>
        protected virtual void UpdateLayoutElement(int width, int y)
        {
            GetComponent<LayoutElement>().preferredWidth = width;
            GetComponent<LayoutElement>().preferredHeight = y;
        }
    }
}

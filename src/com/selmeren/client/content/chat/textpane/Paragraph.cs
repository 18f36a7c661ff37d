/*
 * One chat paragraph: an ordered list of segments plus a view chosen at construction, hybrid when
 * the text pane's view is hybrid. Callers append segments with the add methods in display order,
 * then call init or update with a width so the view lays them out, after which getHeight reads the
 * laid-out height. ToString and ToStringFormat rebuild text from the segments' string forms.
 */
using System;
using System.Text;
using System.Collections.Generic;

using UnityEngine;
using com.selmeren.client.content.chat;
using com.selmeren.client.content.chat.smiles;
using com.selmeren.client.content.chat.textpane.view;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.support;
using Color = com.selmeren.util.support.Color;


namespace com.selmeren.client.content.chat.textpane
{

	public class Paragraph : Presenter<IParagraphView>
	{
		private readonly TextPane textPane;
		
		/** <<see cref="Segment"/>> */
		private readonly LinkedList<Segment> segments = new LinkedList<Segment>();
		
		public Paragraph(TextPane textPane)
		{
			this.textPane = textPane;

			this.view = textPane.View.IsHybrid() ? ParagraphViewPhone.Create<ParagraphViewPhoneHybrid>() : ParagraphViewPhone.Create<ParagraphViewPhone>();
		}

		public LinkedList<Segment> Segments
		{
			get { return segments; }
		}
		
		public void Add(Segment segment)
		{
			segments.AddLast(segment);
		}

		public void addIcon(string iconId, object icon, Color color, bool animated = false)
		{
			Add(new IconSegment(iconId, icon, color, textPane, animated));
		}
		/** Only non-empty text is added. */

		public void addText(string text, Color color, bool bold)
		{
			if (text.Length > 0)
				Add(new TextSegment(text, color, bold, textPane));
		}

		/// <summary>
		/// Link, folding header and e-mail adders also skip empty text, while player, item link and
		/// icon segments are always added.
		/// </summary>
		public void addLink(string text, Color color, bool bold)
		{
			if (text.Length > 0)
				Add(new HyperlinkSegment(text, color, bold, textPane));
		}
		
		public void addFoldingHeader(string text, Color color, bool bold, long id)
		{
			if (text.Length > 0)
				Add(new FoldingHeaderSegment(text, color, bold, id, textPane));
		}

		public void addEMail(string text, Color color, bool bold)
		{
			if (text.Length > 0)
				Add(new EMailSegment(text, color, bold, textPane));
		}

		public void addPlayer(string text, Color color, bool bold)
		{
			Add(new PlayerSegment(text, color, bold, textPane));
		}

		public void addItemLink(string type, string id, Sprite icon)
		{
			Add(new ItemLinkSegment(type, id, icon));
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(25);

			foreach (var s in segments)
				sb.Append(s);

			return sb.ToString();
		}

		public string ToStringFormat()
		{
			StringBuilder sb = new StringBuilder(25);
			bool hasSomething = false;

			foreach (var s in segments)
			{
				// PlayerSegment is tested first because it is a TextSegment too; hyperlink and
				// e-mail segments take the text branch, while icons, item links and folding
				// headers are dropped.
				if (s is PlayerSegment)
					sb.Append("<#color>" + s + "</color>");
				else if ((s is TextSegment) && !String.IsNullOrEmpty(s.ToString().Trim()))
				{
					sb.Append(s);

					if (!hasSomething && !(s as TextSegment).text.Equals("\u0001"))
						hasSomething = true;
				}
			}

			return hasSomething ? sb.ToString() : String.Empty;
		}

		public void init(int width)
		{
			init(0, width);
		}

		public void init(int y0, int width)
		{
			this.view.Init(segments, y0, width);
		}

		public void update(int width)
		{
			// Updating just lays the paragraph out again from y 0.
			init(width);
		}
		
		public FoldingHeaderSegment getFoldingHeader(long id)
		{
			// Linear search returning the first header with the id, or null.
			foreach (Segment segment in segments)
			{
				var header = segment as FoldingHeaderSegment;
				
				if (header != null && header.getId() == id)
					return header;
			}

			return null;
		}
		
		public int getHeight()
		{
			return this.view.GetHeight();
		}

		public int MessageIndex { get; set; }
	}
}

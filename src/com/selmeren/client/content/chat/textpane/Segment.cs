/*
 * Base for every chat segment: subclasses supply a view, a label object and their text form.
 */
using UnityEngine;
using com.selmeren.client.content.chat.textpane.view;
using com.selmeren.util;
using com.selmeren.util.support;

namespace com.selmeren.client.content.chat.textpane
{
	public abstract class Segment : SimplePresenter<ISegmentView>
	{
		public abstract override string ToString();

		public abstract object getLabel();
	}
}

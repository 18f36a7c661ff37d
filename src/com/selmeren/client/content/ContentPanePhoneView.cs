/*
 * Phone view of the content pane; Create builds it through the generic view factory.
 */
using com.selmeren.util;

namespace com.selmeren.client.content
{
	public class ContentPanePhoneView : ContentPaneView
	{
		public static ContentPanePhoneView Create()
		{
			return Create<ContentPanePhoneView>();
		}
		
		public ContentPanePhoneView()
		{
			
		}
	}

}

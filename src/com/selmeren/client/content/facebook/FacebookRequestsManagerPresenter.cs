/*
 * Base for presenters inside FacebookRequestsManager; it stores the manager before CreateView
 * runs, so overrides can already use it.
 */
using com.selmeren.util;

namespace com.selmeren.client.content.facebook
{

    public abstract class FacebookRequestsManagerPresenter<T> : Presenter<T> where T : IView
    {

        protected FacebookRequestsManager manager;

        protected FacebookRequestsManagerPresenter(FacebookRequestsManager manager)
        {
            this.manager = manager;
            this.view = CreateView();
        }
        protected abstract T CreateView();
    }

}

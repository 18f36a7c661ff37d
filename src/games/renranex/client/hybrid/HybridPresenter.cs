/*
 * Base for presenters whose view comes from a prefab: the constructor stores the path, creates the
 * view and then calls Init.
 */
using com.selmeren.client;
using com.selmeren.util;

namespace games.renranex.client.hybrid
{
    public abstract class HybridPresenter<T> : Presenter<T> where T : IView
    {
        protected string viewPath { get; private set; }
        
        protected HybridPresenter(string path)
        {
            // Must precede CreateView, whose default reads viewPath; the parameterless constructor
            // leaves it null, so its subclasses need their own CreateView.
            viewPath = path;
            view = CreateView ();
            // Init runs inside the base constructor, before any derived constructor body.
            Init(view);
        }
        protected HybridPresenter()
        {
            view = CreateView ();
            Init(view);
        }

        protected virtual T CreateView()
        {           
            return Env.GetPrefab2(viewPath).GetComponent<T>();
        }

        protected virtual void Init(T view)
        {
        }
    }
}

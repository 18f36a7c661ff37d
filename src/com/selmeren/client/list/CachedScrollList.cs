/*
 * Base presenter for a virtualized scroll list. Its constructor builds a
 * CachedScrollListDataProcessor over the view and hands both to view.Init. Item changes go through
 * the processor, which keeps the order and notifies the view.
 */
using System.Collections;
using com.selmeren.client.list.view;
using com.selmeren.util;
using System.Collections.Generic;


namespace com.selmeren.client.list
{
    public abstract class CachedScrollList : SimplePresenter<CachedScrollListView>
    {
        private CachedScrollListDataProcessor processor;

        protected abstract override CachedScrollListView CreateView();

        /// <summary>
        /// The view must already exist when this body runs. CreateComparator is called here, before
        /// any subclass constructor body, so overrides must not depend on fields that constructor
        /// sets. A null comparator leaves the processor unsorted for good.
        /// </summary>
        public CachedScrollList()
        {
            processor = new CachedScrollListDataProcessor(view);
            processor.SetComparator(CreateComparator());
            view.Init(processor, this);
        }

        /// <summary>
        /// This list seen as one of the interfaces its subclass implements; the cast throws when
        /// it does not.
        /// </summary>
        public T As<T>()
        {
            return (T) (object) this;
        }

        public void SetItems(IList items)
        {
            processor.init(items);
        }

        public void AddItem(object item)
        {
            processor.AddItem(item);
        }

        public void RemoveItem(object item)
        {
            processor.RemoveItem(item);
        }

        public void UpdateItem(object item, int row)
        {
            processor.UpdateItem(item, row);
        }

        public void Clear()
        {
            processor.clear();
        }

        public virtual IComparer<object> CreateComparator()
        {
            return null;
        }

        public CachedScrollListDataProcessor Processor
        {
            get { return processor; }
        }
    }
}

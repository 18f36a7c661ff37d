namespace com.selmeren.client.data.list
{
    /// <summary>
    /// A notification multicaster for items list evnets.
    /// </summary>
    public class ListEventMulticaster : ListListener
    {
        /// <summary>
        /// Two links of a chain; either may itself be a multicaster, so a chain of n listeners is a
        /// left- or right-leaning tree.
        /// </summary>
        private readonly ListListener first;
        private readonly ListListener second;

        /// <summary>
        /// Creates an event multicaster instance which chains two listeners.
        /// </summary>
        /// <param name="a"> one listener. </param>
        /// <param name="b"> the second listener. </param>
        public ListEventMulticaster(ListListener a, ListListener b)
        {
            this.first = a;
            this.second = b;
        }

        /// <summary>
        /// Invoked when the list changes.
        /// </summary>
        /// <param name="list"> the list. </param>
        public virtual void listChanged(ItemsList list)
        {
            // The first listener always runs before the second, so notification order follows
            // registration order.
            first.listChanged(list);
            second.listChanged(list);
        }

        /// <summary>
        /// Adds two listeners in a multicast event.
        /// </summary>
        public static ListListener add(ListListener a, ListListener b)
        {
            // A null on either side returns the other listener as is, so a single listener is
            // never wrapped.
            if (a == null)
            {
                return b;
            }
            if (b == null)
            {
                return a;
            }
            return new ListEventMulticaster(a, b);
        }

        /// <summary>
        /// Removes an old listener from a listeners mutlicast.
        /// </summary>
        public static ListListener remove(ListListener l, ListListener oldl)
        {
            // Removing the whole chain, or removing from an empty one, yields null.
            if (l == oldl || l == null)
            {
                return null;
            }
            if (l is ListEventMulticaster)
            {
                return ((ListEventMulticaster)l).remove(oldl);
            }
            return l;
        }

        /// <summary>
        /// Matches by reference; when neither side holds the listener, the chain is returned
        /// unchanged so callers can compare identity.
        /// </summary>
        private ListListener remove(ListListener oldl)
        {
            if (oldl == first)
            {
                return second;
            }
            if (oldl == second)
            {
                return first;
            }
            // Recurses into both branches, so a listener nested deep in the tree is found.
            ListListener aa = remove(first, oldl);
            ListListener bb = remove(second, oldl);
            if (aa == first && bb == second)
            {
                return this;
            }
            // Rebuilding through add collapses a branch that became null, so no link is left
            // holding a null.
            return add(aa, bb);
        }

        /// <summary>
        /// Returns <code>true</code> if the given class is registered in the multicast.
        /// </summary>
        /// <param name="a"> the multicast class. </param>
        /// <param name="b"> a class to look for in the multicast. </param>
        /// <returns> <code>true</code> if the class is contained in the multicast;
        /// <code>false</code> otherwise. </returns>
        public static bool contains(ListListener a, ListListener b)
        {
            // Identity comparison throughout, so two equal but distinct listener objects count as
            // different.
            if (a is ListEventMulticaster)
            {
                ListEventMulticaster m = ((ListEventMulticaster)a);
                return m.first == b || m.second == b || contains(m.first, b) || contains(m.second, b);
            }
            return a == b;
        }
    }
}

/*
 * Base state that passes each message up a chain of parent states; subclasses override
 * processMessage to handle some messages, and a message that reaches a state with no parent raises
 * IllegalMessageException.
 */
using com.selmeren.client;
using com.selmeren.client.nio;

namespace com.selmeren.nio
{
    public class AbstractState
    {
        public const int TELNET = -1;
        public const int LOADING = 0;
        public const int FREE = 1;

        protected internal AbstractState parent;

        protected internal AbstractState()
            : this(null)
        {
        }

        protected internal AbstractState(AbstractState state)
        {
            this.parent = state;
        }

        public virtual void processMessage(NetworkPoint np, Msg m)
        {
            if (this.parent != null)
            {
                this.parent.processMessage(np, m);
            }
            else
            {
                // Only the root of the chain gets here, so a message that no overriding state
                // consumed is rejected.
                throw new IllegalMessageException();
            }
        }

        public virtual bool canBeSendImmediately(Msg m)
        {
            return false;
        }
    }
}

using System.Threading;

namespace com.selmeren.nio
{
    /// <summary>
    /// Holds one registered NetworkPoint and wakes a single worker whenever commands arrive for it.
    /// </summary>
    public class InstructionQueue {
        private readonly Worker worker;
        private NetworkPoint np;
        private readonly AutoResetEvent are = new AutoResetEvent(false);

        private bool run = true;

        /// <param name="name"> for debug purpose only, used for the worker name </param>
        public InstructionQueue(string name) {
            worker = new Worker(name + "-Worker-" + 0, this, false);
            worker.start();
        }

        /// <summary>
        /// <pre>
        /// Add a Cmd to the queue
        /// </pre>
        /// </summary>
        /// <param name="cmd"> the Cmd </param>
        public  void add(Cmd cmd) {
            // Commands are added under the point's queue lock, which is the same lock used by
            // getImpl and unlock.
            lock (cmd.context.queue) {
                cmd.context.queue.add(cmd);
            }
            are.Set();
        }

        /// <summary>
        /// <pre>
        /// Get the next NetworkPoint to process.
        /// Mark the NetworkPoint "locked", next call to "get" won't return this NetworkPoint until unlocked
        /// </pre>
        /// </summary>
        public  NetworkPoint get() {
            NetworkPoint ret = getImpl();
            // Blocks until a point has work and is not locked, or until stopAll is called; after
            // stop it can return null.
            while (run && ret == null) {
                are.WaitOne();
                ret = getImpl();
            }
            return ret;
        }

        /// <summary>
        /// <pre>
        /// Get the next NetworkPoint to process or null
        /// Mark the NetworkPoint "locked", next call to "get" won't return this NetworkPoint until unlocked
        /// </pre>
        /// </summary>
        private NetworkPoint getImpl()
        {
            NetworkPoint ret = np;
            if (ret != null)
                lock (ret.queue) {
                    // Locking here gives the worker exclusive use of the point until unlock is
                    // called.
                    if (!ret.queue.isEmpty() && !ret.isLocked()) {
                        ret.@lock();
                        return ret;
                    }
                }
            return null;
        }

        /// <summary>
        /// <pre>
        /// Wakeup all threads
        /// </pre>
        /// </summary>
        public  void wakeup() {
            are.Set();
        }

        /// <summary>
        /// <pre>
        /// Stops the queue
        /// </pre>
        /// </summary>
        public  void stopAll() {
            run = false;
            // run is cleared before the event is set, so a waiting get wakes up and exits.
            worker.stop();
            are.Set();
        }

        /// <summary>
        /// <pre>
        /// Marks the NetworkPoint as "unlocked"
        /// must be called after post
        /// </pre>
        /// </summary>
        public  void unlock(NetworkPoint context) {
            lock (context.queue) {
                context.unlock();
            }
        }

        public void register(NetworkPoint context) {
            np = context;
        }

        public void unregister(NetworkPoint context) {
            // Clears the registered point whatever point is passed in.
            np = null;
        }
    }
}

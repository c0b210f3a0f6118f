using System;
using System.Collections;
using System.Threading;

namespace java.lang.refs
{
    /// <remarks>
    /// IKVM extension: this version of Reference uses a background finalization thread
    /// to cleanup stale Reference objects.
    /// </remarks>
    public abstract class Reference
    {
        private readonly static string locker = "Locker";
        /**
        * Internal representation of referent.
        */
        private Object referent;

        /**
        * List of References that need to be verified for whether they need to be enqueued.
        */
        private static ArrayList refsToCheck;
        /**
        *    package-private Create a new, active <code>Reference</code>.
        */
        internal Reference(Object o)
        {
            referent = o;
        }

        /**
        * Returns the object referred by this <code>Reference</code>, or
        * <code>null</code> if this <code>Reference</code> has been
        * cleared.
        *
        * @return  The object referred by this <code>Reference</code>, or
        *          <code>null</code> if this <code>Reference</code> has
        *          been cleared
        */
        public virtual Object Get()
        {
            return referent;
        }

        /**
        * Clears this <code>Reference</code> object.  Invoking this
        * method will not cause this object to be enqueued.
        */
        public virtual void clear()
        {
            referent = null;
        }

        /**
        * Returns true if this reference has been determined to be expired.
        */
        public virtual bool Expired
        {
            get
            {
                // The base type never expires, so only subclasses that override this are ever
                // cleared by the checker.
                return false;
            }
        }

        /**
        *    package-private This requires that this isn't called
        *    more than once.
        */
        internal void enqueue()
        {
            // One lock guards both the list and the lazy start of the single checking thread, so
            // concurrent first calls cannot start two threads.
            lock (locker) {
                if (refsToCheck == null) {
                    refsToCheck = new ArrayList();
                    Thread th = new Thread(new QueueMgr().Run);
                    // A background thread does not keep the process alive at exit.
                    th.IsBackground = true;
                    th.Start();
                }
                refsToCheck.Add(this);
            }
        }

        internal void finalize()
        {
            clear();
        }

        private class QueueMgr
        {
            public void Run()
            {
                for (; ; ) {
                    try {
                        lock (locker) {
                            for (int i = 0; i < refsToCheck.Count; i++) {
                                Reference r = (Reference)refsToCheck[i];
                                if (r.Expired) {
                                    refsToCheck.RemoveAt(i);
                                    // RemoveAt shifts later items down; stepping back re-checks
                                    // the item now at this index instead of skipping it.
                                    i--;
                                    // Runs while the lock is held, so finalize must not enqueue
                                    // again or block for long.
                                    r.finalize();
                                }
                            }
                        }
                        // Each pass runs about once a second, so an expired reference may be
                        // cleared up to a second late.
                        Thread.Sleep(1000);
                    } catch {
                        //The thread has been interrupted.  Exit.
                        break;
                    }
                }
            }
        }
    }
}

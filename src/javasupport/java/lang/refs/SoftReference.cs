/*
 * Holds the referent strongly and joins the background checker list on construction; the checker
 * clears it after an hour with no non-null Get, which restarts the clock.
 */
using System;

namespace java.lang.refs
{
    public class SoftReference : Reference
    {
        private DateTime timestamp;
        public SoftReference(Object referent)
            : base(referent)
        {
            timestamp = DateTime.Now;
            enqueue();
        }

        public override Object Get()
        {
            Object o = base.Get();
            if (o != null)
                timestamp = DateTime.Now;
            return o;
        }

        /**
        * Valid referents for soft references are supposed to stay
        * reachable until memory is low.
        */
        public override bool Expired
        {
            get
            {
                // Read 61 minutes ago: 61 > 60, so the referent gets cleared.
                return DateTime.Now.Subtract(timestamp).TotalMinutes > 60;
            }
        }
    }
}

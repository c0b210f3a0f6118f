/*
 * Adds nothing to SoftReference, so it shares the one-hour idle expiry.
 */
using System;

namespace java.lang.refs
{
    public class WeakReference : SoftReference
    {
        public WeakReference(Object referent)
            : base(referent)
        {
        }
    }
}

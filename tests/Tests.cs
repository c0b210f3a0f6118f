/*
 * Checks how attribute keys print and how soft references age. Reflection reaches private state: a
 * per-instance timestamp that Age backdates, the referent field, and a static lock shared with a
 * background thread that clears references left unread past sixty minutes.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using java.awt.font;
using java.lang.refs;
using Attribute = java.awt.font.Attribute;
using WeakReference = java.lang.refs.WeakReference;
using Xunit;

namespace tests
{
    public class AttributeTests
    {
        private class OwnAttribute : Attribute
        {
            public static readonly OwnAttribute OWN = new OwnAttribute("own");

            private OwnAttribute(string name)
                : base(name)
            {
            }

            public string KeyName => Name;
        }

        [Fact]
        public void PredefinedAndOwnKeys()
        {
            Assert.Equal("java.awt.font.Attribute(language)", Attribute.LANGUAGE.ToString());
            Assert.Equal("java.awt.font.Attribute(reading)", Attribute.READING.ToString());
            Assert.Equal("java.awt.font.Attribute(input_method_segment)", Attribute.INPUT_METHOD_SEGMENT.ToString());
            // ToString uses the runtime type's full name, so a nested subclass shows outer and
            // inner class joined by a plus sign.
            Assert.Equal("tests.AttributeTests+OwnAttribute(own)", OwnAttribute.OWN.ToString());
            Assert.Equal("own", OwnAttribute.OWN.KeyName);
        }
    }

    public class ReferenceTests
    {
        /// <summary>
        /// Backdates the private timestamp so the reference looks unread for that many minutes; 61
        /// puts it one minute past the sixty-minute limit.
        /// </summary>
        private static void Age(SoftReference r, int minutes)
        {
            FieldInfo field = typeof(SoftReference).GetField("timestamp", BindingFlags.NonPublic | BindingFlags.Instance);
            field.SetValue(r, DateTime.Now.AddMinutes(-minutes));
        }

        [Fact]
        public void SoftAndWeakHoldReturnAndClear()
        {
            object value = new object();
            // WeakReference is used as a SoftReference here, so both kinds go through the same
            // checks.
            foreach (SoftReference r in new[] { new SoftReference(value), new WeakReference(value) })
            {
                Assert.Same(value, r.Get());
                r.clear();
                Assert.Null(r.Get());
            }
        }

        [Fact]
        public void ExpiresAfterSixtyMinutesWithoutGet()
        {
            SoftReference r = new SoftReference("value");
            Assert.False(r.Expired);
            Age(r, 59);
            Assert.False(r.Expired);
            // Hold the clean-up thread's lock so it cannot clear the aged reference before Get().
            lock (typeof(Reference).GetField("locker", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
            {
                Age(r, 61);
                Assert.True(r.Expired);
                // Get still returns the value while expired and resets the timestamp, so Expired
                // turns false again.
                Assert.Equal("value", r.Get());
                Assert.False(r.Expired);
            }

            r.clear();
            Age(r, 61);
            // Once cleared, Get returns null and leaves the aged timestamp alone, so Expired stays
            // true.
            Assert.Null(r.Get());
            Assert.True(r.Expired);
        }

        [Fact]
        public void BackgroundThreadClearsExpiredReferences()
        {
            FieldInfo referent = typeof(Reference).GetField("referent", BindingFlags.NonPublic | BindingFlags.Instance);
            SoftReference aged = new SoftReference("aged");
            SoftReference fresh = new SoftReference("fresh");
            Age(aged, 61);
            Stopwatch watch = Stopwatch.StartNew();
            // Polls the referent field directly, because Get would reset the timestamp, giving the
            // background thread up to ten seconds in 100-millisecond steps.
            while (referent.GetValue(aged) != null && watch.Elapsed < TimeSpan.FromSeconds(10))
            {
                Thread.Sleep(100);
            }
            Assert.Null(aged.Get());
            Assert.Equal("fresh", fresh.Get());
        }
    }
}

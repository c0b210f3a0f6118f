/*
 * Prints three predefined attribute keys and one declared by subclassing Attribute, then shows
 * soft and weak references returning their value until clear(), after which Get yields null.
 */
using System;
using java.awt.font;
using java.lang.refs;
using Attribute = java.awt.font.Attribute;
using WeakReference = java.lang.refs.WeakReference;

namespace example
{
    /// <summary>
    /// A caller's own attribute key, defined as a subclass of Attribute.
    /// </summary>
    public class ColorAttribute : Attribute
    {
        /// <summary>
        /// The single static instance serves as the key; the protected constructor passes its name
        /// to the base class and lets subclasses reuse it.
        /// </summary>
        public static readonly ColorAttribute COLOR = new ColorAttribute("color");

        protected ColorAttribute(string name)
            : base(name)
        {
        }
    }

    public static class Program
    {
        public static void Main()
        {
            Console.WriteLine(Attribute.LANGUAGE);
            Console.WriteLine(Attribute.READING);
            Console.WriteLine(Attribute.INPUT_METHOD_SEGMENT);
            Console.WriteLine(ColorAttribute.COLOR);

            SoftReference soft = new SoftReference("soft value");
            WeakReference weak = new WeakReference("weak value");
            Console.WriteLine("soft.Get(): " + soft.Get());
            Console.WriteLine("weak.Get(): " + weak.Get());
            weak.clear();
            Console.WriteLine("weak.Get() after clear(): " + (weak.Get() ?? "null"));
        }
    }
}

using System;

namespace java.awt.font
{
    /// <summary>
    /// An attribute key.
    /// </summary>
    /// <remarks>
    /// An attribute key.
    /// Attributes are used throughout the text rendering
    /// package.  They follow the flyweight pattern, where instances
    /// are unique within each subclass.
    /// </remarks>
    public class Attribute
    {
        /// <summary>
        /// Set once by the constructor and never changed here; it only labels the key in ToString.
        /// </summary>
        private string name;

        /// <summary>
        /// Equals is not overridden, so two attributes with the same name are still distinct keys;
        /// callers must use the shared static instances.
        /// </summary>
        protected internal virtual string Name => name;

        /// <summary>
        /// Constructs an attribute with the specified name.
        /// </summary>
        /// <param name="name">the name of the attribute</param>
        protected internal Attribute(string name)
            => this.name = name;

        /// <summary>
        /// Returns a string representation of the attribute.
        /// </summary>
        /// <returns>a string</returns>
        public override string ToString()
            => GetType().FullName + "(" + name + ")";

        /// <summary>
        /// An attribute key for the language of the text.
        /// </summary>
        /// <remarks>
        /// An attribute key for the language of the text.
        /// Typical values: instances of Locale.
        /// </remarks>
        public static readonly Attribute LANGUAGE = new Attribute("language");

        /// <summary>
        /// An attribute key for the reading.
        /// </summary>
        /// <remarks>
        /// An attribute key for the reading.
        /// Typical values: instances of String.
        /// </remarks>
        public static readonly Attribute READING = new Attribute("reading");

        /// <summary>
        /// An attribute key for input method segments.
        /// </summary>
        /// <remarks>
        /// An attribute key for input method segments.
        /// Typical values: instances of Annotation.
        /// </remarks>
        public static readonly Attribute INPUT_METHOD_SEGMENT = new Attribute("input_method_segment");
    }
}

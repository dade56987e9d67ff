/*
 * Turns a resource key into a localized property description. The constructor stores the key as
 * the base description, and the first read of Description swaps it for the text TextHelper
 * returns, which is cached from then on.
 */
using System;
using System.ComponentModel;

namespace PluginCore.Localization
{
    /// <summary>
    /// Localized alternative to the builtin DescriptionAttribute
    /// </summary>
    [AttributeUsageAttribute(AttributeTargets.All)]
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// False until the first Description read has replaced the key with its looked-up text.
        /// </summary>
        private bool initialized;

        public LocalizedDescriptionAttribute(string key) : base(key)
        {
        }

        public override string Description
        {
            get
            {
                if (!initialized)
                {
                    string key = base.Description;
                    DescriptionValue = TextHelper.GetString(key);
                    // A key with no translation gives an empty description instead of null.
                    if (DescriptionValue == null) DescriptionValue = String.Empty;
                    initialized = true;
                }
                return DescriptionValue;
            }
        }
    }
}

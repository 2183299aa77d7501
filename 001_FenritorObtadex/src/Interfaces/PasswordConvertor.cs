/*
 * Type converter for a password property: it accepts string input, and ConvertFrom either keeps
 * the property's current value or falls back to PromptPassword.
 */
using System;
using System.ComponentModel;
using System.Globalization;


namespace Fenritor.Obtadex.Interfaces
{
    /// <summary>
    /// Convertor for the password.
    /// </summary>
    public class PasswordConvertor : TypeConverter
    {
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }


        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // A non-empty string is not parsed. The value already stored on context.Instance
                // is returned, while an empty string yields PromptPassword's result. Here context
                // and its PropertyDescriptor must be set.
                return (((string)value).Length > 0) ? context.PropertyDescriptor.GetValue(context.Instance) : PromptPassword();
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Prompt the password if it is not set.
        /// </summary>
        /// <returns>Password or null.</returns>
        private string PromptPassword()
        {
            // Returns null, so an empty input string converts to null.
            return null;
        }
    }
}

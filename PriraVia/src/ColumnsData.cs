using System;
using System.Linq;

namespace PriraVia
{
    /// <summary>
    /// Captions of the converter's enum values (texts "ENUM_" + value name) and the mapping of each
    /// column type to the enum of its components.
    /// </summary>
    public static class ColumnsData
    {
        private static readonly Type[] componentTypes = { typeof(MisarelDataOptions), typeof(DateAndTimeOptions), typeof(ShopOptions), typeof(UnitOptions) };

        /// <summary>
        /// Combined Misarel flags give their captions joined with "/".
        /// </summary>
        public static string GetEnumValueTranslateString(object enumValue)
        {
            return string.Join("/", enumValue.ToString().Split(',').Select(s => Languages.Language.Messages["ENUM_" + s.Trim()]).ToArray());
        }

        public static string GetConverterColumnsDefaultText(object component)
        {
            return GetEnumValueTranslateString(component);
        }

        public static Type GetComponentsType(ConverterColumns columnType)
        {
            return componentTypes[(int)columnType];
        }

        public static ConverterColumns GetConverterType(object component)
        {
            return (ConverterColumns)Array.IndexOf(componentTypes, component.GetType());
        }
    }
}

using System;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Globalization;

namespace ExportCounts.Language
{
	/// <summary>
	/// Provides access methods to the localized string resources.
	/// </summary>
	public class Translator
	{
		/// <summary>
		/// Filled lazily on first lookup with the single Intl resource set. Later managers are only
		/// consulted when earlier ones return null.
		/// </summary>
		static System.Collections.ArrayList resourceManagers = new System.Collections.ArrayList();

		/// <summary>
		/// The prefix used to signal a string as being localizable.
		/// </summary>
		public static string LocalizablePrefix
		{
			get { return "!str"; }
		}

		/// <summary>
		/// True if the passed in string fits the criteria that we use to mark localizable controls.
		/// </summary>
		/// <param name="s">The string we want to check.</param>
		/// <returns>True if the passed in string is localizable.</returns>
		public static bool IsLocalizable(string s)
		{
			// Only strings starting with "!str" are looked up. Everything else passes through
			// unchanged.
			return ((s != null) && (s.StartsWith(LocalizablePrefix)));
		}

		/// <summary>
		/// Translates the passed in format string using the current UI culture and formats it with the passed in arguments.
		/// </summary>
		/// <param name="format">The format that will be passed to String.Format to produce a string.</param>
		/// <param name="args">An array of objects to internationalize and embed into the format.</param>
		/// <returns>The translated string.</returns>
		public static string GetLocalizedString(string format, object[] args)
		{
			return GetLocalizedString(format, Thread.CurrentThread.CurrentUICulture, args);
		}

		/// <summary>
		/// Translates the passed in format string using the translations for the passed in CultureInfo.  The string is formatted
		/// after the translation has been fetched.
		/// </summary>
		/// <param name="format">The format that will be passed to String.Format to produce a string; texts that are to be
		/// internationalized should consist of only a format object, such as {0}.
		/// This allows for better localization by allowing the number as a whole to be internationalized.</param>
		/// <param name="culture">The CultureInfo to use for the translation.</param>
		/// <param name="args">An array of objects to internationalize and embed into the format assuming it is a localizable string.</param>
		/// <returns>The translated string.</returns>
		public static string GetLocalizedString(string format, CultureInfo culture, object[] args)
		{
			// The format is translated before formatting. String args are translated too, and a
			// null arg is shown as "<Nothing>".
			format = GetLocalizedString(format, culture);

			if ((args != null) && (args.Length > 0))
			{
				object[] localizedArgs = new object[args.Length];
				for (int i = 0; i < args.Length; i++)
				{
					if (args[i] is string)
						localizedArgs[i] = GetLocalizedString((string)args[i]);
					else if (args[i] == null)
						localizedArgs[i] = "<Nothing>";
					else
						localizedArgs[i] = args[i].ToString();
				}

				// Throws FormatException if the translated format refers to more arguments than
				// are given.
				format = String.Format(format, localizedArgs);
			}

			return format;
		}

		/// <summary>
		/// Translates the passed in name using the current UI culture.
		/// </summary>
		/// <param name="name">The string to translate.</param>
		/// <returns>The translated string.</returns>
		public static string GetLocalizedString(string name)
		{
			return GetLocalizedString(name, Thread.CurrentThread.CurrentUICulture);
		}

		/// <summary>
		/// Translates the passed in name using the translations for the passed in CultureInfo.
		/// </summary>
		/// <param name="name">The name to translate.</param>
		/// <param name="culture">The culture to translate 'name' into.</param>
		/// <returns>The translated string.</returns>
		public static string GetLocalizedString(string name, CultureInfo culture)
		{
			if (resourceManagers.Count <= 0)
			{
				// The resource base name must match the embedded resource name in the assembly, or
				// lookups throw MissingManifestResourceException.
				resourceManagers.Add(new ResourceManager("ExportCounts.Language.Intl", Assembly.GetExecutingAssembly()));
			}

			string returnValue = name;

			// The "!str" prefix is used to signal the string is localizable.
			if (IsLocalizable(name))
			{
				foreach (ResourceManager man in resourceManagers)
				{
					// If no resource has the name, the result is null, not the original name.
					returnValue = man.GetString(name, culture);

					if (returnValue != null)
						break;
				}
			}

			return returnValue;
		}
	}
}

/*
 * Looks up localized text in the assembly's embedded "Languages.language" resources, falling back
 * to English and then to "N/C". A lazily created shared instance takes its language from the
 * loaded configuration and defaults to "en" when that setting is empty.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;
using Configurations;

namespace Languages
{
    public class Language
    {
        private static Language mMsg;
        private string lang;
        private ResourceManager ResMngr;

        public static Language Messages
        {
            get
            {
                // The configuration is read only on first access; assigning null through the
                // setter makes the next read load it again.
                if (mMsg == null)
                {
                    General cfg = new General();
                    cfg.Load();
                    string lang = cfg.Language;
                    if (string.IsNullOrEmpty(lang))
                        lang = "en";
                    mMsg = new Language(lang);
                }
                return mMsg;
            }
            set
            {
                mMsg = value;
            }
        }

        public Language()
        {
            FinalizeConstructor("ES");
        }

        public Language(string Lang)
        {
            FinalizeConstructor(Lang);
        }

        private void FinalizeConstructor(string Lang)
        {
            // Upper-casing lets "en" from configuration match entries such as "EN_TITLE" when the
            // key is "title".
            this.lang = Lang.ToUpper();
            this.ResMngr = new ResourceManager("Languages.language", Assembly.GetExecutingAssembly());
        }

        public string this[string Key]
        {
            get
            {
                string text = ResMngr.GetString(lang + "_" + Key.ToUpper());
                if (text == null)
                {
                    // English is tried second, so a language without an entry still shows text.
                    text = ResMngr.GetString("EN" + "_" + Key.ToUpper());
                    if (text == null)
                        text = "N/C";
                }
                return text;
            }
        }

        public string this[string Key, params object[] Args]
        {
            get
            {
                // se obtiene la cadena a traducir
                string text = this[Key];
                // y se usan los parámetros para construir la cadena
                return string.Format(text, Args);
            }
        }
    }
}

using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xamarin.Forms;

namespace Library_BLE_Xamarin.Controllers
{
    /// <summary>
    /// Translator used to translate multiple language. It return the value of a key specified in the language specified.
    /// By default, it will take the value of the device.
    /// </summary>
    public class TranslatorController
    {
        private Dictionary<string, string> _DicoTranslate;

        /// <summary>
        /// An unknown key, or no loaded dictionary, returns the key itself, so missing translations
        /// show as their key text.
        /// </summary>
        public string this[string id]
        {
            get
            {
                if (_DicoTranslate != null && _DicoTranslate.ContainsKey(id))
                {
                    return _DicoTranslate[id];
                }
                return id;
            }
        }

        public TranslatorController()
        {
            var assembly = typeof(TranslatorController).GetTypeInfo().Assembly;

            // Resources are named "<assembly>.resources.<lang>.json", e.g. "...resources.fr.json"
            // for French.
            var stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".resources." + ConfigurationController.lang + ".json");
            if (stream == null)
            {
                // Falls back to English when no file exists for the device language.
                stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".resources." + "en" + ".json");
            }
            using (var reader = new StreamReader(stream))
            {
                _DicoTranslate = JsonConvert.DeserializeObject<Dictionary<string, string>>(reader.ReadToEnd());
            }
        }
    }
}

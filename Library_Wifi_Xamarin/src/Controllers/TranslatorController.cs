/*
 * Looks up display strings by key from a JSON file embedded in the assembly, chosen by
 * ConfigurationController.lang. The constructor loads the file once into a dictionary, and the
 * indexer answers each lookup. When no file was loaded or the key is absent, the indexer returns
 * the key itself, so an untranslated key shows as its own text.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace Library_Wifi_Xamarin.Controllers
{
    public class TranslatorController
    {
        const string mc = "TranslatorController.cs";

        Dictionary<string, string> _DicoTranslate;

        /// <summary>get TranslatorController with ID</summary>
        public string this[string id]
        {
            get {
                if (_DicoTranslate == null || _DicoTranslate.ContainsKey(id) == false)
                    return id;
                else
                    return _DicoTranslate[id];
            }
        }

        /// <summary>TranslatorController</summary>
        public TranslatorController()
        {
            // Debugging
            string mt = "TranslatorController";

            // Load Assembly
            Assembly assembly = typeof(TranslatorController).GetTypeInfo().Assembly;
            DebugController.PrintToConsole(mc, mt, "INFOS", "assembly", assembly);

            // Retrieve the Stream.
            Stream s = assembly.GetManifestResourceStream(assembly.GetName().Name + ".resources." + ConfigurationController.lang + ".json");
            // The resource name is built from the assembly name plus ".resources." plus the
            // language code and ".json", so the language "fr" looks for a name ending in
            // ".resources.fr.json".
            DebugController.PrintToConsole(mc, mt, "INFOS", "stream", s);

            // Lang not found, we use EN
            if(s == null)
            {
                // Falls back to the English file when no file exists for the configured language.
                // The language is read only here, so a later change needs a new instance.
                s = assembly.GetManifestResourceStream(assembly.GetName().Name + ".resources.en.json");
                DebugController.PrintToConsole(mc, mt, "INFOS", "stream", s);
            }

            // If the English file is also missing, the constructor returns with the dictionary
            // still null, and every lookup returns its key unchanged.
            if (s == null)
            {
                DebugController.PrintToConsole(mc, mt, "ERROR", "stream", s);
                return;
            }

            // Retrieve TranslatorController array
            using (StreamReader sr = new StreamReader(s))
            {
                DebugController.PrintToConsole(mc, mt, "INFOS", "sr", sr);
                // The file must hold one flat JSON object mapping strings to strings. A parse
                // error here is not caught and escapes the constructor. A file containing only the
                // JSON literal null leaves the dictionary null, so lookups again fall back to the
                // key.
                _DicoTranslate = JsonConvert.DeserializeObject<Dictionary<string, string>>(sr.ReadToEnd());
            }
        }
    }
}

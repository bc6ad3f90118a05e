using System.Collections.Generic;

namespace voiceManager
{
    /// <summary>
    /// Defines languages supported by Cerence's vocieCore, mapped to international standard 2-alpha code when possible.
    /// </summary>
    public static class LocaleMapper
    {
        /// <summary>
        /// Collects Cerence-supported languages along with their corresponding 2-alpha codes when possible.
        /// </summary>
        public static Dictionary<string, string> languageMap = new()
        {
            // Arabic languages:
            { "ARG", null  },   // Gulf Arabic.
            { "ARW", "ar" },    // Arabic.
            // Basque languages:
            { "BAE", "eu" },    // Standard Basque.
            // Bengali languages:
            { "BEI", "bn-IN" }, // Bengali (India).
            // Bulgarian languages:
            { "BGB", "bg" },    // Bulgarian (Bulgaria).
            // Bhojpuri languages:
            { "BHI", null  },   // Bhojpuri (India).
            // Catalan languages:
            { "CAE", "ca" },    // Catalan (Spain).
            // Chinese languages:
            { "CAH", "zh-HK" }, // Chinese (Cantonese, Hong Kong).
            // Czech languages:
            { "CZC", "cs-CZ" }, // Czech (Czechia).
            // Danish languages:
            { "DAD", "da-DK" }, // Danish (Denmark).
            { "DOC", null  },   // Chinese (Dongbei, China).
            // Dutch languages:
            { "DUB", "nl-BE" }, // Dutch (Belgium).    
            { "DUN", "nl-NL" }, // Dutch (Netherlands).
            // English languages:
            { "ENA", "en-AU" }, // English (Australia).
            { "ENE", "en-IE" }, // English (Ireland).
            { "ENG", "en-GB" }, // English (United Kingdom).
            { "ENI", "en-IN" }, // English (India).
            { "ENU", "en-US" }, // English (United States).
            { "ENS", null },    // English (Scotland).
            { "ENZ", "en-ZA" }, // English (South Africa).
            // Persian languages:
            { "FAI", "fa-IR" }, // Persian (Iran).
            // Finnish languages:
            { "FIF", "fi-FI" }, // Finnish (Finland).
            // French languages:
            { "FRB", "fr-BE" }, // French (Belgium).
            { "FRC", "fr-CA" }, // French (Canada).
            { "FRF", "fr-FR" }, // French (France).
            // German languages:
            { "GED", "de-DE" }, // German (Germany).
            // Galician languages:
            { "GLE", "gl-ES" }, // Galician (Spain).
            // Greek languages:
            { "GRG", "el-GR" }, // Greek (Greece).
            // Hebrew languages:
            { "HEI", "he-IL" }, // Hebrew (Israel).
            // Hindi languages:
            { "HII", "hi-IN" }, // Hindi (India).
            // Croatian languages:
            { "HRH", "hr-HR" }, // Croatian (Croatia).
            // Hungarian languages:
            { "HUH", "hu-HU" }, // Hungarian (Hungary).
            // Indonesian languages:
            { "IDI", "id-ID" }, // Indonesian (Indonesia).
            // Italian languages:
            { "ITI", "it-IT" }, // Italian (Italy).
            // Japanese languages:
            { "JPJ", "ja-JP" }, // Japanese (Japan).
            // Kannada languages:
            { "KAI", "kn-IN" }, // Kannada (India).
            // Korean languages:
            { "KOK", "ko-KR" }, // Korean (South Korea).
            // Marathi languages:
            { "MAI", "mr-IN" }, // Marathi (India).
            { "MNC", "zh-CN" }, // Chinese (Mandarin, China).
            { "MNT", "zh-TW" }, // Chinese (Mandarin, Taiwan).
            // Malay languages:
            { "MSM", "ms-MY" }, // Malay (Malaysia).
            // Norwegian languages
            { "NON", "no" },    // Norwegian.
            // Polish languages
            { "PLP", "pl-PL" }, // Polish (Poland).
            // Portuguese languages
            { "PTB", "pt-BR" }, // Portuguese (Brazil).
            { "PTP", "pt-PT" }, // Portuguese (Portugal).
            // Romanian languages
            { "ROR", "ro-RO" }, // Romanian (Romania).
            // Russian languages
            { "RUR", "ru-RU" }, // Russian (Russia).
            { "SHC", null  },   // Chinese (Shanghainese, China).
            { "SIC", null  },   // Chinese (Sichuanese, China).
            // Slovakian languages
            { "SKS", "sk" },    // Slovakian.
            // Slovenian languages
            { "SLS", "sl" },  // Slovenian.
            // Spanish languages
            { "SPA", "es-AR" }, // Spanish (Argentina).
            { "SPC", "es-CO" }, // Spanish (Colombia).
            { "SPE", "es-ES" }, // Spanish (Spain).
            { "SPL", "es-CL" }, // Spanish (Chile).
            { "SPM", "es-MX" }, // Spanish (Mexico).
            // Swedish languages
            { "SWS", "sv-SE" }, // Swedish (Sweden).
            { "SXC", null  },   // Chinese (Shaanxi, China).
            // Tamil languages
            { "TAI", "ta-IN" }, // Tamil (India).
            // Telugu languages
            { "TEI", "te-IN" }, // Telugu (India).
            // Thai languages
            { "THT", "th-TH" }, // Thai (Thailand).
            // Turkish languages
            { "TRT", "tr-TR" }, // Turkish (Turkey).
            // Ukrainian languages
            { "UKU", "uk-UA" }, // Ukrainian (Ukraine).
            // Valencian languages
            { "VAE", null  },   // Valencian (Spain).
            // Vietnamese languages
            { "VIV", "vi-VN" }, // Vietnamese (Vietnam).
        };

        /// <summary>
        /// Contains additional languages and their corresponding names for use in filtering supported voices.
        /// </summary>
        public static Dictionary<string, string> additionalLocales = new()
        {
            { "ARG", Translator._("Gulf Arabic") }, // Gulf Arabic.
            { "BHI", Translator._("Bhojpuri (India)") }, // Bhojpuri.
            { "DOC", Translator._("Dongbei (China)") }, // Mandarin Chinese (Dongbei).
            { "ENS", Translator._("English (Scotland)") }, // Scotish English.
            { "SHC", Translator._("Shanghainese (China)") }, // Mandarin Chinese (Shanghainese).
            { "SIC", Translator._("Sichuanese (China)") }, // Mandarin Chinese (Sichuanese).
            { "SXC", Translator._("Shaanxi (China)") }, // Mandarin Chinese (Shaanxi).
            { "VAE", Translator._("Valencian (Spain)") }  // Valencian.
        };
    }
}

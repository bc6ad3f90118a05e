using System.Collections.Generic;

namespace voiceManager
{
    /// <summary>
    /// Maps the catalogue's voice types to the quality names shown to the user.
    /// </summary>
    public static class QualityMap
    {
        public static Dictionary<string, string> qualityMap = new()
        {
            { "compact", Translator._("Compact") },
            { "premium", Translator._("Premium") },
        };
    }
}

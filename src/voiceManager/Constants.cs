/*
 * Holds shared application names and a message identifier, and finds the folder containing the
 * running executable.
 */
using System.IO;
using System.Reflection;

namespace voiceManager
{
    public static class Constants
    {
        public const string APP_SHORT_NAME = "runaTts";

        public static readonly string PRODUCT_NAME = Translator._("Runa-Tts for Windows");
        public const string VOICES_UPDATED_MSG_ID = "RUNATTS_VOICES_UPDATED";

        public static string GetExecutableDirectory()
        {
            // Takes the folder from the entry assembly's file path, the program that was started.
            return Path.GetDirectoryName(Assembly.GetEntryAssembly()!.Location)!;
        }
    }
}

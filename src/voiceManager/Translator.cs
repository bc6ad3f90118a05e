namespace voiceManager
{
    /// <summary>
    /// Gives the user-facing texts. There are no translation catalogues, so the source text is used.
    /// </summary>
    public static class Translator
    {
        public static string _(string text, params object[] args)
        {
            return string.Format(text, args);
        }

        public static string _n(string singular, string plural, int n, params object[] args)
        {
            return string.Format(n == 1 ? singular : plural, args);
        }
    }
}

namespace voiceManager
{
    /// <summary>
    /// Represents a language with its codes, probably to be displayed in comboBox.
    /// </summary>
    public class Language
    {
        /// <summary>
        /// International standard 2-alpha code representing the language.
        /// </summary>
        public string alpha2Code;
        /// <summary>
        /// 3-alpha code representing the language and specific variant of it, as Cerence vocieCore uses.
        /// </summary>
        public string cerenceCode;
        /// <summary>
        /// The language's native name to be displayed.
        /// </summary>
        public string displayName;

        /// <summary>
        /// Initiazes a Language object.
        /// </summary>
        /// <param name="alpha2Code">International standard 2-alpha code representing the language.</param>
        /// <param name="cerenceCode">  3-alpha code representing the language and specific variant of it, as Cerence vocieCore uses.</param>
        /// <param name="displayName">The language's native name to be displayed.</param>
        public Language(string alpha2Code, string cerenceCode, string displayName)
        {
            // Nothing is validated; the codes are stored as given.
            this.alpha2Code = alpha2Code;
            this.cerenceCode = cerenceCode;
            this.displayName = displayName;
        }

        /// <summary>
        /// Contains the name of the language when, for exampple, it's being  displayed as a combobox item
        /// </summary>
        public override string ToString()
        {
            // Combo boxes call ToString to show an item, so items appear by native name while the
            // codes stay available. A null display name shows as an empty entry.
            return displayName;
        }
    }
}

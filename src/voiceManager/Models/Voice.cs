namespace voiceManager.Models
{
    /// <summary>
    /// A voice of the vendor's catalogue, as read from voices.json.
    /// </summary>
    public class Voice
    {
        public string Name { get; set; }
        public string LangCode { get; set; }
        public string VoiceType { get; set; }
        public long SizeInBytes { get; set; }
        public string PackageHash { get; set; }
        public string DownloadUrl { get; set; }
        public bool Installed { get; set; }
    }
}

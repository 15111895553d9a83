namespace GerbilLib
{
    public enum MediaType
    {
        Movie,
        TV
    }

    /// <summary>
    /// A directory that is searched for media files of one type. Two directories with the same
    /// Path are equal.
    /// </summary>
    public class MediaDirectory
    {
        public string Path { get; set; }

        public MediaType MediaType { get; set; }

        /// <summary>
        /// For the XmlSerializer.
        /// </summary>
        public MediaDirectory()
        {
        }

        public MediaDirectory(string path, MediaType mediaType)
        {
            Path = path;
            MediaType = mediaType;
        }

        public override bool Equals(object obj)
        {
            MediaDirectory other = obj as MediaDirectory;
            return other != null && other.Path == Path;
        }

        public override int GetHashCode()
        {
            return Path == null ? 0 : Path.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", Path, MediaType);
        }
    }
}

namespace GerbilLib
{
    /// <summary>
    /// A title with its year, as found in a media file or a ratings list.
    /// </summary>
    public interface IMediaItem
    {
        string Title { get; set; }

        int Year { get; set; }

        /// <summary>
        /// Lower weights sort first among match candidates.
        /// </summary>
        int SortWeight { get; set; }
    }
}

/*
 * Bundles the cover image source, the image picker switch and two TMDb image sizes, which
 * Preferences keeps, with TMDb and Thumb as defaults.
 */
namespace GerbilLib
{
    /// <summary>
    /// Where cover images come from and which sizes the image picker uses.
    /// </summary>
    public class CoverImageOptions
    {
        public enum CoverImageSources
        {
            IMDb,
            TMDb
        }

        public CoverImageSources CoverImageSource { get; set; }

        public bool AlwaysShowImagePicker { get; set; }

        public TmdbImage.ImageSize CoverImagePreviewSize { get; set; }

        public TmdbImage.ImageSize CoverImageDefaultSize { get; set; }

        /// <summary>
        /// AlwaysShowImagePicker is not set here, so a new instance starts with it false.
        /// </summary>
        public CoverImageOptions()
        {
            CoverImageSource = CoverImageSources.TMDb;
            CoverImagePreviewSize = TmdbImage.ImageSize.Thumb;
            CoverImageDefaultSize = TmdbImage.ImageSize.Thumb;
        }
    }
}

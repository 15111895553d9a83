/*
 * Lists content ratings as fixed integer codes, zero through six.
 */
namespace GerbilLib
{
    public enum ContentRating
    {
        /// <summary>
        /// Zero, so an unset rating field reads as Unknown.
        /// </summary>
        Unknown = 0,
        G = 1,
        PG = 2,
        PG13 = 3,
        R = 4,
        NC17 = 5,
        Unrated = 6,
    }
}

namespace GerbilLib
{
    using System.Collections.Generic;

    /// <summary>
    /// Class which determines whether a media item is equal to another (by path name).
    /// </summary>
    public class MediaItemEqualityComparer : IEqualityComparer<MediaItem>
    {
        /// <summary>
        /// Determines whether [is media item equal] [the specified x].
        /// </summary>
        /// <param name="x">The x media item.</param>
        /// <param name="y">The y media item.</param>
        /// <returns>
        /// true if the objects are equal; false otherwise.
        /// </returns>
        public bool Equals(MediaItem x, MediaItem y)
        {
            // Comparison ignores case, so paths that differ only in letter case count as the same
            // item; a null Path on either side throws here although GetHashCode allows it.
            return x.Path.ToLower() == y.Path.ToLower();
        }

        /// <summary>
        /// Gets the hash code for the given object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// The hashcode of the object.
        /// </returns>
        public int GetHashCode(MediaItem obj)
        {
            // Hashes the lower-cased path so items that Equals treats as equal also share a hash
            // code; a null Path hashes to 0.
            return obj.Path == null ? 0 : obj.Path.ToLower().GetHashCode();
        }
    }
}

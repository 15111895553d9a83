namespace DiffMatchPatch
{
    using System;

    /// <summary>
    /// Data structure representing one diff operation.
    /// </summary>
    public class Diff
    {
        #region Fields

        /// <summary>
        /// operation
        /// </summary>
        public Operation operation;

        /// <summary>
        /// text
        /// </summary>
        public string text;

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="Diff"/> class. 
        /// Constructor.  Initializes the diff with the provided values.
        /// </summary>
        /// <param name="operation">One of: Insert, Delete or Equal.</param>
        /// <param name="text">The text associated with this diff operation.</param>
        public Diff(Operation operation, string text)
        {
            // Construct a diff with the specified operation and text.
            this.operation = operation;
            // text is expected to be non-null, because ToString and GetHashCode dereference it.
            this.text = text;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Display a human-readable version of this Diff.
        /// </summary>
        /// <returns>text version</returns>
        public override string ToString()
        {
            // Newlines are shown as pilcrows so that one diff prints on a single line.
            string prettyText = this.text.Replace('\n', '\u00b6');
            // The operation prints as its enum name, e.g. Diff(Insert,"abc").
            return "Diff(" + this.operation + ",\"" + prettyText + "\")";
        }

        /// <summary>
        /// Is this Diff equivalent to another Diff?
        /// </summary>
        /// <param name="obj">Another Diff to compare against.</param>
        /// <returns>true or false</returns>
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter cannot be cast to Diff return false.
            Diff p = obj as Diff;
            // The 'as' cast yields null for any other type, so non-Diff objects compare unequal.
            if (p == null)
            {
                return false;
            }

            // Return true if the fields match.
            return p.operation == this.operation && p.text == this.text;
        }

        /// <summary>
        /// Is this Diff equivalent to another Diff?
        /// </summary>
        /// <param name="obj">Another Diff to compare against.</param>
        /// <returns>true or false</returns>
        public bool Equals(Diff obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                // This typed overload skips the cast but keeps the same field rules as
                // Equals(object).
                return false;
            }

            // Return true if the fields match.
            return obj.operation == this.operation && obj.text == this.text;
        }

        /// <summary>
        /// Hash
        /// </summary>
        /// <returns>A hashcode</returns>
        public override int GetHashCode()
        {
            // Both fields that Equals compares feed the hash, so equal diffs always hash alike.
            return this.text.GetHashCode() ^ this.operation.GetHashCode();
        }
        #endregion
    }
}

namespace DiffMatchPatch
{
    /// <summary>
    /// The kind of change a Diff stands for.
    /// </summary>
    public enum Operation
    {
        Insert,
        Delete,
        Equal
    }
}

namespace Shared
{
    /// <summary>
    /// Where a view sits in its parent: None leaves its X and Y as set.
    /// </summary>
    public enum Gravity
    {
        None,
        Center
    }
}

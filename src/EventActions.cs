namespace Shared
{
    /// <summary>
    /// The stage of a touch that a view reports.
    /// </summary>
    public enum EventActions
    {
        Down,
        Move,
        Up,
        Cancel
    }
}

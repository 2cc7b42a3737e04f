namespace Assets.ScriptsCore.Threading
{
    /// <summary>
    /// The result type of a task that returns nothing.
    /// </summary>
    public struct VoidTask
    {
    }
}

namespace Utilities.Options
{
    /// <summary>
    /// Options kept in several instances, each saved under a file name of its own, so
    /// OptionsManager takes it only with an explicit file name.
    /// </summary>
    public class SimpleOptionsList : IOptions
    {
    }
}

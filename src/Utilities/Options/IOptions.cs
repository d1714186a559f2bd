namespace Utilities.Options
{
    /// <summary>
    /// Marks a class whose instances OptionsManager keeps and saves as XML.
    /// </summary>
    public interface IOptions
    {
    }
}

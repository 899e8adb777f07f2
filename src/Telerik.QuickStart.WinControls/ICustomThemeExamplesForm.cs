namespace Telerik.Examples.WinControls
{
    /// <summary>
    /// Marks an example that applies its own theme: the example screen shows no themes tab for it
    /// and does not theme its panel.
    /// </summary>
    public interface ICustomThemeExamplesForm
    {
    }
}

namespace CustomTheme
{
    /// <summary>
    /// The styles ThemeManager applies: fixed Light and Dark colours, or a Custom XML theme file.
    /// </summary>
    public enum Theme
    {
        Light,
        Dark,
        Custom
    }
}

namespace Selriren.Base.Utils.Localization
{
    /// <summary>
    /// Named by the Gettext alias of the files that may be localized.
    /// </summary>
    public class LocalizationProvider
    {
    }
}

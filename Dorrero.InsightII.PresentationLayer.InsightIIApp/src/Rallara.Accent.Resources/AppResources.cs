namespace Rallara.Accent.Resources
{
    /// <summary>
    /// Texts of the application.
    /// </summary>
    public static class AppResources
    {
        public const string ACTUATOR_LOGIN_FORM_TITLE = "Actuator Login";
        public const string INSIGHT_II = "Insight II";
    }
}

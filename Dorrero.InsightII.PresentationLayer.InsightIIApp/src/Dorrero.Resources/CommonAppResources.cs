namespace Dorrero.Resources
{
    /// <summary>
    /// Texts shared by the applications.
    /// </summary>
    public static class CommonAppResources
    {
        public const string ACTUAOR_LOGIN_FAILED = "Login to the actuator failed. Please check the login level and password.";
        public const string PASSWORD_EMPTY = "Please enter the password.";
    }
}

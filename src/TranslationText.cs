/*
 * English interface texts, each a settable property whose initializer gives the default, so any
 * one text can be set to another while the rest stay as written.
 */
namespace Obsalin
{
    /// <summary>
    /// The texts of the user interface, in English.
    /// </summary>
    public class TranslationText
    {
        public string Start { get; set; } = "Start";
        public string Stop { get; set; } = "Stop";
        public string GetList { get; set; } = "Get list";
        public string GetDetail { get; set; } = "Get detail";
        public string NextPage { get; set; } = "Next page";
        /// <summary>
        /// Holds a message shown to the user, not a number, although its name speaks of a limit.
        /// </summary>
        public string LimitResults { get; set; } = "No more results";
        public string DuplicateData { get; set; } = "Duplicate data";
        public string Completed { get; set; } = "Completed";
        public string Options { get; set; } = "Options";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        /// <summary>
        /// A whole sentence rather than a single word, like PhoneInitial below.
        /// </summary>
        public string IsSaveOnlyHasPhone { get; set; } = "Save only data with a phone number";
        public string Interval { get; set; } = "Interval";
        /// <summary>
        /// A unit word in lower case, unlike the capitalized labels around it.
        /// </summary>
        public string Seconds { get; set; } = "seconds";
        public string FilterBlockedUrls { get; set; } = "Blocked URLs";
        public string ResetDefault { get; set; } = "Reset to default";
        public string PhoneInitial { get; set; } = "Phone numbers must start with one of these";
    }
}

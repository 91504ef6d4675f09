namespace Obsalin
{
    /// <summary>
    /// One collected lead, as the results grid shows it and the session saves it.
    /// </summary>
    public class Lead
    {
        public string ExtId { get; set; }
        public string Name { get; set; }
        public string Username { get; set; }
        public string Url { get; set; }
        public string Category { get; set; }
        public string Phone { get; set; }
        public string Phone2 { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        /// <summary>How far the lead has been taken after it was collected.</summary>
        public int Progres { get; set; }
    }
}

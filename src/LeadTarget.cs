namespace Obsalin
{
    /// <summary>
    /// A listing found by the list step, whose details the detail step collects.
    /// </summary>
    public class LeadTarget
    {
        public string ExtensionID { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string ToolCode { get; set; }
        public string Keyword { get; set; }

        public LeadTarget(string extensionID, string name, string url, string toolCode, string keyword)
        {
            this.ExtensionID = extensionID;
            this.Name = name;
            this.Url = url;
            this.ToolCode = toolCode;
            this.Keyword = keyword;
        }
    }
}

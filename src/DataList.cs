namespace Obsalin.Shared
{
    /// <summary>
    /// The name and address of a listing as the list step reads it.
    /// </summary>
    public class DataList
    {
        public string Name { get; set; }
        public string Url { get; set; }
    }
}

namespace MVPClassLib.General
{
    /// <summary>
    /// Outcome of a model's action: 0 for success, -1 for an error, with its text and, where a
    /// row was added, its new id.
    /// </summary>
    public class Message
    {
        public int messageID { get; set; }
        public string message { get; set; } = "";
        public int NewId { get; set; }
    }
}

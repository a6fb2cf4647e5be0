namespace ARK_Cross_Ark_Chat
{
    /// <summary>
    /// Holds a piece of text together with the kind it was sorted as.
    /// </summary>
    public class GameMessage
    {
        public MessageType Type { get; set; }
        public string Content { get; set; }
    }
}

namespace ARK_Cross_Ark_Chat
{
    public enum MessageType
    {
        /// <summary>
        /// Listed first, so None is the default value of a MessageType.
        /// </summary>
        None,
        Admin,
        Server,
        Tribe,
        PlayerPublic,
        PlayerPrivate
    }
}

// Stand-in for the Kakao SDK wrapper: the message types the game matches against its DBC_Message_KaKao rows.
public static class Kakao
{
    public enum MessageType { GIFT = 1 }
}

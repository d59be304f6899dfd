/// <summary>
/// Four integer constants, 1 through 4, each identifying a kind of user bonus by number.
/// </summary>
public class  UserBonusType {
    public const int Periodic = 1;
    public const int Hiring = 2;
    public const int Tip = 3;
    public const int BejeweledTicket = 4;
}

/// <summary>
/// Groups eight integer constants, numbered 1 through 8 without gaps, each naming one kind of user
/// activity.
/// </summary>
public class UserActivityType {
    public const int Tipped = 1;
    public const int AwardTicket = 2;
    public const int FriendReferral= 3;
    public const int FeedPet          = 4;
    public const int PlayPet          = 5;
    public const int PetAdventureTreasureChest  = 6;
    public const int BejeweledTicketReferral = 7;
    public const int RoomVisits = 8;
}

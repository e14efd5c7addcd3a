/// <summary>
/// The character chosen in the menu: its index into players, playerList, arrow, models and
/// flyingRobo.
/// </summary>
public class gameplay
{
    public static int count = 0;
}

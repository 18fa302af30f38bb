/// <summary>
/// Counts the levels the player has played: those with stars.
/// </summary>
public class RatemeLevelHandler
{
    public static int PlayedLevelCount()
    {
        int count = 0;
        for (int i = 0; i < 40; i++)
        {
            if (Main.Sington().GetNowLevelData(i).nowStars > 0)
            {
                count++;
            }
        }
        return count;
    }
}

/// <summary>
/// The player's achievements, saved encrypted like GameManager's values.
/// </summary>
public class Achievements
{
    public static string Achievement_shield_master
    {
        set { GameManager.Save("Achievement_shield_master", value); }
        get { return GameManager.Load("Achievement_shield_master"); }
    }
}

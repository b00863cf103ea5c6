/// <summary>
/// Quality levels for star rendering.
/// </summary>
public enum TOD_StarQualityType : int
{
    /// <summary>
    /// The only level defined; being zero, it is the enum's default.
    /// </summary>
    Medium = 0,
}

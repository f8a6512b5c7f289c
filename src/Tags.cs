/// <summary>
/// The scene tags the scripts look objects up by.
/// </summary>
public static class Tags
{
    public const string Player = "Player";
}

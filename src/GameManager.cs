/// <summary>
/// State shared by the mini-games; one instance lives for the whole run, as a manager kept across
/// scenes does.
/// </summary>
public class GameManager
{
    public static GameManager Instance { get; } = new GameManager();

    /// <summary>
    /// Bubbles popped on the current sheet; BubbleWrapManager resets the sheet when it reaches the
    /// sheet's child count.
    /// </summary>
    public int CountBubbleWraps;

    /// <summary>
    /// Set once the snow globe's first stage is complete, so CompleteCheck counts the second stage.
    /// </summary>
    public bool complete_check1;
}

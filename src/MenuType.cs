/// <summary>
/// Declares menu choices NONE through FAQ, valued 0 to 4.
/// </summary>
public enum MenuType
{
    NONE,
    BEGINNER,
    BACKGROUND,
    RECORD,
    FAQ
}

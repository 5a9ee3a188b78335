/// <summary>
/// Holds a version number as a string constant.
/// </summary>
public class AMMSettings
{
    public const string VERSION_NUMBER = "1.6";
}

/// <summary>
/// The app's store id, for the rate page.
/// </summary>
public class Adpack
{
    public const string PACKAGE_NAME = "com.example.robotgame";
}

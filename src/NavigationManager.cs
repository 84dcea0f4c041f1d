/// <summary>
/// Declares an empty class with no members and no base class.
/// </summary>
public class NavigationManager {
}

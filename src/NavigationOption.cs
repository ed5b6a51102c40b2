/// <summary>
/// The route kinds passed to TrafficNavigation.AddNavigation; Map is the only value.
/// </summary>
public enum NavigationOption
{
    Map
}

/// <summary>
/// Wraps one drawn route in the list that TrafficNavigation keeps.
/// </summary>
public class TargetNavigation
{
    public MapNavigation mapNavigation;
}

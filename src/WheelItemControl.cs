/// <summary>
/// Specialises ItemControlBase for the wheel item type.
/// </summary>
public class WheelItemControl : ItemControlBase
{
    protected override CarItemsView.ItemType Type { get { return CarItemsView.ItemType.wheel; } }
}

/// <summary>
/// Specialises ItemControlBase for the paint item type.
/// </summary>
public class PaintItemControl : ItemControlBase
{
    protected override CarItemsView.ItemType Type { get { return CarItemsView.ItemType.paint; } }
}

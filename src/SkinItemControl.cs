/// <summary>
/// Specialises ItemControlBase for the skin item type.
/// </summary>
public class SkinItemControl : ItemControlBase
{
    protected override CarItemsView.ItemType Type { get { return CarItemsView.ItemType.skin; } }
}

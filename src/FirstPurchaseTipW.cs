using eeGames.Widget;

/// <summary>
/// The tip widget of the first-purchase reward; the singleton listens to its OnHide.
/// </summary>
public class FirstPurchaseTipW : Widget
{
}

/*
 * Names the panels that the widget manager can push.
 */
namespace eeGames.Widget
{
    public enum WidgetName
    {
        ShopPanle,
        OutletsTipPanel,
        FirstPurchaseTipPanel,
        FirstPurchasePanel
    }
}

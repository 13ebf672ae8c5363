/*
 * Panel kinds that IUIFactory.LoadPanel can load; Cleaning is the only one.
 */
namespace Code.Infrastructure.UI
{
    public enum UIPanelType
    {
        Cleaning,
    }
}

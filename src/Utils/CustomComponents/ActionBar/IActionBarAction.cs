/*
 * Contract for action-bar buttons: an icon resource id and a click handler.
 */
namespace PrisaRel.Utils.CustomComponents.ActionBar
{
    public interface IActionBarAction
    {
        int GetDrawable();
        void PerformAction();
    }
}

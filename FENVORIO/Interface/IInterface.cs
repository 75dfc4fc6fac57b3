/*
 * Declares contracts for closing the last context menu and for showing, hiding and enabling
 * location.
 */
namespace FENVORIO.Interface
{
    using Xamarin.Forms;

    public interface IContextManager
    {
        void CloseLastContextMenu();
    }
    public interface ILocationInterface
    {
        void Show(string title, string message);

        void Hide();

        void enableLocation();
    }
}

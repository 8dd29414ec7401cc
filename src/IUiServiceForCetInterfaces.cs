/*
 * Lets the handler set the visibility of three UI areas and read a dirty flag.
 */
namespace SE.Cet.InterfacesHandler
{
    public interface IUiServiceForCetInterfaces
    {
        void SetActionAreaVisibleState(bool isVisible);

        void SetIdentificationVisibleState(bool isVisible);

        void SetStatusBarVisibleState(bool isVisible);

        bool IsDirty();
    }
}

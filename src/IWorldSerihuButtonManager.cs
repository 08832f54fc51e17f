/*
 * Declares a button controller that moves in and out, resets, and shows or hides its image, plus a
 * manager that is given one and handles clicks.
 */
namespace naichilab
{
    public interface IWorldSerihuButtonController
    {
        void In();

        void Out();

        void Reset();

        void ShowImage();

        void HideImage();
    }
    public interface IWorldSerihuButtonManager
    {
        void SetWorldSerihuButtonController(IWorldSerihuButtonController controller);

        void SetWorldSerihuButtonControllable(bool value);

        void ImageVisible(bool visible);

        void EventCountDown();

        void WorldSerihuButtonClickedCallback();
    }
}

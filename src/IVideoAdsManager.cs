/*
 * Contract for a video-ad handler: bind a button, toggle its interactivity and image, count
 * events, handle clicks.
 */
namespace naichilab
{
    /// <summary>
    /// ads共通IF
    /// </summary>
    public interface IVideoAdsManager
    {
        void SetDougaButton(IDougaButton button);

        void SetDougaButtonControllable(bool value);

        void ImageVisible(bool visible);

        void EventCountDown();

        void DougaButtonClickedCallback();
    }
}

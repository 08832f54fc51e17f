namespace naichilab
{
    public interface IDougaButton
    {
        void In();

        void Out();

        void Reset();

        void ShowImage();

        void HideImage();
    }
}

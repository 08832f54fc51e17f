namespace naichilab
{
    public interface ICharacterManager
    {
        void HideCharacter();
    }
}

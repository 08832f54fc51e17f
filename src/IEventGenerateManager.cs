namespace naichilab
{
    public interface IEventGenerateManager
    {
        void Generate();
    }
}

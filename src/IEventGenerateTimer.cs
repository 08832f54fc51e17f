namespace naichilab
{
    public interface IEventGenerateTimer
    {
        void SetInterval(float seconds);

        void SetEventManager(IEventGenerateManager manager);
    }
}

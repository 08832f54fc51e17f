namespace naichilab
{
    public interface IEventProcessor
    {
    }
}

/*
 * Empty interface that declares no members for implementers to provide.
 */
namespace naichilab
{
    public interface IOrbCounter
    {
    }
}

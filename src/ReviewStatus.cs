/*
 * Review states; None is 0, so an unset field reads None.
 */
namespace naichilab
{
    public enum ReviewStatus
    {
        None,
        MataKondo,
        Rejected,
        Cooperated,
    }
}

/*
 * Sets a timer's spawn interval and the generator it drives.
 */
namespace naichilab
{
    public interface IOrbGenerateTimer
    {
        void SetInterval(float seconds);

        void SetOrbGenerator(IOrbGeneratorManager generator);
    }
}

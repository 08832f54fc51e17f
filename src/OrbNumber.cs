/*
 * Fixed set of four per-kind orb values, used both for caps and for counts; OrbGeneratorManager
 * maps constructor arguments to kind indexes 0 to 3 in order.
 */
namespace naichilab
{
    public class OrbNumber
    {
        public int StandardOrb { get; private set; }
        public int EventOrb { get; private set; }
        public int FieldChangeOrb { get; private set; }
        public int RewardOrb { get; private set; }

        public OrbNumber(int standard, int eventOrb, int fieldChange, int reward)
        {
            StandardOrb = standard;
            EventOrb = eventOrb;
            FieldChangeOrb = fieldChange;
            RewardOrb = reward;
        }
    }
}

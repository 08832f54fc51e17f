/*
 * Contract for spawning orbs under per-kind caps and reporting counts per kind.
 */
namespace naichilab
{
    public interface IOrbGeneratorManager
    {
        void SetMaxOrbNumber(OrbNumber max);

        void LoadOrbPrefab();

        void GenerateStandardOrb();

        OrbNumber GetOrbNumber();

        void GenerateUpToLastSaved();
    }
}

namespace naichilab
{
    public interface IOrbGeneratorManager
    {
        void SetMaxOrbNumber(OrbNumber max);

        void LoadOrbPrefab();

        /// <summary>
        /// 通常オーブを 1 個、最大数未満なら生成する
        /// </summary>
        void GenerateStandardOrb();

        /// <summary>
        /// フィールド上のオーブ数
        /// </summary>
        OrbNumber GetOrbNumber();

        /// <summary>
        /// 保存されている種類ごとの未生成オーブを、最大数まで生成する
        /// </summary>
        void GenerateUpToLastSaved();
    }
}

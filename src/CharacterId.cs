namespace naichilab
{
    /// <summary>
    /// 値はセーブデータに保存されるので、名前の番号のまま固定する。
    /// </summary>
    public enum CharacterId
    {
        c11_Tamago = 11,
        c41_Taiyo = 41,
        c42_Bunbun = 42,
        c43_Hedoro = 43,
        c44_Satori = 44,
        c45_Futsuu = 45,
    }
}

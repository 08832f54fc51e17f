namespace naichilab
{
    public interface IEventGenerateManager
    {
        /// <summary>
        /// イベントを 1 つ発生させる
        /// </summary>
        void Generate();
    }
}

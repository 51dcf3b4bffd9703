namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// Runs the measure items its manager holds.
    /// </summary>
    public class MeasureEngine
    {
        public MeasureEngine()
        {
            MeasureManager = new MeasureManager(this);
        }

        public MeasureManager MeasureManager { get; private set; }

        /// <summary>
        /// 解析成功 once the manager holds items.
        /// </summary>
        public MeasureEngineState State
        {
            get { return MeasureManager.MeasureItemList.Count > 0 ? MeasureEngineState.解析成功 : MeasureEngineState.未解析; }
        }

        public void BatchRefreshAll()
        {
            MeasureManager.RefreshAll();
        }
    }
}

/*
 * Callback signature reporting a measure item's move from one state to another.
 */
namespace Valletor.ValmeTro.Measure
{
   public delegate void MeasureStateEventHandler(MeasureItem measure, MeasureState oldState, MeasureState newState);
}

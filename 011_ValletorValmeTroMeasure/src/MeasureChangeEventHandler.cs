/*
 * Declares the callback signature for receiving a single MeasureChange notification.
 */
namespace Valletor.ValmeTro.Measure
{
  public delegate void MeasureChangeEventHandler(MeasureChange change);
}

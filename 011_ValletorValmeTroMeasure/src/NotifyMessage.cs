namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// A message handed on by NotifyMessageEventHandler.
    /// </summary>
    public class NotifyMessage
    {
    }
}

/*
 * Callback signature delivering a batch of NotifyMessage objects together with their sender.
 */
using System.Collections.Generic;

namespace Valletor.ValmeTro.Measure
{
   public delegate void NotifyMessageEventHandler(object sender,List< NotifyMessage> messages);
}

/*
 * Contract for objects that signal data changes and report whether saving succeeded.
 */
using System;

namespace Valletor.SharpShooter.Core
{
    public interface IDirty
    {
        event EventHandler OnDataChanged;
        bool Save();
    }
}

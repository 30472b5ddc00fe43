/*
 * Event arguments for a changed data source, adding no members to EventArgs.
 */
using System;

namespace K3Daten
{
    public class DataSourceChangedEventArgs : EventArgs
    {
    }
}

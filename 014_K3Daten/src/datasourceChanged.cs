/*
 * Declares the handler signature for data-source-changed events.
 */
namespace K3Daten
{
    public delegate void DataSourceChangedEventHandler(object sender, DataSourceChangedEventArgs e);
}

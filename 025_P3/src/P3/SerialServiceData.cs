namespace P3
{
    /// <summary>
    /// The licence data that checkKOSerial takes over from the serial service (or sets itself for a
    /// customer of the old licence scheme), kept for the rest of the session.
    /// </summary>
    public static class SerialServiceData
    {
        public static K3Serials.Serial SerialDataInternal = new K3Serials.Serial();
    }
}

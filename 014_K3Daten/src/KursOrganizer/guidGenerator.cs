using System;

namespace KursOrganizer
{
    /// <summary>
    /// New replication keys (repGuid).
    /// </summary>
    public static class guidGenerator
    {
        public static string getGuid()
        {
            return Guid.NewGuid().ToString();
        }
    }
}

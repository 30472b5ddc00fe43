/*
 * Keeps a single static list of mass-booking selections, created empty on first read and shared
 * across the whole process instead of per instance.
 */
using System;
using System.Collections.Generic;

namespace K3Daten
{
    [Serializable]
    public class MassListHolder : IDisposable
    {
        private static List<K3Daten.SelectedMassBookings> _MassList;
        public static List<K3Daten.SelectedMassBookings> massList
        {
            get
            {
                if (_MassList == null)
                    _MassList = new List<K3Daten.SelectedMassBookings>();
                return _MassList;
            }
            set
            {
                _MassList = value;
            }
        }


        #region IDisposable Members  
        /// <summary>
        /// Dispose is empty, so disposing a holder leaves the shared static list untouched.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }
}

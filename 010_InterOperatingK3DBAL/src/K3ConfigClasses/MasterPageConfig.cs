using System;

namespace K3ConfigClasses
{
    /// <summary>
    /// Settings of the booking site's master page, stored with BinaryFormatter in xml\masterConfig.prop.
    /// </summary>
    [Serializable]
    public class MasterPageConfig
    {
        public bool HasCourseBasket { get; set; }
        public bool HasLogin { get; set; }
    }
}

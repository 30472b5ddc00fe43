using System;

namespace K3ConfigClasses
{
    /// <summary>
    /// Settings of a theme's course list, stored with BinaryFormatter in App_Themes\&lt;theme&gt;\prop\kurslisteCongFile.prop.
    /// </summary>
    [Serializable]
    public class KurslisteCong
    {
        public enum LoginWorkFlow { noLogin, innerLogin, outerLogin }

        public LoginWorkFlow LoginWorkflow { get; set; }
    }
}

namespace P3
{
    /// <summary>
    /// The wait form that the main window's splashScreenManager1 shows while P3 starts: 011's wait form under
    /// the name P3's designers give it.
    /// </summary>
    public class WaitForm1 : MITETOR.UI.CommonControls.WaitForm1
    {
    }
}

// Stand-in for DevExpress.XtraSplashScreen (wait form manager: shows a wait cursor, no window), written from this repo's callers.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager : Component
    {
        readonly Control parentForm;

        public SplashScreenManager(Control parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            this.parentForm = parentForm;
            SplashFormType = splashFormType;
        }
        public SplashScreenManager(Control parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut, Type parentType)
            : this(parentForm, splashFormType, useFadeIn, useFadeOut) { }

        public Type SplashFormType { get; }
        public int ClosingDelay { get; set; }
        public bool IsSplashFormVisible { get; private set; }
        public string Description { get; private set; }
        public string Caption { get; private set; }

        /// <summary>
        /// This stub shows no wait form window and only turns on the parent's wait cursor, while
        /// DevExpress shows a wait form on its own thread.
        /// </summary>
        public void ShowWaitForm()
        {
            IsSplashFormVisible = true;
            SetWaitCursor(true);
        }
        public void CloseWaitForm()
        {
            IsSplashFormVisible = false;
            SetWaitCursor(false);
        }
        void SetWaitCursor(bool on)
        {
            if (parentForm == null || parentForm.IsDisposed) return;
            if (parentForm.InvokeRequired) parentForm.BeginInvoke((Action)(() => parentForm.UseWaitCursor = on));
            else parentForm.UseWaitCursor = on;
        }
        public void SetWaitFormDescription(string description) => Description = description;
        public void SetWaitFormCaption(string caption) => Caption = caption;
    }
}

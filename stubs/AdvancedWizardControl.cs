// Stand-in for the AdvancedWizardControl library (not served by any registry here):
// a control that holds wizard pages and shows one at a time.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AdvancedWizardControl.EventArguments
{
    public class WizardEventArgs : EventArgs
    {
        public WizardEventArgs(int currentPageIndex)
        {
            CurrentPageIndex = currentPageIndex;
            AllowPageChange = true;
        }

        public int CurrentPageIndex { get; private set; }
        public bool AllowPageChange { get; set; }
    }
}

namespace AdvancedWizardControl.WizardPages
{
    public class AdvancedWizardPage : Panel
    {
    }
}

namespace AdvancedWizardControl.Wizard
{
    using AdvancedWizardControl.EventArguments;
    using AdvancedWizardControl.WizardPages;

    public class AdvancedWizard : UserControl
    {
        private readonly Button cancelButton = new Button();
        private int currentPageIndex;

        public AdvancedWizard()
        {
            WizardPages = new List<AdvancedWizardPage>();
            cancelButton.Text = "Cancel";
            cancelButton.Dock = DockStyle.Bottom;
            cancelButton.Click += new EventHandler(CancelButtonClick);
            Controls.Add(cancelButton);
        }

        /// <summary>
        /// Raised by ClickNext; the page changes only if AllowPageChange is still true after it.
        /// </summary>
        public event EventHandler<WizardEventArgs> PageChanging;

        public event EventHandler Cancel;

        public List<AdvancedWizardPage> WizardPages { get; private set; }

        public void ClickNext()
        {
            WizardEventArgs args = new WizardEventArgs(currentPageIndex);
            if (PageChanging != null)
            {
                PageChanging(this, args);
            }
            if (args.AllowPageChange && currentPageIndex < WizardPages.Count - 1)
            {
                ShowPage(currentPageIndex + 1);
            }
        }

        public void ClickBack()
        {
            if (currentPageIndex > 0)
            {
                ShowPage(currentPageIndex - 1);
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            ShowPage(currentPageIndex);
        }

        private void ShowPage(int index)
        {
            currentPageIndex = index;
            for (int i = 0; i < WizardPages.Count; i++)
            {
                WizardPages[i].Visible = i == index;
            }
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            if (Cancel != null)
            {
                Cancel(this, EventArgs.Empty);
            }
        }
    }
}

namespace BASIC_FORM
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The root of every form: its tool tip, and the journal entries for the user's actions.
    /// </summary>
    public class BasicForm : Form
    {
        public System.Windows.Forms.ToolTip toolTipBasicForm1;

        public BasicForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the base forms' designer code again, after a derived form has cleared its controls.
        /// </summary>
        protected virtual void ResetControls()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Journals the action at the default log level, so the threshold can drop it.
        /// </summary>
        public void DisplayFunction(String theFunction, String theDetail = null)
        {
            Globals.Journal.WriteTS((null == theDetail) ? theFunction : theFunction + " " + theDetail, Globals.Journal.LogLevelDefault);
        }

        /// <summary>
        /// Journals the status of the last action, only when there is one.
        /// </summary>
        public void DisplayStatusError(String theError1, String theError2)
        {
            if (String.Empty != theError1 || String.Empty != theError2)
            {
                Globals.Journal.WriteTS(theError1 + " " + theError2, Globals.Journal.LogLevelDefault);
            }
        }

        #region ============================> Windows Form Designer <============================

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTipBasicForm1 = new System.Windows.Forms.ToolTip(this.components);
            this.Name = "BasicForm";
        }

        #endregion ============================> Windows Form Designer <============================
    }
}

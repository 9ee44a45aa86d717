/*
 * BasicApp adds its own tool tip on top of BasicForm's. The constructor runs BasicForm's designer
 * code through base() and then its own, and ResetControls keeps the same order. Each class keeps a
 * private components container, so each level creates and disposes only its own.
 */
namespace BASIC_APP
{
    using System;
    using BASIC_FORM;

    /// <summary>
    /// The form of a program: a BasicForm with the program's own tool tip.
    /// </summary>
    public class BasicApp : BasicForm
    {
        public System.Windows.Forms.ToolTip toolTipBasicApp1;

        public BasicApp() : base()
        {
            InitializeComponent();
        }

        protected override void ResetControls()
        {
            base.ResetControls();
            InitializeComponent();
        }

        #region ============================> Windows Form Designer <============================

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes this level's container first, then hands over to BasicForm, which disposes its
        /// own.
        /// </summary>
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
            this.toolTipBasicApp1 = new System.Windows.Forms.ToolTip(this.components);
            this.Name = "BasicApp";
        }

        #endregion ============================> Windows Form Designer <============================
    }
}

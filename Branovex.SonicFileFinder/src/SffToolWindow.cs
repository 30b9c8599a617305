/*
 * Defines the docked pane that the package requests through FindToolWindow in tool window mode;
 * the shell provides the frame and this pane provides its content control.
 */
using Microsoft.VisualStudio.Shell;
using Branovex.SonicFileFinder.GUI.Dialogs;
using System;
using System.Runtime.InteropServices;

namespace Branovex.SonicFileFinder
{
    /// <summary>
    /// This class implements the tool window exposed by this package and hosts a user control.
    ///
    /// In Visual Studio tool windows are composed of a frame (implemented by the shell) and a pane, 
    /// usually implemented by the package implementer.
    ///
    /// This class derives from the ToolWindowPane class provided from the MPF in order to use its
    /// implementation of the IVsWindowPane interface.
    /// </summary>
    [Guid("643bd4b1-6cdf-44dd-8216-372fcaddbdae")]
    public class SffToolWindow : ToolWindowPane
    {
        private ToolWindowContainer m_dlgContentControl;

        /// <summary>
        ///  Standard constructor for the tool window.
        /// </summary>
        public SffToolWindow() : 
            base(null)
        {
            // Takes its caption from AddInConstants.GetProductName.
            Caption = AddInConstants.GetProductName();

            // Each pane creates its container exactly once, and Window always returns that same
            // instance, so the package's cast to ToolWindowContainer always gets this pane's
            // control.
            m_dlgContentControl = new ToolWindowContainer();
        }

        /// <summary>
        /// This property returns the handle to the user control that should
        /// be hosted in the Tool Window.
        /// </summary>
        public override System.Windows.Forms.IWin32Window Window
        {
            get { return m_dlgContentControl; }
        }
    }
}

/*
 * Creates a window that receives custom window messages, typically posted from outside, and turns
 * each into a parameterless event. RemoteControlModule subscribes to the three events before
 * showing the form, so each recognized command runs its handler on the form's UI thread.
 */
using System.Windows.Forms;

namespace PicassoAddIn
{
    public class AddInForm : Form
    {   // Delegates for triggering methods in RemoteControlModule
        public delegate void StartSlideShow();

        public event StartSlideShow StartSlideShowEvent;

        public delegate void StartVisualization();

        public event StartVisualization StartVisualizationEvent;

        public delegate void StopVisualization();

        public event StopVisualization StopVisualizationEvent;

        private const int ERR_COMMAND_REMOVED_WITH_SPAD = -2;
        private const int ERR_NAVIGATION_FAILED = -3;

        // Commands send to AddIn using SendMessage method
        private const int WM_USER = 0x400;
        /// <summary>
        /// Custom messages are numbered upward from WM_USER so they do not clash with system
        /// messages; for example, 0x400 + 1 gives 0x401 for the slideshow command.
        /// </summary>
        private const int WM_START_SLIDESHOW = WM_USER + 1;
        private const int WM_START_VISUALIZATION = WM_USER + 2;
        private const int WM_STOP_MEDIAPLAY = WM_USER + 3;

        // Provide Native API to perform precise operations.
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool InSendMessage();

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool ReplyMessage(int lResult);
        public AddInForm()
        {
            this.Text = "IXVEVO RC";

            // Prevent the MC AddIn from appearing.
            this.Opacity = 0;

            // Cannot make the form completely disappear.
            this.Width = 1;
            this.Height = 1;
            // Zero opacity, a 1x1 size and no taskbar entry leave a real window handle that can
            // receive messages while nothing visible appears.
            this.ShowInTaskbar = false;
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_START_SLIDESHOW:
                    StartSlideShowEvent();
                    break;
                case WM_START_VISUALIZATION:
                    StartVisualizationEvent();
                    break;
                case WM_STOP_MEDIAPLAY:
                    StopVisualizationEvent();
                    break;
                default:
                    break;
            }
            // Every message, including the three handled here, still goes to the base handler so
            // normal form behavior keeps working.
            base.WndProc(ref m);
        }
    }
}

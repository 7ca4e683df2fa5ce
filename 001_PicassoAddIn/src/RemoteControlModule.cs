/*
 * Hosts the hidden command form inside Media Center and maps its three events to host actions.
 * Launch stores the host, wires the handlers and then blocks in the form's modal loop. Each
 * recognized message is forwarded to a handler here, which either navigates the host to a Now
 * Playing page or sends a stop command to the Media Center render window, found by its class name.
 */
using System;
using Microsoft.MediaCenter;
using Microsoft.MediaCenter.Hosting;

namespace PicassoAddIn
{
    public class RemoteControlModule : MarshalByRefObject, IAddInEntryPoint, IAddInModule
    {
        // Provide Native API to perform precise operations.
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string className, string windowName);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern Int32 SendMessage(IntPtr hWnd, Int32 wMsg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// MusicIsPlaying treats the presence of this metadata key as a sign that music is the
        /// current media.
        /// </summary>
        private const string ALBUMTITLE = "AlbumTitle";
        private const int WM_APPCOMMAND = 0x0319;
        private const int APPCOMMAND_MEDIA_STOP = 13;
        private const string EHOMEWINDOWCLASS = "eHome Render Window";

        private AddInForm _rcAddIn;
        private AddInHost _host;

        public void Initialize(System.Collections.Generic.Dictionary<string, object> appInfo,
                               System.Collections.Generic.Dictionary<string, object> entryPointInfo)
        {
        }

        public void Uninitialize()
        {
            _rcAddIn = null;
        }

        // Methods required for IAddInEntryPoint
        public void Launch(AddInHost host)
        {
            // The handlers all read _host when a message arrives, so it must be set before the
            // form is shown.
            _host = host;

            _rcAddIn = new AddInForm();
            _rcAddIn.StartSlideShowEvent += new AddInForm.StartSlideShow(_rcAddIn_StartSlideShowEvent);
            _rcAddIn.StartVisualizationEvent += new AddInForm.StartVisualization(_rcAddIn_StartVisualizationEvent);
            _rcAddIn.StopVisualizationEvent += new AddInForm.StopVisualization(_rcAddIn_StopVisualizationEvent);

            // ShowDialog runs a modal message loop, so Launch does not return until the form
            // closes.
            _rcAddIn.ShowDialog();
        }

        private void _rcAddIn_StopVisualizationEvent()
        {
            StopMediaPlaying();
        }

        private void _rcAddIn_StartVisualizationEvent()
        {
            try
            {
                // Navigation happens only when music metadata is present and the environment
                // exists. Any exception from the check or the navigation is swallowed, so it does
                // not propagate into the form's message handling.
                if (MusicIsPlaying())
                    if (_host.MediaCenterEnvironment != null)
                        _host.MediaCenterEnvironment.NavigateToPage(PageId.NowPlaying, null);
            }
            catch (Exception)
            {
            }
        }

        private void _rcAddIn_StartSlideShowEvent()
        {
            _host.MediaCenterEnvironment.NavigateToPage(PageId.NowPlayingCarousel, null);
        }

        public bool MusicIsPlaying()
        {
            MediaExperience me = _host.MediaCenterEnvironment.MediaExperience;
            if (me != null)
            {
                if (me.MediaMetadata.ContainsKey(ALBUMTITLE))
                    return true;
            }
            return false;
        }

        public void StopMediaPlaying()
        {
            // WM_APPCOMMAND carries its command in the high word of lParam.
            IntPtr mceWindow = FindWindow(EHOMEWINDOWCLASS, null);
            // APPCOMMAND_MEDIA_STOP (13) shifted left by 16 gives 0xD0000 (851968).
            SendMessage(mceWindow, WM_APPCOMMAND, IntPtr.Zero, (IntPtr)(APPCOMMAND_MEDIA_STOP << 16));
        }
    }
}

/*
 * Launches the add-in on its own thread against a shared host, sends messages to its window found
 * by title, closes it, and compares what the host printed. Press owns the console redirect and the
 * Initialize, Launch, Uninitialize order. Play fills the media metadata first, so a press sees
 * music playing. The stop test also runs McWindows to watch the render window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.MediaCenter;
using Microsoft.MediaCenter.Hosting;
using PicassoAddIn;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The add-in launched as Media Center launches it, pressed through the user32 stand-in.
    /// </summary>
    public class AddInTests
    {
        /// <summary>
        /// WM_USER+1, +2 and +3 are the slide show, visualization and stop messages, as the tests
        /// name them; WM_CLOSE makes Launch return.
        /// </summary>
        private const int WM_USER = 0x400;
        private const int WM_CLOSE = 0x10;
        /// <summary>
        /// xUnit builds a new instance for each test, so metadata set by Play reaches only that
        /// test's presses.
        /// </summary>
        private readonly AddInHost _host = new AddInHost();

        /// <summary>
        /// Sends the messages to the add-in's window, then closes it, and returns what the host
        /// printed while Launch ran.
        /// </summary>
        private string Press(params int[] messages)
        {
            TextWriter stdout = Console.Out;
            StringWriter printed = new StringWriter();
            // Synchronized because the host prints from the launch thread while this thread reads
            // the writer afterwards; the finally restores the console even when an assertion
            // fails.
            Console.SetOut(TextWriter.Synchronized(printed));
            try
            {
                RemoteControlModule addIn = new RemoteControlModule();
                addIn.Initialize(new Dictionary<string, object>(), new Dictionary<string, object>());
                // Launch blocks until the window closes, so it runs apart from the thread that
                // sends the messages.
                Thread mediaCenter = new Thread(() => addIn.Launch(_host));
                mediaCenter.Start();
                // An earlier launch's window stays, hidden, below the new one, which FindWindow finds
                // first once it shows.
                Wait.Until(() => Application.OpenForms.OfType<AddInForm>().Any(form => form.Visible), "the add-in's window");
                IntPtr window = RemoteControlModule.FindWindow(null, "IXVEVO RC");
                foreach (int message in messages)
                {
                    RemoteControlModule.SendMessage(window, message, IntPtr.Zero, IntPtr.Zero);
                }
                RemoteControlModule.SendMessage(window, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                // A ten-second bound, so a window that ignores WM_CLOSE fails the test instead of
                // hanging the run.
                Assert.True(mediaCenter.Join(10000), "Launch returns when the window closes");
                addIn.Uninitialize();
            }
            finally
            {
                Console.SetOut(stdout);
            }
            return printed.ToString();
        }

        private void Play(string metadataKey)
        {
            _host.MediaCenterEnvironment.MediaExperience = new MediaExperience();
            _host.MediaCenterEnvironment.MediaExperience.MediaMetadata[metadataKey] = "Blue Train";
        }

        [Fact]
        public void SlideShow_NavigatesToNowPlayingCarousel()
        {
            Assert.Equal("NavigateToPage NowPlayingCarousel" + Environment.NewLine, Press(WM_USER + 1));
        }

        [Fact]
        public void Visualization_NavigatesToNowPlaying_WhenMusicPlays()
        {
            Play("AlbumTitle");
            Assert.Equal("NavigateToPage NowPlaying" + Environment.NewLine, Press(WM_USER + 2));
        }

        [Fact]
        public void Visualization_DoesNothing_WhenNothingPlays_OrWhatPlaysHasNoAlbum()
        {
            // This first press runs with MediaExperience still null; the second has metadata but
            // no AlbumTitle key.
            Assert.Equal(string.Empty, Press(WM_USER + 2));
            Play("Title");
            Assert.Equal(string.Empty, Press(WM_USER + 2));
        }

        [Fact]
        public void Stop_SendsMediaStopToTheRenderWindow()
        {
            using (McWindows mediaCenter = new McWindows())
            {
                Press(WM_USER + 3);
                mediaCenter.WaitFor("eHome Render Window: WM_APPCOMMAND 13");
            }
        }
    }
}

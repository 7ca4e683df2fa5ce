// Stand-in for Windows Media Center's hosting API (Microsoft.MediaCenter.dll), which no registry
// serves. It holds only what PicassoAddIn calls, and the host's side that says what plays.
using System;
using System.Collections.Generic;

namespace Microsoft.MediaCenter
{
    public enum PageId
    {
        NowPlaying,
        NowPlayingCarousel
    }

    public class MediaExperience
    {
        public Dictionary<string, object> MediaMetadata { get; } = new Dictionary<string, object>();
    }

    public class MediaCenterEnvironment
    {
        /// <summary>
        /// Null while nothing plays; the host sets one when media plays.
        /// </summary>
        public MediaExperience MediaExperience { get; set; }

        /// <summary>
        /// Going to a page prints one line that names it.
        /// </summary>
        public void NavigateToPage(PageId pageId, object pageParameters)
        {
            Console.WriteLine("NavigateToPage " + pageId);
        }
    }
}

namespace Microsoft.MediaCenter.Hosting
{
    public class AddInHost
    {
        public MediaCenterEnvironment MediaCenterEnvironment { get; } = new MediaCenterEnvironment();
    }

    public interface IAddInModule
    {
        void Initialize(Dictionary<string, object> appInfo, Dictionary<string, object> entryPointInfo);
        void Uninitialize();
    }

    public interface IAddInEntryPoint
    {
        void Launch(AddInHost host);
    }
}
